/*
 * Holds one named action value (a name, optional parameter and value strings, a value type, a
 * stacking flag and an old parameter index) and carries it through AMF3 externalization, equality,
 * hashing and duplication. Each chained setter stores a value only when it differs, then returns
 * the object cast to ActionValuesVO, so the concrete instance must be that subclass. writeExternal
 * and readExternal share one fixed field order: flag, name, index, optional parameter, optional
 * value, value-type ordinal. duplicate builds a fresh ActionValuesVO, marks it duplicated, then
 * runs the initialize, copy and subclass-hook steps in that order.
 */
namespace com.alvoria.anno.item {
	using FluorineFx.AMF3;
	using com.alvoria.anno.serialization;

	public abstract class BaseActionValuesVO: IExternalizable, Duplicable, VODynamicType {

		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
		}

		/// <summary>
		/// Set only on copies made by duplicate and reported by isDuplicated; readExternal and the
		/// setters never touch it.
		/// </summary>
		protected bool duplicated;
		private bool _ignoreForStacking;
		private string _name;
		/// <summary>
		/// -1 is what gets written when no index was ever set; readExternal overwrites it with
		/// whatever int was stored.
		/// </summary>
		private int _oldParameterIndex = -1;
		private string _parameter;
		private string _value;
		private ValueType _valueType;

		public ActionValuesVO setIgnoreForStacking(bool _ignoreForStacking) {
			if(this._ignoreForStacking != _ignoreForStacking) {
				this._ignoreForStacking = _ignoreForStacking;
				
			}
			
			// The cast throws InvalidCastException when the concrete object is not an
			// ActionValuesVO, so every chained setter depends on that subclass.
			return (ActionValuesVO)this;		
		}

		public bool ignoreForStacking {
			get {
				return _ignoreForStacking;
			}
			set {
				setIgnoreForStacking(value);
			}
		}

		public ActionValuesVO setName(string _name) {
			// Null is refused because writeExternal sends the name with no presence marker and
			// would reject it anyway.
			if(_name == null) {
				throw new System.ArgumentException ("name cannot be null" );
			}
			bool ___dirty = false;
			if(this._name == null) {
				if(_name != null) {
					this._name = _name;
					
				}
			} else if ( ( ___dirty ) || (!this._name.Equals(_name))) {
				this._name = _name;
				
			}
			
			return (ActionValuesVO)this;		
		}

		public string name {
			get {
				return _name;
			}
			set {
				setName(value);
			}
		}

		public ActionValuesVO setOldParameterIndex(int _oldParameterIndex) {
			if(this._oldParameterIndex != _oldParameterIndex) {
				this._oldParameterIndex = _oldParameterIndex;
				
			}
			
			return (ActionValuesVO)this;		
		}

		public int oldParameterIndex {
			get {
				return _oldParameterIndex;
			}
			set {
				setOldParameterIndex(value);
			}
		}

		/// <summary>
		/// Unlike name, parameter may be null: null over a stored string clears it, since
		/// Equals(null) is false, and null over null leaves it null; writeExternal sends a marker
		/// for this case.
		/// </summary>
		public ActionValuesVO setParameter(string _parameter) {
			bool ___dirty = false;
			if(this._parameter == null) {
				if(_parameter != null) {
					this._parameter = _parameter;
					
				}
			} else if ( ( ___dirty ) || (!this._parameter.Equals(_parameter))) {
				this._parameter = _parameter;
				
			}
			
			return (ActionValuesVO)this;		
		}

		public string parameter {
			get {
				return _parameter;
			}
			set {
				setParameter(value);
			}
		}

		public ActionValuesVO setValue(string _value) {
			bool ___dirty = false;
			if(this._value == null) {
				if(_value != null) {
					this._value = _value;
					
				}
			} else if ( ( ___dirty ) || (!this._value.Equals(_value))) {
				this._value = _value;
				
			}
			
			return (ActionValuesVO)this;		
		}

		public string value {
			get {
				return _value;
			}
			set {
				setValue(value);
			}
		}

		public ActionValuesVO setValueType(ValueType _valueType) {
			// Refused for the same reason as name: the value type is serialized as a bare ordinal
			// with no null marker.
			if(_valueType == null) {
				throw new System.ArgumentException ("valueType cannot be null" );
			}
			bool ___dirty = false;
			if(this._valueType == null) {
				if(_valueType != null) {
					this._valueType = _valueType;
					
				}
			} else if ( ( ___dirty ) || (!this._valueType.Equals(_valueType))) {
				this._valueType = _valueType;
				
			}
			
			return (ActionValuesVO)this;		
		}

		public ValueType valueType {
			get {
				return _valueType;
			}
			set {
				setValueType(value);
			}
		}
		virtual public void writeExternal(IDataOutput output) {
		
			// Both checks run before any byte is written, so a missing name or value type leaves
			// the output untouched rather than half-written.
			if(this.name == null) {
				throw new System.ArgumentException ("name cannot be null" );
			}
			
			if(this.valueType == null) {
				throw new System.ArgumentException ("valueType cannot be null" );
			}
			output.writeBoolean(_ignoreForStacking);
			
			
			output.writeUTF(_name);
			
			
			output.writeInt(_oldParameterIndex);
			
			// The string follows only when the marker call returns true; readExternal asks
			// readNullableObject the same question before reading it.
			if(writeNullableObject(_parameter, output)) {
				output.writeUTF(_parameter);			
			}
			
			if(writeNullableObject(_value, output)) {
				output.writeUTF(_value);			
			}
			
			
			// Only the ordinal goes on the wire, so reordering ValueType members changes what
			// stored data decodes to.
			output.writeInt(_valueType.ordinal);
		}

