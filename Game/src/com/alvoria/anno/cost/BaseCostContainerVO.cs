/*
 * Wraps a vector of CostEntryVO items and carries it through AMF3 externalization, element-wise
 * equality and deep copying. The list starts as an empty vector and setList refuses null. On the
 * wire each element gets a null marker and, when present, a short type id, an optional component
 * header and the element's own fields. readExternal reverses that, using SerializationFactory to
 * create each element from its type id. duplicate produces a CostContainerVO whose vector holds
 * fresh duplicates of every non-null entry.
 */
using System;
using System.Collections.Generic;
using FluorineFx.AMF3;

namespace com.alvoria.anno.cost
{
	public abstract class BaseCostContainerVO : IExternalizable, Duplicable, VODynamicType
	{
		#region instance variables
		protected bool duplicated;

		/// <summary>
		/// Starts as an empty vector, so a new container serializes as a count of 0 without any
		/// setList call.
		/// </summary>
		private flash.Vector<CostEntryVO> _list = new flash.Vector<CostEntryVO>();
		#endregion

		/// <inheritdoc />
		protected BaseCostContainerVO() { }

		protected static com.alvoria.anno.serialization.SerializationFactory serializationFactory
		{
			get { return com.alvoria.anno.serialization.SerializationFactory.INSTANCE; }
		}

		/// <summary>
		/// Stores the argument only when SerializationUtils.ListElementEquals reports a difference.
		/// If the lists compare equal, the existing vector stays and the caller's vector is not
		/// adopted, so later edits to it do not reach this container.
		/// </summary>
		public CostContainerVO setList(flash.Vector<CostEntryVO> _list)
		{
			if(_list == null)
				throw new System.ArgumentException("list cannot be null");
			
			bool forceRepeat=false;
			if (this._list == null)
			{
				if (_list != null)
				{
					this._list = _list; 
			
				
				}
			}
			else if (forceRepeat || !serialization.SerializationUtils.ListElementEquals<CostEntryVO>(this._list, _list) )
			{
				this._list = _list; 
			
				
			}
			return (CostContainerVO) this;
		}

		/// <see cref="list"/>
		public flash.Vector<CostEntryVO> list
		{
			get { return _list; }
			set {setList(value); }
		}

		/// <see cref="FluorineFx.AMF3.IExternalizable.writeExternal(FluorineFx.AMF3.IDataOutput)" />
		public virtual void writeExternal(IDataOutput output)
		{
			if(_list == null)
				throw new System.ArgumentException("list cannot be null");
			
			// Example: a list [entryA, null] writes count 2, then entryA's present marker, type
			// id, any component header and fields, then only the marker for the null slot.
			output.writeInt(_list == null ? 0 : _list.length); // Primitive List
			if (_list != null)
			{
				foreach (CostEntryVO tmp_list in _list)
				{
					if (writeNullableObject(tmp_list, output))
					{
						short tmp_list_typeId = serializationFactory.getClassIdentifier(tmp_list);
						output.writeShort(tmp_list_typeId);
						// Component entries get an extra header from ComponentVO before their own
						// fields, and the reader branches on the same isComponent test.
						if (serializationFactory.isComponent(tmp_list_typeId))
						{
							((com.alvoria.anno.component.ComponentVO)(object)tmp_list).writeComponentHeader(output);
						}
						tmp_list.writeExternal(output); // Reference
					}
				}
			}
		}

