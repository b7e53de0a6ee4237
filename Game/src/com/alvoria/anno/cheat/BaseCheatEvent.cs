/*
 * Carries one command request (a CheatCommands value plus an optional nested object, a number and
 * a string), sends it over an AMF3 stream, compares it by value and deep-copies it. Setters store
 * only changed values and return the instance as CheatEvent for chaining. The command travels as
 * its ordinal, and the nested object as a marker, class identifier, optional component header and
 * body. duplicate makes a new CheatEvent flagged duplicated and copies the fields into it.
 */
namespace com.alvoria.anno.cheat
{
	using com.alvoria.anno.serialization;
	
	/// <summary>
	/// Base for developer test command events; setters and duplicate cast to CheatEvent, so the
	/// concrete instance must be a CheatEvent.
	/// </summary>
	public abstract class BaseCheatEvent : FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;
		private CheatCommands _commandID;
		private VODynamicType _param;
		private double _value;
		private string _valueString;

		protected BaseCheatEvent()
		{
		}

		protected static SerializationFactory serializationFactory
		{
			get { return SerializationFactory.INSTANCE; }
		}

		/// <summary>
		/// Throws before any state changes; otherwise stores the command only when Equals reports a
		/// difference, and returns the instance for chaining.
		/// </summary>
		public CheatEvent setCommandID(CheatCommands _commandID)
		{
			// commandID may never be null; writeExternal writes its ordinal and would fail without
			// it.
			if (_commandID == null)
			{
				throw new System.ArgumentException("commandID cannot be null");
			}
			bool eq = false;
			if (this._commandID == null)
			{
				if (_commandID != null)
				{
					this._commandID = _commandID;
				}
			}
			else if (eq || !this._commandID.Equals(_commandID))
			{
				this._commandID = _commandID;
			}
			return (CheatEvent)((object)this);
		}
		
		public CheatCommands commandID
		{
			get { return _commandID; }
			set { setCommandID(value); }
		}

		public CheatEvent setParam(VODynamicType _param)
		{
			bool eq = false;
			// A null param always passes this test, but since the stored field is replaced only in
			// the non-null branch, a null stays stored once set and a non-null is then overwritten
			// by null.
			eq = _param == null || (_param.isDuplicated() && !(object.ReferenceEquals(_param, this._param)));
			if (this._param == null)
			{
				if (_param != null)
				{
					this._param = _param;
				}
			}
			else if (eq || !this._param.Equals(_param))
			{
				this._param = _param;
			}
			return (CheatEvent)((object)this);
		}
		
		public VODynamicType param
		{
			get { return _param; }
			set { setParam(value); }
		}

		public CheatEvent setValue(double _value)
		{
			bool eq = false;
			// Compares bit patterns, so NaN equals NaN while 0.0 and -0.0 count as different.
			if (System.BitConverter.DoubleToInt64Bits(this._value) != System.BitConverter.DoubleToInt64Bits(_value))
			{
				this._value = _value;
			}
			return (CheatEvent)((object)this);
		}
		
		public double value
		{
			get { return _value; }
			set { setValue(value); }
		}

		public CheatEvent setValueString(string _valueString)
		{
			bool eq = false;
			if (this._valueString == null)
			{
				if (_valueString != null)
				{
					this._valueString = _valueString;
				}
			}
			else if (eq || !this._valueString.Equals(_valueString))
			{
				this._valueString = _valueString;
			}
			return (CheatEvent)((object)this);
		}
		
		public string valueString
		{
			get { return _valueString; }
			set { setValueString(value); }
		}

