/*
 * Describes an area category: a category id, an inhabitants flag, a need id, an AreaType and a
 * list of area definitions, and moves them through the AMF3 stream, equality checks and deep
 * copies. Every setter returns the object cast to AreaCategoryDefinitionVO so calls can be
 * chained; the list and the type refuse null, while the ints and the bool take any value. The wire
 * order is the area list (count, then per entry a null marker, class id, optional component header
 * and fields), then categoryId, inhabitants, needId and the type's ordinal, and readExternal reads
 * in that same order. duplicate deep-copies each area and copies the other fields directly.
 */
namespace com.alvoria.anno.influencearea
{
	using System;
	using ComponentVO = com.alvoria.anno.component.ComponentVO;
	using SerializationUtils = com.alvoria.anno.serialization.SerializationUtils;
	using InstantiationUtil = com.alvoria.anno.serialization.InstantiationUtil;
	using SerializationFactory = com.alvoria.anno.serialization.SerializationFactory;
	using FluorineFx.AMF3;

	public abstract class BaseAreaCategoryDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;

		private int _categoryId;

		private bool _inhabitants;

		private int _needId;

		/// <summary>
		/// Starts null, so a new instance cannot be written until setType or readExternal has
		/// filled it.
		/// </summary>
		private AreaType _type;

		/// <summary>
		/// Starts as an empty vector, so an unset list is written as count 0.
		/// </summary>
		private flash.Vector<AreaDefinitionVO> _areas = new flash.Vector<AreaDefinitionVO>();

		protected BaseAreaCategoryDefinitionVO()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Throws ArgumentException on null. The stored vector changes only when the current one is
		/// null or ListElementEquals finds a difference, so an element-equal vector keeps the old
		/// object.
		/// </summary>
		public AreaCategoryDefinitionVO setAreas(flash.Vector<AreaDefinitionVO> _areas)
		{
			if (_areas == null)
			{
				throw new System.ArgumentException("areas cannot be null");
			}
			bool notifyChanged = false;
			if (this._areas == null)
			{
				if (_areas != null)
				{
					this._areas = _areas;
				}
			}
			else if (notifyChanged || !SerializationUtils.ListElementEquals<AreaDefinitionVO>(this._areas, _areas))
			{
				this._areas = _areas;
			}
			return (AreaCategoryDefinitionVO) this;
		}

		public flash.Vector<AreaDefinitionVO> areas
		{
			get
			{
				return _areas;
			}
			set
			{
				setAreas(value);
			}
		}

		/// <summary>
		/// Any int is accepted, including 0 and negatives; the comparison only skips a write that
		/// would change nothing.
		/// </summary>
		public AreaCategoryDefinitionVO setCategoryId(int _categoryId)
		{
			bool notifyChanged = false;
			if (this._categoryId != _categoryId)
			{
				this._categoryId = _categoryId;
			}
			return (AreaCategoryDefinitionVO) this;
		}

		public int categoryId
		{
			get
			{
				return _categoryId;
			}
			set
			{
				setCategoryId(value);
			}
		}

		public AreaCategoryDefinitionVO setInhabitants(bool _inhabitants)
		{
			bool notifyChanged = false;
			if (this._inhabitants != _inhabitants)
			{
				this._inhabitants = _inhabitants;
			}
			return (AreaCategoryDefinitionVO) this;
		}

		public bool inhabitants
		{
			get
			{
				return _inhabitants;
			}
			set
			{
				setInhabitants(value);
			}
		}

		public AreaCategoryDefinitionVO setNeedId(int _needId)
		{
			bool notifyChanged = false;
			if (this._needId != _needId)
			{
				this._needId = _needId;
			}
			return (AreaCategoryDefinitionVO) this;
		}

		public int needId
		{
			get
			{
				return _needId;
			}
			set
			{
				setNeedId(value);
			}
		}

		/// <summary>
		/// Throws ArgumentException on null; otherwise it stores the value when the field is empty
		/// or Equals reports a difference.
		/// </summary>
		public AreaCategoryDefinitionVO setType(AreaType _type)
		{
			if (_type == null)
			{
				throw new System.ArgumentException("type cannot be null");
			}
			bool notifyChanged = false;
			if (this._type == null)
			{
				if (_type != null)
				{
					this._type = _type;
				}
			}
			else if (notifyChanged || !this._type.Equals(_type))
			{
				this._type = _type;
			}
			return (AreaCategoryDefinitionVO) this;
		}

		public AreaType type
		{
			get
			{
				return _type;
			}
			set
			{
				setType(value);
			}
		}