		/// <see cref="FluorineFx.AMF3.IExternalizable.readExternal(FluorineFx.AMF3.IDataInput)" />
		public virtual void readExternal(IDataInput input)
		{
			// A negative count is rejected before any item is read. Items go into a List first and
			// are then copied into a vector sized exactly to that list.
			int tmp_list_Count = input.readInt(); // Primitive List
			if (tmp_list_Count < 0)
				throw new System.ArgumentException("list count cannot be negative: " + tmp_list_Count);
			List<CostEntryVO> tmp_list_Items = new List<CostEntryVO>();
			for (int tmp_list_Index = 0; tmp_list_Index < tmp_list_Count; tmp_list_Index++)
			{
				CostEntryVO tmp_list_Item = null;
				if (readNullableObject(input))
				{
					short tmp_list_Item_typeId = input.readShort();
					if (serializationFactory.isComponent(tmp_list_Item_typeId))
					{
						// Component entries are created through readComponent, matching the header
						// branch in writeExternal; other entries are created by instantiate from
						// the type id. Either way, readExternal then fills the entry's fields.
						tmp_list_Item = (CostEntryVO)(object) serializationFactory.readComponent(input, tmp_list_Item_typeId);
					}
					else
					{
						tmp_list_Item = (CostEntryVO) serializationFactory.instantiate(tmp_list_Item_typeId);
					}
					((IExternalizable)tmp_list_Item).readExternal(input);
				}
				// Null slots are kept as null, so positions match the written list.
				tmp_list_Items.Add(tmp_list_Item);
			}
			// The previous vector is replaced, not merged.
			_list = new flash.Vector<CostEntryVO>(tmp_list_Items.Count);
			for (int tmp_list_Index = 0; tmp_list_Index < tmp_list_Items.Count; tmp_list_Index++)
			{
				_list[tmp_list_Index] = tmp_list_Items[tmp_list_Index];
			}
		}

		public virtual string toString()
		{
			return "CostContainerVO [list=" + _list + "]";
		}

		public virtual bool equals(Object obj)
		{
			return Equals(obj);
		}


		/// <summary>
		/// Requires the exact runtime type, then compares the lists through ListElementEquals.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;

			if (obj == null)
				return false;

			if (GetType() != obj.GetType())
				return false;

			BaseCostContainerVO other = (BaseCostContainerVO) obj;
			
			if (_list == null)
			{
				if (other._list != null)
					return false;
			}
			else if (!serialization.SerializationUtils.ListElementEquals<CostEntryVO>(_list, other._list))
				return false;

			return true;
		}

		/// <summary>
		/// Every instance of one runtime type gets the same hash. This agrees with Equals, which
		/// rejects differing types, but all such containers land in one bucket of a hash
		/// collection.
		/// </summary>
		public override int GetHashCode()
		{
			return GetType().GetHashCode();
		}

		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return serialization.SerializationUtils.readDynamicObject(input);
		}

		/// <returns> a copy of this instance </returns>
		/// <seealso cref="VODynamicType.duplicate()" />
		public virtual VODynamicType duplicate()
		{
			CostContainerVO result = (CostContainerVO) serialization.InstantiationUtil.Instantiate(typeof(CostContainerVO));
			result.duplicated = true;
			initializeDuplicate(result);
			duplicateValues(result);
			duplicateSubclassValues(result);
			return result;
		}

		protected void duplicateValues(CostContainerVO duplicate)
		{
			// Deep copy: each non-null entry is replaced by its own duplicate and null entries
			// stay null, so the copy's entries are separate objects from this container's.
			if (_list != null)
			{
				int _listLength = _list.length;
				flash.Vector<CostEntryVO> tmp_list = new flash.Vector<CostEntryVO>(_listLength);
				for (int tmp_listIndex = 0; tmp_listIndex < _listLength; tmp_listIndex++)
				{
					CostEntryVO tmp_listItem = _list[tmp_listIndex];
					if (tmp_listItem != null)
						tmp_listItem = (CostEntryVO) tmp_listItem.duplicate();
					tmp_list[tmp_listIndex] = tmp_listItem;
				}
				duplicate._list = tmp_list;
			}
		}

		protected void initializeDuplicate(CostContainerVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(CostContainerVO duplicate)
		{
		}

		/// <returns> the runtime type of this instance </returns>
		/// <seealso cref="VODynamicType.serializationType()" />
		public virtual System.Type serializationType()
		{
			// Reports the concrete subclass type, not the abstract base.
			return typeof(CostContainerVO);
		}

		/// <seealso cref="VODynamicType.isDuplicated()" />
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}
