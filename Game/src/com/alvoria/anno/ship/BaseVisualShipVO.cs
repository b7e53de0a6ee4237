/*
 * Holds the visible state of one ship as thirteen private fields, sets them through chainable
 * setters or matching properties, and writes them to and reads them from an AMF3 binary stream in
 * one fixed field order. Equals and GetHashCode compare the same thirteen fields. duplicate()
 * builds a fresh VisualShipVO and copies every field into it. The setters, duplicate() and
 * serializationType() all treat the concrete type as VisualShipVO, so each instance is expected to
 * be one.
 */
using System;
using com.alvoria.anno.serialization;
using com.alvoria.anno.task;
using FluorineFx.AMF3;

namespace com.alvoria.anno.ship
{
	/** Generated Base VO */
	public abstract class BaseVisualShipVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Set to true only on copies made by duplicate() and read back by isDuplicated(); it is
		/// not serialized, compared in Equals or copied by duplicateValues.
		/// </summary>
		protected bool duplicated = false;
		private double _capacity=0;
		private int _capacityIndex=0;
		private int _definitionId=0;
		private int _flags=0;
		private int _guildIndex=0;
		/// <summary>
		/// The name starts as null and has no default, so writeExternal throws until setName has
		/// been called or readExternal has filled it in.
		/// </summary>
		private string _name=null;
		private int _ownerPlayerId=0;
		private int _sailFilter=0;
		private int _sailIndex=0;
		private int _shipCounter=0;
		private int _speed=0;
		/// <summary>
		/// Unlike the name, the task starts at TaskType.NONE, so a new instance gets past
		/// writeExternal's task check without any setter call.
		/// </summary>
		private TaskType _task=TaskType.NONE;
		private int _taskIndex=0;

		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		/// <summary>
		/// Each setter returns this cast to VisualShipVO so calls can be chained, as in
		/// setCapacity(5).setSpeed(3); on an instance that is not a VisualShipVO the cast throws
		/// InvalidCastException.
		/// </summary>
		public VisualShipVO setCapacity(double _capacity)
		{
			bool setter = false;
			if (this._capacity != _capacity)
			{
				this._capacity = _capacity;
			}
			return (VisualShipVO)this;
		}

		public double capacity
		{
			get { return _capacity; }
			// The property routes through setCapacity, so both ways of assigning follow the same
			// rules; every other property does the same with its setter.
			set { setCapacity(value); }
		}

		public VisualShipVO setCapacityIndex(int _capacityIndex)
		{
			bool setter = false;
			if (this._capacityIndex != _capacityIndex)
			{
				this._capacityIndex = _capacityIndex;
			}
			return (VisualShipVO)this;
		}

		public int capacityIndex
		{
			get { return _capacityIndex; }
			set { setCapacityIndex(value); }
		}

		public VisualShipVO setDefinitionId(int _definitionId)
		{
			bool setter = false;
			if (this._definitionId != _definitionId)
			{
				this._definitionId = _definitionId;
			}
			return (VisualShipVO)this;
		}

		public int definitionId
		{
			get { return _definitionId; }
			set { setDefinitionId(value); }
		}

		public VisualShipVO setFlags(int _flags)
		{
			bool setter = false;
			if (this._flags != _flags)
			{
				this._flags = _flags;
			}
			return (VisualShipVO)this;
		}

		public int flags
		{
			get { return _flags; }
			set { setFlags(value); }
		}

		public VisualShipVO setGuildIndex(int _guildIndex)
		{
			bool setter = false;
			if (this._guildIndex != _guildIndex)
			{
				this._guildIndex = _guildIndex;
			}
			return (VisualShipVO)this;
		}

		public int guildIndex
		{
			get { return _guildIndex; }
			set { setGuildIndex(value); }
		}