		/// <summary>
		/// Both null checks run before any byte is written, so a rejected call adds nothing to the
		/// output.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_areas == null)
			{
				throw new System.ArgumentException("areas cannot be null");
			}
			if (_type == null)
			{
				throw new System.ArgumentException("type cannot be null");
			}
			// Example: two areas with the second null write int 2, then the first area's marker,
			// class id, optional header and fields, then only a marker for the null.
			output.writeInt(_areas == null ? 0 : _areas.length);
			if (_areas != null)
			{
				foreach (AreaDefinitionVO _areasValue in _areas)
				{
					if (writeNullableObject(_areasValue, output))
					{
						short classIdentifier = serializationFactory.getClassIdentifier(_areasValue);
						output.writeShort(classIdentifier);
						if (serializationFactory.isComponent(classIdentifier))
						{
							((ComponentVO)(object) _areasValue).writeComponentHeader(output);
						}
						_areasValue.writeExternal(output);
					}
				}
			}
			// The scalar fields follow the list in a fixed order that readExternal must match read
			// for read.
			output.writeInt(_categoryId);
			output.writeBoolean(_inhabitants);
			output.writeInt(_needId);
			// The type goes out as its ordinal from 0 to 6 and is mapped back by
			// AreaType.byOrdinal.
			output.writeInt(_type.ordinal);
		}

		/// <summary>
		/// A negative area count throws before anything is assigned; null areas stay null at their
		/// index.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			int _areasCount = input.readInt();
			if (_areasCount < 0)
			{
				throw new System.ArgumentException("areas count cannot be negative: " + _areasCount);
			}
			System.Collections.Generic.List<AreaDefinitionVO> _areasRead = new System.Collections.Generic.List<AreaDefinitionVO>();
			for (int _areasIndex = 0; _areasIndex < _areasCount; _areasIndex++)
			{
				AreaDefinitionVO _areasItem = null;
				if (readNullableObject(input))
				{
					short classIdentifier = input.readShort();
					if (serializationFactory.isComponent(classIdentifier))
					{
						_areasItem = (AreaDefinitionVO) serializationFactory.readComponent(input, classIdentifier);
					}
					else
					{
						_areasItem = (AreaDefinitionVO) serializationFactory.instantiate(classIdentifier);
					}
					_areasItem.readExternal(input);
				}
				_areasRead.Add(_areasItem);
			}
			// Replaced directly without the setter, as a vector of exactly the read count.
			_areas = new flash.Vector<AreaDefinitionVO>(_areasRead.Count);
			for (int _areasIndex = 0; _areasIndex < _areasRead.Count; _areasIndex++)
			{
				_areas[_areasIndex] = _areasRead[_areasIndex];
			}
			_categoryId = input.readInt();
			_inhabitants = input.readBoolean();
			_needId = input.readInt();
			// An ordinal outside 0 to 6 makes byOrdinal throw ArgumentException after the areas
			// and scalar fields have already been overwritten.
			_type = AreaType.byOrdinal(input.readInt());
		}

		public virtual string toString()
		{
			return "AreaCategoryDefinitionVO [areas=" + _areas + ", categoryId=" + _categoryId + ", inhabitants=" + _inhabitants + ", needId=" + _needId + ", type=" + _type + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Equal only for the same runtime type, element-equal area lists, identical scalars and
		/// Equals-equal types, where null matches only null.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (this.GetType() != obj.GetType())
			{
				return false;
			}
			BaseAreaCategoryDefinitionVO other = (BaseAreaCategoryDefinitionVO) obj;
			if (_areas == null)
			{
				if (other._areas != null)
				{
					return false;
				}
			}
			else if (!SerializationUtils.ListElementEquals<AreaDefinitionVO>(_areas, other._areas))
			{
				return false;
			}
			if (_categoryId != other._categoryId)
			{
				return false;
			}
			if (_inhabitants != other._inhabitants)
			{
				return false;
			}
			if (_needId != other._needId)
			{
				return false;
			}
			if (_type == null)
			{
				if (other._type != null)
				{
					return false;
				}
			}
			else if (!_type.Equals(other._type))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash built from the fields Equals compares, leaving out the lists it compares
		/// element by element, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			// Example: categoryId 2, inhabitants true, needId 5 and null type give 529, then
			// 17630, then 546535, then 16942585; unchecked lets larger values wrap instead of
			// throwing.
			unchecked
			{
				int result = 17;
				result = 31 * result + _categoryId;
				result = 31 * result + (_inhabitants ? 1231 : 1237);
				result = 31 * result + _needId;
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				return result;
			}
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
		/// Builds an AreaCategoryDefinitionVO, marks it duplicated, and runs initializeDuplicate,
		/// duplicateValues and then the subclass hook, in that order.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			AreaCategoryDefinitionVO duplicate = (AreaCategoryDefinitionVO) InstantiationUtil.Instantiate(typeof(AreaCategoryDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Each non-null area is replaced by its own duplicate and nulls keep their index; the
		/// AreaType reference is shared, because its duplicate returns the same constant.
		/// </summary>
		protected void duplicateValues(AreaCategoryDefinitionVO duplicate)
		{
			if (_areas != null)
			{
				int _areasLength = _areas.length;
				flash.Vector<AreaDefinitionVO> _areasClone = new flash.Vector<AreaDefinitionVO>(_areasLength);
				for (int i = 0; i < _areasLength; i++)
				{
					AreaDefinitionVO _areasItem = _areas[i];
					if (_areasItem != null)
					{
						_areasItem = (AreaDefinitionVO) _areasItem.duplicate();
					}
					_areasClone[i] = _areasItem;
				}
				duplicate._areas = _areasClone;
			}
			duplicate._categoryId = _categoryId;
			duplicate._inhabitants = _inhabitants;
			duplicate._needId = _needId;
			duplicate._type = _type;
		}

		protected void initializeDuplicate(AreaCategoryDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Override point for subclasses to copy fields they add, called after all base fields are
		/// in place.
		/// </summary>
		protected virtual void duplicateSubclassValues(AreaCategoryDefinitionVO duplicate)
		{
		}

		public virtual Type serializationType()
		{
			return typeof(AreaCategoryDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}
