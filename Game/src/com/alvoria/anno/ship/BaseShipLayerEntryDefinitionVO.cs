/*
 * Holds one ship layer entry definition: an x/y offset, a file string and two enumerated values.
 * It offers chainable setters, a fixed-order binary form over AMF3 data streams, value equality
 * and a duplicate operation. Setters reject null for the three reference fields, and writeExternal
 * repeats that check so that a never-set field fails before any bytes are written. readExternal
 * must consume the fields in exactly the order writeExternal wrote them. Unlike the
 * component-based VOs, no setter here raises a modified flag; a setter only stores a value that
 * differs from the current one.
 */
using System;
using com.alvoria.anno.task;
using com.alvoria.anno.serialization;
using Duplicable = com.alvoria.anno.Duplicable;
using FluorineFx.AMF3;


namespace com.alvoria.anno.ship{
	public abstract class BaseShipLayerEntryDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{

		protected BaseShipLayerEntryDefinitionVO()
		{
		}


		/// <summary>
		/// Set to true only on instances created by duplicate(); isDuplicated() reports it.
		/// </summary>
		protected bool duplicated = false;

		private int _deltaX;
		private int _deltaY;
		private string _file;
		private TaskCategory _taskCategory;
		private ShipLayerType _type;


		/// <summary>
		/// Each access returns the shared SerializationFactory.INSTANCE; nothing is cached per
		/// object.
		/// </summary>
		protected static SerializationFactory serializationFactory { get { return SerializationFactory.INSTANCE; } }

		/// <summary>
		/// Overwrites only when the value differs. It returns this cast to
		/// ShipLayerEntryDefinitionVO so calls can be chained, and the cast throws at runtime if
		/// the instance is not of that type.
		/// </summary>
		protected ShipLayerEntryDefinitionVO setDeltaX(int _deltaX)
		{
			bool dirty = false;

			if(!(this._deltaX == _deltaX))
			{
				this._deltaX = _deltaX;
			}

			return (ShipLayerEntryDefinitionVO) this;
		}
		public int deltaX
		{
			get
			{
				return _deltaX;
			}
			set
			{
				 setDeltaX(value);
			}
		}

		protected ShipLayerEntryDefinitionVO setDeltaY(int _deltaY)
		{
			bool dirty = false;

			if(!(this._deltaY == _deltaY))
			{
				this._deltaY = _deltaY;
			}

			return (ShipLayerEntryDefinitionVO) this;
		}
		public int deltaY
		{
			get
			{
				return _deltaY;
			}
			set
			{
				 setDeltaY(value);
			}
		}

		/// <summary>
		/// A null argument throws ArgumentException before any state changes. An equal string
		/// leaves the stored reference as it is.
		/// </summary>
		protected ShipLayerEntryDefinitionVO setFile(string _file)
		{
			if(_file == null)
			{
				throw new System.ArgumentException("file cannot be null");
			}

			bool dirty = false;

			if(this._file == null)
			{
				if(_file != null)
				{
					this._file = _file;
				}
			}
			else if(dirty || !(this._file.Equals(_file)))
			{
				this._file = _file;
			}

			return (ShipLayerEntryDefinitionVO) this;
		}
		public string file
		{
			get
			{
				return _file;
			}
			set
			{
				 setFile(value);
			}
		}

		/// <summary>
		/// Follows the same pattern as setFile: null throws, and an unequal value replaces the
		/// stored one.
		/// </summary>
		protected ShipLayerEntryDefinitionVO setTaskCategory(TaskCategory _taskCategory)
		{
			if(_taskCategory == null)
			{
				throw new System.ArgumentException("taskCategory cannot be null");
			}

			bool dirty = false;

			if(this._taskCategory == null)
			{
				if(_taskCategory != null)
				{
					this._taskCategory = _taskCategory;
				}
			}
			else if(dirty || !(this._taskCategory.Equals(_taskCategory)))
			{
				this._taskCategory = _taskCategory;
			}

			return (ShipLayerEntryDefinitionVO) this;
		}
		public TaskCategory taskCategory
		{
			get
			{
				return _taskCategory;
			}
			set
			{
				 setTaskCategory(value);
			}
		}

