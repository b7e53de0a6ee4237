using com.alvoria.anno.components;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;

namespace com.alvoria.anno.communication {
	
	
	/// <summary>
	/// Request to found a guild. Description, name and tag are all required and are written in that
	/// order as UTF strings.
	/// </summary>
	public abstract class BaseFoundGuildVO: IExternalizable, Duplicable, VODynamicType {
		
		protected bool duplicated;
		
		private string _description;
		
		private string _name;
		
		private string _tag;
		
		/// <summary> Abstract base class for com.alvoria.anno.communication.FoundGuildVO. </summary>
		protected BaseFoundGuildVO() {
		}
		
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
			
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public FoundGuildVO setDescription(string _description) {
			// Each setter rejects null, so an instance built only through the setters always
			// serializes. Empty strings are accepted.
			if (_description == null) {
				throw new System.ArgumentException("description cannot be null");
			}
			bool valueWasEqual = false;
			if (this._description == null) {
				if (_description != null) {
					this._description = _description;
				}
			} else if (valueWasEqual || !this._description.Equals(_description)) {
				this._description = _description;
			}
			// The cast requires the runtime type to be FoundGuildVO or a subclass of it.
			return (FoundGuildVO) this;
		}
		public string description {
			get {
				return _description;
			}
			set {
				setDescription(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public FoundGuildVO setName(string _name) {
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			bool valueWasEqual = false;
			if (this._name == null) {
				if (_name != null) {
					this._name = _name;
				}
			} else if (valueWasEqual || !this._name.Equals(_name)) {
				this._name = _name;
			}
			return (FoundGuildVO) this;
		}
		public string name {
			get {
				return _name;
			}
			set {
				setName(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public FoundGuildVO setTag(string _tag) {
			if (_tag == null) {
				throw new System.ArgumentException("tag cannot be null");
			}
			bool valueWasEqual = false;
			if (this._tag == null) {
				if (_tag != null) {
					this._tag = _tag;
				}
			} else if (valueWasEqual || !this._tag.Equals(_tag)) {
				this._tag = _tag;
			}
			return (FoundGuildVO) this;
		}
		public string tag {
			get {
				return _tag;
			}
			set {
				setTag(value);
			}
		}
		
		public virtual void  writeExternal(IDataOutput output) {
			
			
			// All fields are checked before the first write, so a missing tag still leaves the
			// stream untouched.
			if (_description == null) {
				throw new System.ArgumentException("description cannot be null");
			}
			if (_name == null) {
				throw new System.ArgumentException("name cannot be null");
			}
			if (_tag == null) {
				throw new System.ArgumentException("tag cannot be null");
			}
			// writeUTF limits each string to what its length prefix can encode. A longer
			// description fails at this call.
			output.writeUTF(_description);
			output.writeUTF(_name);
			output.writeUTF(_tag);
		}
		
		public virtual void  readExternal(IDataInput input) {
			
			
			// The read order must stay description, name, tag, matching writeExternal.
			_description = input.readUTF();
			_name = input.readUTF();
			_tag = input.readUTF();
		}
		public virtual string toString() {
			
			
			return "FoundGuildVO [" + "description=" + _description + ", " + "name=" + _name + ", " + "tag=" + _tag + "]";
		}
		
		public virtual bool equals(System.Object obj) {
			
			return Equals(obj);
		}
		
		/// <summary>
		/// All three strings are compared by value with ordinal comparison, so case differences
		/// count as unequal.
		/// </summary>
		public override bool Equals(System.Object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseFoundGuildVO other = (BaseFoundGuildVO) obj;
			if (_description == null) {
				if (other._description != null)
					return false;
			} else if (!_description.Equals(other._description))
				return false;
			if (_name == null) {
				if (other._name != null)
					return false;
			} else if (!_name.Equals(other._name))
				return false;
			if (_tag == null) {
				if (other._tag != null)
					return false;
			} else if (!_tag.Equals(other._tag))
				return false;
			return true;
		}
		/// <summary>
		/// Hashes the same three strings that Equals compares, so equal guild requests share a
		/// hash code.
		/// </summary>
		public override int GetHashCode() {
			unchecked {
				int result = 1;
				result = 31 * result + (_description == null ? 0 : _description.GetHashCode());
				result = 31 * result + (_name == null ? 0 : _name.GetHashCode());
				result = 31 * result + (_tag == null ? 0 : _tag.GetHashCode());
				return result;
			}
		}
		
		protected bool writeNullableObject(System.Object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void  writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		/// <summary> Duplicates this instance for the serialization protocol.</summary>
		public virtual VODynamicType duplicate() {
			// The copy is always created as FoundGuildVO and flagged as duplicated before the
			// values are copied.
			FoundGuildVO duplicate = (FoundGuildVO) InstantiationUtil.Instantiate(typeof(com.alvoria.anno.communication.FoundGuildVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary> Copies every property to the duplicate instance.</summary>
		protected void  duplicateValues(FoundGuildVO duplicate) {
			
			
			duplicate._description = _description;
			duplicate._name = _name;
			duplicate._tag = _tag;
		}
		
		/// <summary> Prepares the duplicate instance before its properties are copied. This method is used by the 
		/// duplicate() method, which always calls the default empty constructor.
		/// </summary>
		protected void  initializeDuplicate(FoundGuildVO duplicate) {
		}
		
		/// <summary> Copies the properties added by subclasses to the duplicate instance.
		/// It is used by the duplicate() method; the implementation here is empty.
		/// </summary>
		protected virtual void  duplicateSubclassValues(FoundGuildVO duplicate) {
		}
		
		/// <summary> Reveals the actual type used during serialization. Override this method to 
		/// allow a different class to be used instead of this VO's type.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(FoundGuildVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