		/// <summary>
		/// Reads in exactly the order writeExternal wrote; a change to one method must be mirrored
		/// in the other. When an optional string is absent, its field keeps whatever this instance
		/// held before.
		/// </summary>
		virtual public void readExternal(IDataInput input) {
		
			_ignoreForStacking = input.readBoolean();
			
			
			_name = input.readUTF();
			
			
			_oldParameterIndex = input.readInt();
			
			if(readNullableObject(input)) {
				_parameter = input.readUTF();
			}
			
			if(readNullableObject(input)) {
				_value = input.readUTF();
			}
			
			
			_valueType = ValueType.byOrdinal(input.readInt());
		}

		public virtual string toString() {
			return "ActionValuesVO [ignoreForStacking=" + _ignoreForStacking + ", name=" + _name + ", oldParameterIndex=" + _oldParameterIndex + ", parameter=" + _parameter + ", value=" + _value + ", valueType=" + _valueType + "]";
		}

		public virtual bool equals(object obj) {
			return this.Equals(obj);
		}

		public override bool Equals(object obj) {
		  if (this == obj) {
				return true;
			}
		   if (obj == null) {
				return false;
			}
		   // An exact runtime type match is required, so instances of two different subclasses are
		   // never equal even with identical fields.
		   if (this.GetType() != obj.GetType()) {
				return false;
			}
		   BaseActionValuesVO other = (BaseActionValuesVO)obj;
			if (_ignoreForStacking != other._ignoreForStacking) {
				return false;
			}
			if (_name == null) {
				if (other._name != null) {
					return false;
				}
			} else if (!_name.Equals(other._name)) {
				return false;
			}
			if (_oldParameterIndex != other._oldParameterIndex) {
				return false;
			}
			if (_parameter == null) {
				if (other._parameter != null) {
					return false;
				}
			} else if (!_parameter.Equals(other._parameter)) {
				return false;
			}
			if (_value == null) {
				if (other._value != null) {
					return false;
				}
			} else if (!_value.Equals(other._value)) {
				return false;
			}
			if (_valueType == null) {
				if (other._valueType != null) {
					return false;
				}
			} else if (!_valueType.Equals(other._valueType)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash comes from the same fields Equals compares, so two Equals instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 17;
				// Example: starting from 17, a true stacking flag gives 31 * 17 + 1 = 528 before
				// the name is mixed in; unchecked lets later steps wrap instead of throwing.
				result = 31 * result + (_ignoreForStacking ? 1 : 0);
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + _oldParameterIndex;
				result = 31 * result + (_parameter == null ? 0 : _parameter.GetHashCode());
				result = 31 * result + (_value == null ? 0 : _value.GetHashCode());
				result = 31 * result + (_valueType == null ? 0 : _valueType.GetHashCode());
				return result;
			}
		}

		protected bool writeNullableObject(object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}

		/*
		 * Create a duplicate of this object
		 */	
		virtual public VODynamicType duplicate() {
   			
   			// The type created is always ActionValuesVO, not this.GetType(), so a deeper subclass
   			// has to override duplicate to get copies of its own type.
   			ActionValuesVO duplicate = (ActionValuesVO)InstantiationUtil.Instantiate(typeof(ActionValuesVO));
   			duplicate.duplicated = true;
   			
			initializeDuplicate(duplicate);
   			 
   			duplicateValues(duplicate);
   			
   			duplicateSubclassValues(duplicate);
   			
   			return duplicate;
		}

		/*
		 * Copy all fields of this class into the duplicate
		 */		
   		protected void duplicateValues(ActionValuesVO duplicate) {
   			duplicate._ignoreForStacking = _ignoreForStacking;
			// Strings and the value-type reference are shared with the copy, not cloned; setters
			// replace references, so a later set on one object does not change the other.
			duplicate._name = _name;
			duplicate._oldParameterIndex = _oldParameterIndex;
			duplicate._parameter = _parameter;
			duplicate._value = _value;
			duplicate._valueType = _valueType;
   		}

		/*
		 * Called, when the duplicate object needs to initialized
		 */		
		protected void initializeDuplicate(ActionValuesVO duplicate) {
   			
		}

		/* 
		 * Hook method to copy fields from subclass
		 */
		virtual protected void duplicateSubclassValues(ActionValuesVO duplicate) {
			
		}
		
		/// <summary>
		/// Reports ActionValuesVO to the serializer, the same type duplicate creates.
		/// </summary>
		virtual public System.Type serializationType() {
			return typeof(ActionValuesVO);
		}

		virtual public bool isDuplicated() {
			return duplicated;
		}
	}
}