		protected ShipLayerEntryDefinitionVO setType(ShipLayerType _type)
		{
			if(_type == null)
			{
				throw new System.ArgumentException("type cannot be null");
			}

			bool dirty = false;

			if(this._type == null)
			{
				if(_type != null)
				{
					this._type = _type;
				}
			}
			else if(dirty || !(this._type.Equals(_type)))
			{
				this._type = _type;
			}

			return (ShipLayerEntryDefinitionVO) this;
		}
		public ShipLayerType type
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
        /// Checks all three reference fields first, then writes five values in order: deltaX,
        /// deltaY, file as UTF, taskCategory ordinal and type ordinal. The enums travel as plain
        /// ints, so ordinal numbering must agree on both ends.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
				if(_file == null)
				{
					throw new System.ArgumentException("file cannot be null");
				}
				if(_taskCategory == null)
				{
					throw new System.ArgumentException("taskCategory cannot be null");
				}
				if(_type == null)
				{
					throw new System.ArgumentException("type cannot be null");
				}

				output.writeInt(_deltaX);
				output.writeInt(_deltaY);
				output.writeUTF(_file);
				output.writeInt(_taskCategory.ordinal);
				output.writeInt(_type.ordinal);
        }

        /// <summary>
        /// Reads in the exact order writeExternal used and resolves ordinals through byOrdinal.
        /// Fields are assigned directly, without the setters' null checks.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
				_deltaX = input.readInt();
				_deltaY = input.readInt();
				_file = input.readUTF();
				_taskCategory = TaskCategory.byOrdinal(input.readInt());
				_type = ShipLayerType.byOrdinal(input.readInt());
        }


		public virtual string toString()
		{
			return "ShipLayerEntryDefinitionVO [" +  "deltaX=" + _deltaX + ", " +  "deltaY=" + _deltaY + ", " +  "file=" + _file + ", " +  "taskCategory=" + _taskCategory + ", " + "type=" + _type + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Requires the identical runtime type, not just a shared base, then compares every field;
		/// two nulls count as equal.
		/// </summary>
		public  override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (this.GetType() != obj.GetType())
				return false;
			BaseShipLayerEntryDefinitionVO other = (BaseShipLayerEntryDefinitionVO) obj;
			if (_deltaX != other._deltaX)
				return false;
			if (_deltaY != other._deltaY)
				return false;
			if (_file == null)
			{
				if (other._file != null)
					return false;
			}
			else if (!_file.Equals(other._file))
				return false;
			if (_taskCategory == null)
			{
				if (other._taskCategory != null)
					return false;
			}
			else if (!_taskCategory.Equals(other._taskCategory))
				return false;
			if (_type == null)
			{
				if (other._type != null)
					return false;
			}
			else if (!_type.Equals(other._type))
				return false;
			return true;
		}

		/// <summary>
		/// Folds the fields with the 17/31 scheme inside unchecked, so overflow wraps. For deltaX 1
		/// and deltaY 2, the value becomes 17*31+1 = 528, then 528*31+2 = 16370, before the
		/// reference fields are mixed in.
		/// </summary>
		public  override int GetHashCode()
		{
			unchecked
			{
				int result = 17;
				result = 31 * result + _deltaX;
				result = 31 * result + _deltaY;
				result = 31 * result + (_file == null ? 0 : _file.GetHashCode());
				result = 31 * result + (_taskCategory == null ? 0 : _taskCategory.GetHashCode());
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
		/// Creates a fresh ShipLayerEntryDefinitionVO and marks it duplicated. It then runs the
		/// empty initializer, the field copy and the overridable subclass hook in that order, so an
		/// override of duplicateSubclassValues already sees the base fields copied.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			ShipLayerEntryDefinitionVO vo = (ShipLayerEntryDefinitionVO) InstantiationUtil.Instantiate(typeof(ShipLayerEntryDefinitionVO));
			vo.duplicated = true;
			initializeDuplicate(vo);
			duplicateValues(vo);
			duplicateSubclassValues(vo);
			return vo;
		}

		/// <summary>
		/// Copies references only, so the original and the copy share the string and both enum
		/// values.
		/// </summary>
		protected void duplicateValues(ShipLayerEntryDefinitionVO duplicate)
		{
			duplicate._deltaX = _deltaX;
			duplicate._deltaY = _deltaY;
			duplicate._file = _file;
			duplicate._taskCategory = _taskCategory;
			duplicate._type = _type;
		}

		protected void initializeDuplicate(ShipLayerEntryDefinitionVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(ShipLayerEntryDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Always returns ShipLayerEntryDefinitionVO, whatever the runtime type is.
		/// </summary>
		public virtual Type serializationType()
		{
			return typeof(ShipLayerEntryDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