		/// <summary>
		/// Null is rejected with ArgumentException, so once a name is set it cannot be cleared
		/// through the setter or the property.
		/// </summary>
		public VisualShipVO setName(string _name)
		{
			if (_name == null)
			{
				throw new ArgumentException("name cannot be null");
			}
			bool setter = false;
			// setter is always false here, so this branch runs only while no name has been set
			// yet.
			if (this._name == null || setter)
			{
				if (_name != null)
				{
					this._name = _name;
				}
			}
			else if (setter || !this._name.Equals(_name))
			{
				this._name = _name;
			}
			return (VisualShipVO)this;
		}

		public string name
		{
			get { return _name; }
			set { setName(value); }
		}

		public VisualShipVO setOwnerPlayerId(int _ownerPlayerId)
		{
			bool setter = false;
			if (this._ownerPlayerId != _ownerPlayerId)
			{
				this._ownerPlayerId = _ownerPlayerId;
			}
			return (VisualShipVO)this;
		}

		public int ownerPlayerId
		{
			get { return _ownerPlayerId; }
			set { setOwnerPlayerId(value); }
		}

		public VisualShipVO setSailFilter(int _sailFilter)
		{
			bool setter = false;
			if (this._sailFilter != _sailFilter)
			{
				this._sailFilter = _sailFilter;
			}
			return (VisualShipVO)this;
		}

		public int sailFilter
		{
			get { return _sailFilter; }
			set { setSailFilter(value); }
		}

		public VisualShipVO setSailIndex(int _sailIndex)
		{
			bool setter = false;
			if (this._sailIndex != _sailIndex)
			{
				this._sailIndex = _sailIndex;
			}
			return (VisualShipVO)this;
		}

		public int sailIndex
		{
			get { return _sailIndex; }
			set { setSailIndex(value); }
		}

		public VisualShipVO setShipCounter(int _shipCounter)
		{
			bool setter = false;
			if (this._shipCounter != _shipCounter)
			{
				this._shipCounter = _shipCounter;
			}
			return (VisualShipVO)this;
		}

		public int shipCounter
		{
			get { return _shipCounter; }
			set { setShipCounter(value); }
		}

		public VisualShipVO setSpeed(int _speed)
		{
			bool setter = false;
			if (this._speed != _speed)
			{
				this._speed = _speed;
			}
			return (VisualShipVO)this;
		}

		public int speed
		{
			get { return _speed; }
			set { setSpeed(value); }
		}

		/// <summary>
		/// Follows the same pattern as setName: null throws ArgumentException, and otherwise the
		/// field changes only when Equals reports a different task.
		/// </summary>
		public VisualShipVO setTask(TaskType _task)
		{
			if (_task == null)
			{
				throw new ArgumentException("task cannot be null");
			}
			bool setter = false;
			if (this._task == null || setter)
			{
				if (_task != null)
				{
					this._task = _task;
				}
			}
			else if (setter || !this._task.Equals(_task))
			{
				this._task = _task;
			}
			return (VisualShipVO)this;
		}

		public TaskType task
		{
			get { return _task; }
			set { setTask(value); }
		}

		public VisualShipVO setTaskIndex(int _taskIndex)
		{
			bool setter = false;
			if (this._taskIndex != _taskIndex)
			{
				this._taskIndex = _taskIndex;
			}
			return (VisualShipVO)this;
		}

		public int taskIndex
		{
			get  { return _taskIndex; }
			set { setTaskIndex(value); }
		}

		/// <summary>
		/// Both checks run before anything is written, so a missing name or task throws without
		/// this method writing a single byte.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_name == null)
			{
				throw new ArgumentException("name cannot be null");
			}

			if (_task == null)
			{
				throw new ArgumentException("task cannot be null");
			}