		/// <summary>
		/// The null check runs before anything is written, so a missing command leaves the stream
		/// untouched by this object.
		/// </summary>
		public virtual void writeExternal(FluorineFx.AMF3.IDataOutput output)
		{
			if (_commandID == null)
			{
				throw new System.ArgumentException("commandID cannot be null");
			}
			// The command goes on the wire as its ordinal, and byOrdinal maps it back on read, so
			// ordinals must stay stable.
			output.writeInt(_commandID.ordinal);
			// A null param writes only its marker; otherwise the type short comes first so
			// readExternal can choose between readComponent and instantiate.
			if (writeNullableObject(_param, output))
			{
				short _type;
				_type = serializationFactory.getClassIdentifier(_param);
				output.writeShort(_type);
				if (serializationFactory.isComponent(_type))
				{
					((com.alvoria.anno.component.ComponentVO)((object)_param)).writeComponentHeader(output);
				}
				_param.writeExternal(output);
			}
			output.writeDouble(_value);
			if (writeNullableObject(_valueString, output))
			{
				output.writeUTF(_valueString);
			}
		}

		public virtual void readExternal(FluorineFx.AMF3.IDataInput input)
		{
			_commandID = CheatCommands.byOrdinal(input.readInt());
			// The nested object is optional: when its marker says absent, _param keeps whatever it
			// held before the read, as _valueString does below.
			if (readNullableObject(input))
			{
				short _type;
				_type = input.readShort();
				if (serializationFactory.isComponent(_type))
				{
					_param = serializationFactory.readComponent(input, _type);
				}
				else
				{
					_param = serializationFactory.instantiate(_type);
				}
				_param.readExternal(input);
			}
			// The double is read raw, so NaN or infinities from the stream are stored as they are.
			_value = input.readDouble();
			if (readNullableObject(input))
			{
				_valueString = input.readUTF();
			}
		}

		public virtual string toString()
		{
			return "CheatEvent [commandID=" + _commandID + ", param=" + _param + ", value=" + _value + ", valueString=" + _valueString + "]";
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
			// Runtime types must match exactly, so objects of different concrete classes never
			// compare equal.
			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			BaseCheatEvent other = (BaseCheatEvent)obj;
			if (_commandID == null)
			{
				if (other._commandID != null)
				{
					return false;
				}
			}
			else if (!_commandID.Equals(other._commandID))
			{
				return false;
			}
			if (_param == null)
			{
				if (other._param != null)
				{
					return false;
				}
			}
			else if (!_param.Equals(other._param))
			{
				return false;
			}
			// Uses the same bit comparison as setValue, keeping the setter and equality rules in
			// step.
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
			else if (!_valueString.Equals(other._valueString))
			{
				return false;
			}
			return true;
		}
		
		public override int GetHashCode()
		{
			unchecked
			{
				int result = 17;
				// param is left out of the hash, so events that differ only in param collide;
				// every field that is hashed is also compared in Equals.
				result = 31 * result + (_commandID == null ? 0 : _commandID.GetHashCode());
				result = 31 * result + _value.GetHashCode();
				result = 31 * result + (_valueString == null ? 0 : _valueString.GetHashCode());
				return result;
			}
		}

		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output)
		{
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output)
		{
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input)
		{
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}

		public virtual VODynamicType duplicate()
		{
			// Always builds a CheatEvent through InstantiationUtil, flags it duplicated, then runs
			// the empty initializeDuplicate, the field copy and finally the subclass hook.
			CheatEvent copy = (CheatEvent)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(CheatEvent));
			copy.duplicated = true;
            initializeDuplicate(copy);
			duplicateValues(copy);
			duplicateSubclassValues(copy);
			return copy;
		}

		/// <param name="duplicate">
		/// the copy to set the values of </param>
		protected void duplicateValues(CheatEvent duplicate)
		{
			// Commands are shared, not copied; param is deep-copied through Duplicable.
			duplicate._commandID = this._commandID;
			if (this._param != null)
			{
				duplicate._param = this._param.duplicate();
			}
			duplicate._value = this._value;
			duplicate._valueString = this._valueString;
		}

        protected void initializeDuplicate(CheatEvent duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(CheatEvent duplicate)
		{
		}

		/// <summary>
		/// Returns CheatEvent for this base and for any subclass not overriding it.
		/// </summary>
		public virtual System.Type serializationType()
		{
			return typeof(CheatEvent);
		}

		/// <summary>
		/// True only for copies made by duplicate; setParam on another event checks this flag on
		/// its argument to decide whether to store it.
		/// </summary>
		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}

}
