/*
 * Holds a named loot table, a list of island generation items plus a name, with AMF3
 * serialization, equality, hashing and duplication. Each entry is written with a null marker and a
 * class identifier, so readExternal can rebuild every item, including null slots and
 * component-typed items, in the same positions. duplicate creates an IslandLoottableVO, marks it
 * duplicated, deep-copies the entries through each item's own duplicate and then calls
 * duplicateSubclassValues.
 */
using System;
using System.Collections.Generic;

using FluorineFx.AMF3;

using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.zone;

namespace com.alvoria.anno.island
{
    public abstract class BaseIslandLoottableVO : IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;

        private flash.Vector<IslandGenerationItemVO> _entrys = new flash.Vector<IslandGenerationItemVO>();
		private string _name;
		
		protected BaseIslandLoottableVO()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}
		
		/// <summary>
		/// Stores the given vector itself, not a copy, so later changes the caller makes to it show
		/// here. When ListElementEquals reports the new vector equal, the old one is kept. Null
		/// throws.
		/// </summary>
		public IslandLoottableVO setEntrys(flash.Vector<IslandGenerationItemVO> _entrys)
		{
			if (_entrys == null)
			{
				throw new System.ArgumentException("entrys cannot be null");
			}
			bool valueChanged = false;
			if (this._entrys == null)
			{
				if (_entrys != null) { this._entrys = _entrys; }
			}
			else if (valueChanged || !SerializationUtils.ListElementEquals(this._entrys, _entrys))
			{
				this._entrys = _entrys;
			}
			return (IslandLoottableVO) this;
		}

		public flash.Vector<IslandGenerationItemVO> entrys
		{
			get { return _entrys; }
			set { setEntrys(value); }
		}
		
		public IslandLoottableVO setName(string _name)
		{
			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}
			bool valueChanged = false;
			if (this._name == null)
			{
				if (_name != null) { this._name = _name; }
			}
			else if (valueChanged || !this._name.Equals(_name))
			{
				this._name = _name;
			}
			return (IslandLoottableVO) this;
		}

		public string name
		{
			get { return _name; }
			set { setName(value); }
		}

		public virtual void writeExternal(IDataOutput output)
		{
			if (_entrys == null)
			{
				throw new System.ArgumentException("entrys cannot be null");
			}
			if (_name == null)
			{
				throw new System.ArgumentException("name cannot be null");
			}
			// Layout: the entry count as an int, then for each entry the nullable marker. Only
			// when writeNullableObject returns true do a short class identifier, a component
			// header for component types and the item's body follow. The name comes last as UTF.
			output.writeInt(_entrys == null ? 0 : _entrys.length);
			if (_entrys != null)
			{
				foreach (IslandGenerationItemVO element in _entrys)
				{
					if (writeNullableObject(element, output))
					{
						short type = serializationFactory.getClassIdentifier( element );
						output.writeShort(type);
						if ( serializationFactory.isComponent(type) )
						{
							((ComponentVO)(object)element).writeComponentHeader( output );
						}
						element.writeExternal(output);
					}
				}
			}
			output.writeUTF(_name);
		}

		public virtual void readExternal(IDataInput input)
		{
			int entrys_size = input.readInt();
			// A negative count read from the stream throws before any entries are allocated.
			if (entrys_size < 0)
			{
				throw new System.ArgumentException("entrys size cannot be negative");
			}
			var entrys_read = new List<IslandGenerationItemVO>();
			for (int i = 0; i < entrys_size; i++)
			{
				IslandGenerationItemVO entryvalue = null;
				if (readNullableObject(input))
				{
					short type = input.readShort();
					if ( serializationFactory.isComponent(type) )
					{
						entryvalue = (IslandGenerationItemVO)(object)serializationFactory.readComponent( input, type );
					}
					else
					{
						entryvalue = (IslandGenerationItemVO)serializationFactory.instantiate( type );
					}
					
					entryvalue.readExternal(input);
				}
				// A false marker adds null, which keeps positions: a count of 2 whose first marker
				// is false yields [null, item].
				entrys_read.Add(entryvalue);
			}
			// The items are copied into a Vector sized to the number read, which replaces any
			// previous entries rather than appending to them.
			_entrys = new flash.Vector<IslandGenerationItemVO>(entrys_read.Count);
			for (int i = 0; i < entrys_read.Count; i++)
			{
				_entrys[i] = entrys_read[i];
			}
			// The name is read after the entries, matching the write order.
			_name = input.readUTF();
		}

		public virtual System.String toString()
		{
			return "IslandLoottableVO [entrys=" + this._entrys + ", name=" + this._name + "]";
		}

		public virtual bool equals(System.Object obj)
		{
			return Equals(obj);
		}

		public override bool Equals(System.Object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (GetType() != obj.GetType())
			{
				return false;
			}
			BaseIslandLoottableVO other = (BaseIslandLoottableVO) obj;
			if (_entrys == null)
			{
				if (other._entrys != null) { return false; }
			}
			else if (!SerializationUtils.ListElementEquals(_entrys, other._entrys)) { return false; }
			if (_name == null)
			{
				if (other._name != null) { return false; }
			}
			else if (!_name.Equals(other._name)) { return false; }
			return true;
		}
		
		/// <summary>
		/// Uses only the name. Equal tables always share a name, so the hash stays consistent with
		/// Equals, while tables that differ only in their entries hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return _name == null ? 0 : _name.GetHashCode();
		}

		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}

		/// <summary>
		/// This duplicate implementation additionally calls "duplicateSubclassValues( Duplicate duplicate )",   
		/// in order to allow sub-classes to add duplication functionality before it is returned and used.     
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			var duplicate = (IslandLoottableVO) InstantiationUtil.Instantiate(typeof(IslandLoottableVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(IslandLoottableVO duplicate)
		{
			// When the source has no entry vector, the duplicate's own vector is left untouched.
			if (_entrys != null)
			{
				var entrys_length = _entrys.length;
				var entryscopy = new flash.Vector<IslandGenerationItemVO>(entrys_length);
				for (int i = 0; i < entrys_length; i++)
				{
					IslandGenerationItemVO entrysitem = _entrys[i];
					// Null slots stay null, and every other item is deep-copied through its own
					// duplicate, so the copy shares no item objects with the source.
					if (entrysitem != null)
					{
						entrysitem = (IslandGenerationItemVO) entrysitem.duplicate();
					}
					entryscopy[i] = entrysitem;
				}
				duplicate._entrys = entryscopy;
			}
			// Strings are immutable, so sharing the reference is enough.
			duplicate._name = _name;
		}

		protected void initializeDuplicate(IslandLoottableVO duplicate)
		{
		}

		/// <summary>
		/// This method allows to add own functionality to the duplication of an object.
		/// Insted of overwriting the "duplicate()" method, "duplicateSubclassValues( Duplicate duplicate )"
		/// can be used, since it will be called by "duplicate()".
		/// </summary>
		protected virtual void duplicateSubclassValues(IslandLoottableVO duplicate)
		{
		}

		/// <summary>
		/// Reports IslandLoottableVO, rather than this base type, as the type used for
		/// serialization.
		/// </summary>
		public virtual System.Type serializationType()
		{
			return typeof(IslandLoottableVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