			output.writeDouble(_capacity);
			// Only the low 8 bits are written. readExternal turns the byte back into a signed
			// sbyte, so only values 0..127 survive a round trip; 200, for example, comes back as
			// -56.
			output.writeByte((byte)_capacityIndex);
			// Written as a 16-bit short: only values from -32768 to 32767 survive, and 40000, for
			// example, is read back as -25536.
			output.writeShort((short)_definitionId);
			output.writeInt(_flags);
			// Same 16-bit limit as definitionId.
			output.writeShort((short)_guildIndex);
			// The name is written as a UTF string, and readExternal reads it back with readUTF at
			// the same position.
			output.writeUTF(_name);
			output.writeInt(_ownerPlayerId);
			// sailFilter, sailIndex and taskIndex share the single-byte limit of capacityIndex,
			// 0..127 for a faithful round trip.
			output.writeByte((byte)_sailFilter);
			output.writeByte((byte)_sailIndex);
			output.writeInt(_shipCounter);
			output.writeInt(_speed);
			// The task is stored by its ordinal, so the order of TaskType values is part of the
			// stream format.
			output.writeInt(_task.ordinal);
			output.writeByte((byte)_taskIndex);
		}

		/// <summary>
		/// Reads the fields in exactly the order writeExternal writes them, so a change to the
		/// order in one must be made in the other. Values are assigned straight to the fields,
		/// skipping the setters and their null checks.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			this._capacity = input.readDouble();
			// The & 255 masks to 0..255, but the sbyte cast turns 128..255 into negative numbers
			// before the value is widened to int.
			sbyte _capacityIndex = (sbyte)(input.readByte() & 255);
			this._capacityIndex = _capacityIndex;
			// readShort yields the signed 16-bit value that was written, so the sign is kept and
			// there is no masking.
			_definitionId = input.readShort();
			_flags = input.readInt();
			// Signed 16-bit read, matching how the guild index is written.
			_guildIndex = input.readShort();
			_name = input.readUTF();
			_ownerPlayerId = input.readInt();
			sbyte _sailFilter = (sbyte)(input.readByte() & 255);
			this._sailFilter = _sailFilter;
			sbyte _sailIndex = (sbyte)(input.readByte() & 255);
			this._sailIndex = _sailIndex;
			_shipCounter = input.readInt();
			_speed = input.readInt();
			// Turns the stored ordinal back into a TaskType, so the reader has to use the same
			// TaskType ordering as the writer.
			_task = TaskType.byOrdinal(input.readInt());
			sbyte _taskIndex = (sbyte)(input.readByte() & 255);
			{
				this._taskIndex = _taskIndex;
			}
		}

		public virtual string toString()
		{
			// In C#, concatenating a null name adds nothing, so an unset name prints as "name="
			// followed directly by ", ".
			return "VisualShipVO [" + "capacity=" + _capacity + ", " + "capacityIndex=" + _capacityIndex + ", " + "definitionId=" + _definitionId + ", " + "flags=" + _flags + ", " + "guildIndex=" + _guildIndex + ", " + "name=" + _name + ", " + "ownerPlayerId=" + _ownerPlayerId + ", " + "sailFilter=" + _sailFilter + ", " + "sailIndex=" + _sailIndex + ", " + "shipCounter=" + _shipCounter + ", " + "speed=" + _speed + ", " + "task=" + _task + ", " + "taskIndex=" + _taskIndex + "]";
		}

		public virtual bool equals(object obj)
		{
			// Lower-case alias that defers to Equals, so both spellings give the same result.
			return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			else if (obj == null)
			{
				return false;
			}

			// Because the runtime types must match exactly, instances of two different subclasses
			// are never equal, even when all their fields match.
			if (GetType() != obj.GetType())
			{
				return false;
			}

			BaseVisualShipVO other = (BaseVisualShipVO)obj;
			// Every field takes part, so two ships are equal only if all thirteen values match,
			// capacity by exact double equality.
			if (_capacity != other._capacity)
			{
				return false;
			}
			if (_capacityIndex != other._capacityIndex)
			{
				return false;
			}
			if (_definitionId != other._definitionId)
			{
				return false;
			}
			if (_flags != other._flags)
			{
				return false;
			}
			if (_guildIndex != other._guildIndex)
			{
				return false;
			}
			// Two null names count as equal, while a null name and a non-null one do not.
			if (_name == null)
			{
				if (other._name != null)
				{
					return false;
				}
			}
			else if (!_name.Equals(other._name))
			{
				return false;
			}
			if (_ownerPlayerId != other._ownerPlayerId)
			{
				return false;
			}
			if (_sailFilter != other._sailFilter)
			{
				return false;
			}
			if (_sailIndex != other._sailIndex)
			{
				return false;
			}
			if (_shipCounter != other._shipCounter)
			{
				return false;
			}
			if (_speed != other._speed)
			{
				return false;
			}
			// Compared the same way as the name: both null is a match, otherwise TaskType.Equals
			// decides.
			if (_task == null)
			{
				if (other._task != null)
				{
					return false;
				}
			}
			else if (!_task.Equals(other._task))
			{
				return false;
			}
			if (_taskIndex != other._taskIndex)
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// The unchecked block lets the multiply-and-add wrap around on overflow instead of
			// throwing. For example, with capacity 0.0 (whose hash is 0) the result after the
			// first step is 17 * 31 = 527.
			unchecked
			{
				int result = 17;
				result = 31 * result + _capacity.GetHashCode();
				result = 31 * result + _capacityIndex;
				result = 31 * result + _definitionId;
				result = 31 * result + _flags;
				result = 31 * result + _guildIndex;
				// A null name contributes 0, which keeps the hash consistent with Equals treating
				// two null names as equal.
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + _ownerPlayerId;
				result = 31 * result + _sailFilter;
				result = 31 * result + _sailIndex;
				result = 31 * result + _shipCounter;
				result = 31 * result + _speed;
				result = 31 * result + (_task == null ? 0 : _task.GetHashCode());
				result = 31 * result + _taskIndex;
				return result;
			}
		}

		/// <summary>
		/// These four helpers only forward to SerializationUtils, so subclasses can handle nullable
		/// and dynamically typed values.
		/// </summary>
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

		public virtual VODynamicType duplicate()
		{
			// The cast assumes InstantiationUtil returns a VisualShipVO for that type.
			VisualShipVO duplicate = (VisualShipVO)InstantiationUtil.Instantiate(typeof(VisualShipVO));
			// The flag is set before any values are copied, so the copy reports isDuplicated() as
			// true even while the hooks below are running.
			duplicate.duplicated = true;

			// The steps run in a fixed order: the empty initialize hook, then the base fields,
			// then the virtual subclass hook. An override of duplicateSubclassValues can therefore
			// rely on the base fields already being copied.
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Copies private fields into another instance, which C# allows because both are of the
		/// declaring class. The duplicated flag is left to duplicate().
		/// </summary>
		protected void duplicateValues(VisualShipVO duplicate)
		{
			duplicate._capacity = _capacity;
			duplicate._capacityIndex = _capacityIndex;
			duplicate._definitionId = _definitionId;
			duplicate._flags = _flags;
			duplicate._guildIndex = _guildIndex;
			// The name string and the task instance are shared with the duplicate; every other
			// field is a value type.
			duplicate._name = _name;
			duplicate._ownerPlayerId = _ownerPlayerId;
			duplicate._sailFilter = _sailFilter;
			duplicate._sailIndex = _sailIndex;
			duplicate._shipCounter = _shipCounter;
			duplicate._speed = _speed;
			duplicate._task = _task;
			duplicate._taskIndex = _taskIndex;
		}

		protected void initializeDuplicate(VisualShipVO duplicate)
		{
		}

		/// <summary>
		/// Empty here; subclasses override it to copy state of their own into the duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues(VisualShipVO duplicate)
		{
		}

		/** @inheritDoc */
		public virtual Type serializationType()
		{
			// Always reports VisualShipVO, whatever the runtime subclass is.
			return typeof(VisualShipVO);
		}

		/** @inheritDoc */
		public virtual bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
