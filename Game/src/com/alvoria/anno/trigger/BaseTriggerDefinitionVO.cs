/*
 * Holds one trigger definition and converts it to and from a fixed binary field order over the
 * AMF3 IDataInput and IDataOutput interfaces. Each property setter goes through a protected set
 * method that may reject null and returns the instance as a TriggerDefinitionVO for chaining.
 * writeExternal checks every required reference before writing, then emits the fields in the order
 * readExternal consumes them. Ordinal-coded fields travel as ints, and each parameter element
 * carries a class identifier so the shared SerializationFactory can rebuild the right type.
 * duplicate builds a fresh TriggerDefinitionVO, deep-copies the parameter list and leaves subclass
 * fields to the duplicateSubclassValues hook.
 */
using FluorineFx.AMF3;
using System;
using System.Collections.Generic;
using flash;

using com.alvoria.anno.quest;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.trigger
{
	/// <summary>
	/// Equals requires identical runtime types. Every set method and duplicateValues casts to
	/// TriggerDefinitionVO, so a subclass of another type gets an InvalidCastException from any
	/// setter.
	/// </summary>
	public abstract class BaseTriggerDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{

		/// <summary>
		/// Set to true only on instances made by duplicate(). readExternal and the setters leave it
		/// unchanged, so isDuplicated tells a copy apart from a constructed or deserialized object.
		/// </summary>
		protected bool duplicated;
		private string _additional;
		private int _additionalID;
		private string _adivsorID;
		private string _alternativeLocaString;
		private double _amount;
		private CompareType _compare;
		private Condition _condition;
		private bool _loseTrigger;
		private OnPretriggerFail _onPretriggerFail;
		private Vector<TriggerParameterVO> _parameters;
		private TriggerRegion _region;
		private TriggerType _type;
		private string _value;
		private int _valueID;
		private Vector<string> _values;
		private bool _visible;

		protected BaseTriggerDefinitionVO()
		{
		}

		/// <summary>
		/// Shared factory that maps parameter elements to short class identifiers when writing and
		/// turns identifiers back into instances when reading. Both directions must use the same
		/// mapping for a written stream to read back.
		/// </summary>
		protected static SerializationFactory serializationFactory
		{
			get
			{
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Null throws ArgumentException before any state changes. Otherwise the field takes the
		/// new value when it was unset or differs by string equality, and this is returned. The
		/// other set methods follow the same pattern, but only some of them check for null.
		/// </summary>
		protected TriggerDefinitionVO setAdditional(string _additional)
		{
			if (_additional == null)
			  throw new ArgumentException("additional cannot be null");
			bool changed = false;
			if (this._additional == null)
			{
				if (_additional != null)
				  this._additional = _additional;
			}
			else if (changed || !this._additional.Equals(_additional))
			{
				this._additional = _additional;
			}
			return (TriggerDefinitionVO) this;
		}

		public string additional
		{
			get
			{
				return _additional;
			}
			set
			{
				setAdditional(value);
			}
		}
		/// <summary>
		/// Value-type setters compare with != and accept any value, including zero and negatives.
		/// </summary>
		protected TriggerDefinitionVO setAdditionalID(int _additionalID)
		{
			bool changed = false;
			if (this._additionalID != _additionalID)
			{
				this._additionalID = _additionalID;
			}
			return (TriggerDefinitionVO) this;
		}

		public int additionalID
		{
			get
			{
				return _additionalID;
			}
			set
			{
				setAdditionalID(value);
			}
		}
		protected TriggerDefinitionVO setAdivsorID(string _adivsorID)
		{
			if (_adivsorID == null)
			  throw new ArgumentException("adivsorID cannot be null");
			bool changed = false;
			if (this._adivsorID == null)
			{
				if (_adivsorID != null)
				  this._adivsorID = _adivsorID;
			}
			else if (changed || !this._adivsorID.Equals(_adivsorID))
			{
				this._adivsorID = _adivsorID;
			}
			return (TriggerDefinitionVO) this;
		}

		public string adivsorID
		{
			get
			{
				return _adivsorID;
			}
			set
			{
				setAdivsorID(value);
			}
		}
		/// <summary>
		/// Unlike most string setters here, this one allows null. On an unset field null leaves it
		/// null. On a set field, Equals against null is false, so the field is cleared. This
		/// matches writeExternal, which writes this field behind a nullable marker.
		/// </summary>
		protected TriggerDefinitionVO setAlternativeLocaString(string _alternativeLocaString)
		{
			bool changed = false;
			if (this._alternativeLocaString == null)
			{
				if (_alternativeLocaString != null)
				  this._alternativeLocaString = _alternativeLocaString;
			}
			else if (changed || !this._alternativeLocaString.Equals(_alternativeLocaString))
			{
				this._alternativeLocaString = _alternativeLocaString;
			}
			return (TriggerDefinitionVO) this;
		}

		public string alternativeLocaString
		{
			get
			{
				return _alternativeLocaString;
			}
			set
			{
				setAlternativeLocaString(value);
			}
		}
		protected TriggerDefinitionVO setAmount(double _amount)
		{
			bool changed = false;
			if (this._amount != _amount)
			{
				this._amount = _amount;
			}
			return (TriggerDefinitionVO) this;
		}

		public double amount
		{
			get
			{
				return _amount;
			}
			set
			{
				setAmount(value);
			}
		}
		protected TriggerDefinitionVO setCompare(CompareType _compare)
		{
			if (_compare == null)
			  throw new ArgumentException("compare cannot be null");
			bool changed = false;
			if (this._compare == null)
			{
				if (_compare != null)
				  this._compare = _compare;
			}
			else if (changed || !this._compare.Equals(_compare))
			{
				this._compare = _compare;
			}
			return (TriggerDefinitionVO) this;
		}

		public CompareType compare
		{
			get
			{
				return _compare;
			}
			set
			{
				setCompare(value);
			}
		}
		protected TriggerDefinitionVO setCondition(Condition _condition)
		{
			if (_condition == null)
			  throw new ArgumentException("condition cannot be null");
			bool changed = false;
			if (this._condition == null)
			{
				if (_condition != null)
				  this._condition = _condition;
			}
			else if (changed || !this._condition.Equals(_condition))
			{
				this._condition = _condition;
			}
			return (TriggerDefinitionVO) this;
		}

		public Condition condition
		{
			get
			{
				return _condition;
			}
			set
			{
				setCondition(value);
			}
		}
		protected TriggerDefinitionVO setLoseTrigger(bool _loseTrigger)
		{
			bool changed = false;
			if (this._loseTrigger != _loseTrigger)
			{
				this._loseTrigger = _loseTrigger;
			}
			return (TriggerDefinitionVO) this;
		}

		public bool loseTrigger
		{
			get
			{
				return _loseTrigger;
			}
			set
			{
				setLoseTrigger(value);
			}
		}
		protected TriggerDefinitionVO setOnPretriggerFail(OnPretriggerFail _onPretriggerFail)
		{
			if (_onPretriggerFail == null)
			  throw new ArgumentException("onPretriggerFail cannot be null");
			bool changed = false;
			if (this._onPretriggerFail == null)
			{
				if (_onPretriggerFail != null)
				  this._onPretriggerFail = _onPretriggerFail;
			}
			else if (changed || !this._onPretriggerFail.Equals(_onPretriggerFail))
			{
				this._onPretriggerFail = _onPretriggerFail;
			}
			return (TriggerDefinitionVO) this;
		}

		public OnPretriggerFail onPretriggerFail
		{
			get
			{
				return _onPretriggerFail;
			}
			set
			{
				setOnPretriggerFail(value);
			}
		}
		/// <summary>
		/// Lists are compared element by element through ListElementEquals, so a vector with the
		/// same elements in the same order leaves the field unchanged.
		/// </summary>
		protected TriggerDefinitionVO setParameters(Vector<TriggerParameterVO> _parameters)
		{
			if (_parameters == null)
			  throw new ArgumentException("parameters cannot be null");
			bool changed = false;
			if (this._parameters == null)
			{
				if (_parameters != null)
				  this._parameters = _parameters;
			}
			else if (changed || !SerializationUtils.ListElementEquals(this._parameters, _parameters))
			{
				this._parameters = _parameters;
			}
			return (TriggerDefinitionVO) this;
		}

		public Vector<TriggerParameterVO> parameters
		{
			get
			{
				return _parameters;
			}
			set
			{
				setParameters(value);
			}
		}
		protected TriggerDefinitionVO setRegion(TriggerRegion _region)
		{
			if (_region == null)
			  throw new ArgumentException("region cannot be null");
			bool changed = false;
			if (this._region == null)
			{
				if (_region != null)
				  this._region = _region;
			}
			else if (changed || !this._region.Equals(_region))
			{
				this._region = _region;
			}
			return (TriggerDefinitionVO) this;
		}

		public TriggerRegion region
		{
			get
			{
				return _region;
			}
			set
			{
				setRegion(value);
			}
		}
		protected TriggerDefinitionVO setType(TriggerType _type)
		{
			if (_type == null)
			  throw new ArgumentException("type cannot be null");
			bool changed = false;
			if (this._type == null)
			{
				if (_type != null)
				  this._type = _type;
			}
			else if (changed || !this._type.Equals(_type))
			{
				this._type = _type;
			}
			return (TriggerDefinitionVO) this;
		}

		public TriggerType type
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
		protected TriggerDefinitionVO setValue(string _value)
		{
			if (_value == null)
			  throw new ArgumentException("value cannot be null");
			bool changed = false;
			if (this._value == null)
			{
				if (_value != null)
				  this._value = _value;
			}
			else if (changed || !this._value.Equals(_value))
			{
				this._value = _value;
			}
			return (TriggerDefinitionVO) this;
		}

		public string value
		{
			get
			{
				return _value;
			}
			set
			{
				setValue(value);
			}
		}
		protected TriggerDefinitionVO setValueID(int _valueID)
		{
			bool changed = false;
			if (this._valueID != _valueID)
			{
				this._valueID = _valueID;
			}
			return (TriggerDefinitionVO) this;
		}

		public int valueID
		{
			get
			{
				return _valueID;
			}
			set
			{
				setValueID(value);
			}
		}
		/// <summary>
		/// There is no null check here, unlike setParameters. A null list is later written as count
		/// 0 and therefore reads back as an empty vector rather than null.
		/// </summary>
		protected TriggerDefinitionVO setValues(Vector<string> _values)
		{
			bool changed = false;
			if (this._values == null)
			{
				if (_values != null)
				  this._values = _values;
			}
			else if (changed || !SerializationUtils.ListElementEquals(this._values, _values))
			{
				this._values = _values;
			}
			return (TriggerDefinitionVO) this;
		}

		public Vector<string> values
		{
			get
			{
				return _values;
			}
			set
			{
				setValues(value);
			}
		}
		protected TriggerDefinitionVO setVisible(bool _visible)
		{
			bool changed = false;
			if (this._visible != _visible)
			{
				this._visible = _visible;
			}
			return (TriggerDefinitionVO) this;
		}

		public bool visible
		{
			get
			{
				return _visible;
			}
			set
			{
				setVisible(value);
			}
		}

		/// <summary>
		/// Throws ArgumentException before writing anything if any required field is null, so a
		/// failure leaves the output untouched. The order of the writes below is the wire format
		/// and must stay identical to readExternal.
		/// </summary>
		public virtual void writeExternal(IDataOutput output)
		{
			if (_additional == null)
			  throw new ArgumentException("additional cannot be null");
			if (_adivsorID == null)
			  throw new ArgumentException("adivsorID cannot be null");
			if (_compare == null)
			  throw new ArgumentException("compare cannot be null");
			if (_condition == null)
			  throw new ArgumentException("condition cannot be null");
			if (_onPretriggerFail == null)
			  throw new ArgumentException("onPretriggerFail cannot be null");
			if (_parameters == null)
			  throw new ArgumentException("parameters cannot be null");
			if (_region == null)
			  throw new ArgumentException("region cannot be null");
			if (_type == null)
			  throw new ArgumentException("type cannot be null");
			if (_value == null)
			  throw new ArgumentException("value cannot be null");
			output.writeUTF(_additional);
			output.writeInt(_additionalID);
			output.writeUTF(_adivsorID);
			// A nullable marker precedes the string. The string itself follows only when the
			// helper returns true, and readExternal tests the same marker before reading it.
			if (writeNullableObject(_alternativeLocaString, output))
			{
				output.writeUTF(_alternativeLocaString);
			}
			output.writeDouble(_amount);
			// Ordinal-coded fields are stored as their ordinal int and restored through the
			// matching byOrdinal call in readExternal.
			output.writeInt(_compare.ordinal);
			output.writeInt(_condition.ordinal);
			output.writeBoolean(_loseTrigger);
			output.writeInt(_onPretriggerFail.ordinal);
			output.writeInt(_parameters == null ? 0 : _parameters.length);
			if (_parameters != null)
			{
				// For each element, a nullable marker comes first. A non-null element then gets a
				// short class identifier, a component header when the factory marks that id as a
				// component, and finally its own fields. A null element is written as its marker
				// alone, yet still counts in the size written above.
				foreach (TriggerParameterVO value in _parameters)
				{
					if (writeNullableObject(value, output))
					{
						short classId = serializationFactory.getClassIdentifier(value);
						output.writeShort(classId);
						if (serializationFactory.isComponent(classId))
						{
							((com.alvoria.anno.component.ComponentVO) (object) value).writeComponentHeader(output);
						}
						value.writeExternal(output);
					}
				}
			}
			output.writeInt(_region.ordinal);
			output.writeInt(_type.ordinal);
			output.writeUTF(_value);
			output.writeInt(_valueID);
			// A null list is written as count 0. For example, ["a", null] becomes count 2, then a
			// marker followed by "a", then a marker alone.
			output.writeInt(_values == null ? 0 : _values.length);
			if (_values != null)
			{
				foreach (string value in _values)
				{
					if (writeNullableObject(value, output))
					{
						output.writeUTF(value);
					}
				}
			}
			output.writeBoolean(_visible);
		}

		/// <summary>
		/// Reads fields in exactly the order writeExternal writes them. It performs no null checks
		/// on what it reads and leaves duplicated unchanged.
		/// </summary>
		public virtual void readExternal(IDataInput input)
		{
			_additional = input.readUTF();
			_additionalID = input.readInt();
			_adivsorID = input.readUTF();
			if (readNullableObject(input))
			{
				_alternativeLocaString = input.readUTF();
			}
			_amount = input.readDouble();
			_compare = CompareType.byOrdinal(input.readInt());
			_condition = Condition.byOrdinal(input.readInt());
			_loseTrigger = input.readBoolean();
			_onPretriggerFail = OnPretriggerFail.byOrdinal(input.readInt());
			// A negative count throws ArgumentException before any element is read. The fields
			// read up to this point are already assigned at that moment.
			int parameters_size = input.readInt();
			if (parameters_size < 0)
			  throw new ArgumentException("parameters size cannot be negative");
			List<TriggerParameterVO> read_parameters = new List<TriggerParameterVO>();
			for (int i = 0; i < parameters_size; i++)
			{
				TriggerParameterVO tmp_parameters = default(TriggerParameterVO);
				if (readNullableObject(input))
				{
					// The class id decides how the element is built: component ids go through
					// readComponent, matching the header writeExternal adds for them, and other
					// ids go through instantiate. In both cases the element's readExternal then
					// reads its own fields.
					short classId = input.readShort();
					if (serializationFactory.isComponent(classId))
					{
						tmp_parameters = (TriggerParameterVO) (object) serializationFactory.readComponent(input, classId);
					}
					else
					{
						tmp_parameters = (TriggerParameterVO) (object) serializationFactory.instantiate(classId);
					}
					((IExternalizable) tmp_parameters).readExternal(input);
				}
				// Null elements stay as null slots, so the rebuilt list keeps the written count
				// and positions.
				read_parameters.Add(tmp_parameters);
			}
			// Elements are first gathered in a List and then copied into a Vector sized to the
			// exact count read.
			_parameters = new Vector<TriggerParameterVO>(read_parameters.Count);
			for (int i = 0; i < read_parameters.Count; i++)
			{
				_parameters[i] = read_parameters[i];
			}
			_region = TriggerRegion.byOrdinal(input.readInt());
			_type = TriggerType.byOrdinal(input.readInt());
			_value = input.readUTF();
			_valueID = input.readInt();
			// Same negative-count guard as for parameters. Here region, type, value and valueID
			// are already assigned when it throws.
			int values_size = input.readInt();
			if (values_size < 0)
			  throw new ArgumentException("values size cannot be negative");
			List<string> read_values = new List<string>();
			for (int i = 0; i < values_size; i++)
			{
				string tmp_values = default(string);
				if (readNullableObject(input))
				{
					tmp_values = input.readUTF();
				}
				read_values.Add(tmp_values);
			}
			_values = new Vector<string>(read_values.Count);
			for (int i = 0; i < read_values.Count; i++)
			{
				_values[i] = read_values[i];
			}
			_visible = input.readBoolean();
		}
				
		/// <summary>
		/// Labels the output TriggerDefinitionVO whatever the runtime type. Vectors and
		/// ordinal-coded fields appear through their own string conversion.
		/// </summary>
		public virtual string toString()
		{
			return "TriggerDefinitionVO [additional=" + _additional + ", additionalID=" + _additionalID + ", adivsorID=" + _adivsorID + ", alternativeLocaString=" + _alternativeLocaString + ", amount=" + _amount + ", compare=" + _compare + ", condition=" + _condition + ", loseTrigger=" + _loseTrigger + ", onPretriggerFail=" + _onPretriggerFail + ", parameters=" + _parameters + ", region=" + _region + ", type=" + _type + ", value=" + _value + ", valueID=" + _valueID + ", values=" + _values + ", visible=" + _visible + "]";
		}

		public virtual bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// Reference fields are compared null-safely, lists element by element through
		/// ListElementEquals, and numbers and flags with !=. The check returns false at the first
		/// field that differs.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (this == obj)
			  return true;
			if (obj == null)
			  return false;
			if (GetType() != obj.GetType())
			  return false;
			BaseTriggerDefinitionVO other = (BaseTriggerDefinitionVO) obj;
			if (_additional == null)
			{
				if (other._additional != null)
				  return false;
			}
			else if (!_additional.Equals(other._additional))
			{
				return false;
			}
			if (_additionalID != other._additionalID)
			  return false;
			if (_adivsorID == null)
			{
				if (other._adivsorID != null)
				  return false;
			}
			else if (!_adivsorID.Equals(other._adivsorID))
			{
				return false;
			}
			if (_alternativeLocaString == null)
			{
				if (other._alternativeLocaString != null)
				  return false;
			}
			else if (!_alternativeLocaString.Equals(other._alternativeLocaString))
			{
				return false;
			}
			if (_amount != other._amount)
			  return false;
			if (_compare == null)
			{
				if (other._compare != null)
				  return false;
			}
			else if (!_compare.Equals(other._compare))
			{
				return false;
			}
			if (_condition == null)
			{
				if (other._condition != null)
				  return false;
			}
			else if (!_condition.Equals(other._condition))
			{
				return false;
			}
			if (_loseTrigger != other._loseTrigger)
			  return false;
			if (_onPretriggerFail == null)
			{
				if (other._onPretriggerFail != null)
				  return false;
			}
			else if (!_onPretriggerFail.Equals(other._onPretriggerFail))
			{
				return false;
			}
			if (_parameters == null)
			{
				if (other._parameters != null)
				  return false;
			}
			else if (!SerializationUtils.ListElementEquals(_parameters, other._parameters))
			{
				return false;
			}
			if (_region == null)
			{
				if (other._region != null)
				  return false;
			}
			else if (!_region.Equals(other._region))
			{
				return false;
			}
			if (_type == null)
			{
				if (other._type != null)
				  return false;
			}
			else if (!_type.Equals(other._type))
			{
				return false;
			}
			if (_value == null)
			{
				if (other._value != null)
				  return false;
			}
			else if (!_value.Equals(other._value))
			{
				return false;
			}
			if (_valueID != other._valueID)
			  return false;
			if (_values == null)
			{
				if (other._values != null)
				  return false;
			}
			else if (!SerializationUtils.ListElementEquals(_values, other._values))
			{
				return false;
			}
			if (_visible != other._visible)
			  return false;
			return true;
		}

		/// <summary>
		/// Hash built from the fields Equals compares, leaving out the lists it compares element
		/// by element, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			unchecked
			{
				int result = 17;
				result = 31 * result + (_additional == null ? 0 : _additional.GetHashCode());
				result = 31 * result + _additionalID;
				result = 31 * result + (_adivsorID == null ? 0 : _adivsorID.GetHashCode());
				result = 31 * result + (_alternativeLocaString == null ? 0 : _alternativeLocaString.GetHashCode());
				result = 31 * result + _amount.GetHashCode();
				result = 31 * result + (_compare == null ? 0 : _compare.GetHashCode());
				result = 31 * result + (_condition == null ? 0 : _condition.GetHashCode());
				result = 31 * result + (_loseTrigger ? 1231 : 1237);
				result = 31 * result + (_onPretriggerFail == null ? 0 : _onPretriggerFail.GetHashCode());
				result = 31 * result + (_region == null ? 0 : _region.GetHashCode());
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				result = 31 * result + (_value == null ? 0 : _value.GetHashCode());
				result = 31 * result + _valueID;
				result = 31 * result + (_visible ? 1231 : 1237);
				return result;
			}
		}

		/// <summary>
		/// These helpers wrap SerializationUtils so that subclasses use the same nullable-marker
		/// and dynamic-object encoding as this class.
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

		/// <summary>
		/// Always creates a TriggerDefinitionVO, whatever the runtime type of this. The steps run
		/// in order: mark the result as a copy, initializeDuplicate, copy the base fields, then the
		/// virtual duplicateSubclassValues, so subclass hooks see the base fields already copied.
		/// </summary>
		public virtual VODynamicType duplicate()
		{
			TriggerDefinitionVO duplicate = (TriggerDefinitionVO) InstantiationUtil.Instantiate(typeof(TriggerDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(TriggerDefinitionVO duplicate)
		{
			duplicate._additional = _additional;
			duplicate._additionalID = _additionalID;
			duplicate._adivsorID = _adivsorID;
			duplicate._alternativeLocaString = _alternativeLocaString;
			duplicate._amount = _amount;
			duplicate._compare = _compare;
			duplicate._condition = _condition;
			duplicate._loseTrigger = _loseTrigger;
			duplicate._onPretriggerFail = _onPretriggerFail;
			// Parameters are deep-copied. Each non-null element is replaced by the result of its
			// own duplicate(), and null elements stay null. When the source list is null, nothing
			// is assigned.
			if (_parameters != null)
			{
				int _parameters_length = _parameters.length;
				Vector<TriggerParameterVO> tmp_parameters = new Vector<TriggerParameterVO>(_parameters_length);
				for (int i = 0; i < _parameters_length; i++)
				{
					TriggerParameterVO parameter = _parameters[i];
					if (parameter != null)
					{
						parameter = (TriggerParameterVO) parameter.duplicate();
					}
					tmp_parameters[i] = parameter;
				}
				duplicate._parameters = tmp_parameters;
			}
			duplicate._region = _region;
			duplicate._type = _type;
			duplicate._value = _value;
			duplicate._valueID = _valueID;
			// Strings are immutable, so copying their references into a new vector keeps the
			// copy's list separate from this one.
			if (_values != null)
			{
				int _values_length = _values.length;
				Vector<string> tmp_values = new Vector<string>(_values_length);
				for (int i = 0; i < _values_length; i++)
				{
					string value = _values[i];
					tmp_values[i] = value;
				}
				duplicate._values = tmp_values;
			}
			duplicate._visible = _visible;
		}

		protected void initializeDuplicate(TriggerDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Virtual hook, empty here, that runs last in duplicate so a subclass can copy its own
		/// fields.
		/// </summary>
		protected virtual void duplicateSubclassValues(TriggerDefinitionVO duplicate)
		{
		}

		/// <summary>
		/// Reports TriggerDefinitionVO as the serialized type for any subclass that does not
		/// override this method.
		/// </summary>
		public virtual Type serializationType()
		{
			return typeof(TriggerDefinitionVO);
		}

		public virtual bool isDuplicated()
		{
			return duplicated;
		}
	}
}
