/*
 * Holds an inspect command with a numeric value and optional text, and carries it over AMF3
 * through IExternalizable. writeExternal and readExternal must keep the same field order: the
 * command ordinal as an int, then the double, then a null marker followed by the string when one
 * is present. Each setter returns the object cast to InspectEvent, so calls can be chained.
 * Equality and hashing use the same three fields. duplicate builds a fresh InspectEvent and copies
 * those fields before a subclass hook runs.
 */
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;
namespace com.alvoria.anno.cheat
{
	public abstract class BaseInspectEvent : IExternalizable, Duplicable, VODynamicType
	{
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		private InspectCommands _commandID;

		private double _value;

		private string _valueString;
		protected bool duplicated;
		protected BaseInspectEvent()
		{
		}

		/// <summary>
		/// Rejects a null command. In every other case the field ends up holding the argument.
		/// </summary>
		public InspectEvent setCommandID(InspectCommands _commandID)
		{
			if (_commandID == null)
			{
				throw new System.ArgumentException("commandID cannot be null");
			}
			bool changed = false;
			if (this._commandID == null)
			{
				if (_commandID != null)
				{
					this._commandID = _commandID;
				}
			}
			else
			{
				if (changed || !this._commandID.Equals(_commandID))
				{
					this._commandID = _commandID;
				}
			}
			// This cast succeeds only when the runtime object is an InspectEvent or derives from
			// it.
			return (InspectEvent)this;
		}

		public InspectCommands commandID
		{
			get
			{
				return this._commandID;
			}
			set
			{
				this.setCommandID(value);
			}
		}

		public InspectEvent setValue(double _value)
		{
			// Compares bit patterns, so NaN matches NaN, while 0.0 and -0.0 count as different
			// values.
			if (System.BitConverter.DoubleToInt64Bits(this._value) != System.BitConverter.DoubleToInt64Bits(_value))
			{
				this._value = _value;
			}
			return (InspectEvent)this;
		}

		public double value
		{
			get
			{
				return this._value;
			}
			set
			{
				this.setValue(value);
			}
		}

		/// <summary>
		/// Null is allowed here, unlike for the command. Passing null over a stored string clears
		/// it, because Equals(null) returns false.
		/// </summary>
		public InspectEvent setValueString(string _valueString)
		{
			bool changed = false;
			if (this._valueString == null)
			{
				if (_valueString != null)
				{
					this._valueString = _valueString;
				}
			}
			else
			{
				if (changed || !this._valueString.Equals(_valueString))
				{
					this._valueString = _valueString;
				}
			}
			return (InspectEvent)this;
		}

		public string valueString
		{
			get
			{
				return this._valueString;
			}
			set
			{
				this.setValueString(value);
			}
		}

		public virtual void writeExternal(IDataOutput output)
		{
			// Repeats the setter's check, so an event that never got a command fails before
			// anything is written.
			if (_commandID == null)
			{
				throw new System.ArgumentException("commandID cannot be null");
			}
			output.writeInt(_commandID.ordinal);
			output.writeDouble(_value);
			// The returned flag decides whether the string follows. readExternal reads the
			// matching flag in the same position.
			if (writeNullableObject(_valueString, output))
			{
				output.writeUTF(_valueString);
			}
		}

		public virtual void readExternal(IDataInput input)
		{
			// Maps the int written by writeExternal back to the command.
			_commandID = InspectCommands.byOrdinal(input.readInt());
			_value = input.readDouble();
			if (readNullableObject(input))
			{
				_valueString = input.readUTF();
			}
		}

		public virtual string toString()
		{
			return "InspectEvent " + "[" + "commandID" + "=" + _commandID + ", " +
                "value" + "=" + _value + ", " +
                "valueString" + "=" + _valueString + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}
		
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
			BaseInspectEvent other = (BaseInspectEvent)obj;
			if (_commandID == null)
			{
				if (other._commandID != null)
				{
					return false;
				}
			}
			else
			{
				if (!_commandID.Equals(other._commandID))
				{
					return false;
				}
			}
			// Uses the same bit comparison as setValue, so a NaN value still equals itself.
			if (System.BitConverter.DoubleToInt64Bits(_value) != System.BitConverter.DoubleToInt64Bits(other._value))
			{
				return false;
			}
			if (_valueString == null)
			{
				if (other._valueString != null)
				{
					return false;
				}
			}
			else
			{
				if (!_valueString.Equals(other._valueString))
				{
					return false;
				}
			}
			return true;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// For a null command, value 0.0 and null text, the steps give 527, then 16337,
				// then 506447. The unchecked block lets larger results wrap instead of throwing.
				int result = 17;
				result = 31 * result + (_commandID == null ? 0 : _commandID.GetHashCode());
				result = 31 * result + _value.GetHashCode();
				result = 31 * result + (_valueString == null ? 0 : _valueString.GetHashCode());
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

		public virtual VODynamicType duplicate()
		{
			// Always creates an InspectEvent, even when called on a subclass. The steps run in
			// order: the flag, the empty init hook, the field copy, then the subclass hook.
			InspectEvent _InspectEvent = (InspectEvent)InstantiationUtil.Instantiate(typeof(InspectEvent));
			_InspectEvent.duplicated = true;
			initializeDuplicate(_InspectEvent);
			duplicateValues(_InspectEvent);
			duplicateSubclassValues(_InspectEvent);
			return _InspectEvent;
		}

		protected void duplicateValues(InspectEvent duplicate)
		{
			// The command and string references are shared with the copy, not cloned.
			duplicate._commandID = _commandID;
			duplicate._value = _value;
			duplicate._valueString = _valueString;
		}

		protected void initializeDuplicate(InspectEvent duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(InspectEvent duplicate)
		{
		}

		public virtual System.Type serializationType()
		{
			return typeof(InspectEvent);
		}

		/// <summary>
		/// Returns true only for objects that duplicate produced.
		/// </summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
