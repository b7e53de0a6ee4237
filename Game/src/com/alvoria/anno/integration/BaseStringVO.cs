/*
 * Wraps a single string that goes to and from a stream as one UTF string. The field starts null,
 * setValue rejects null, and writeExternal refuses to write while the value is unset, so a value
 * must be set or read before writing. Equality needs the same runtime type and an exact,
 * case-sensitive string match, and the hash is the string's hash, or 0 when unset. duplicate
 * builds a StringVO and copies the value through the same three-step sequence as the other
 * wrappers.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.integration {
	public abstract class BaseStringVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;


	    private string _value;


		protected BaseStringVO() : base()
		{
		}

		
		protected static SerializationFactory serializationFactory
		{
		    get { return SerializationFactory.INSTANCE; }
		}
		
		
		public StringVO setValue (string _value)
		{
		    if (_value == null) {
		        throw new System.ArgumentException("value cannot be null");
		    }
		
		    bool atMod = false; // at modified start
			// The first set always stores; later sets store only when string.Equals reports a
			// difference, so "a" replaced by "A" is stored.
			if (this._value == null) {
				if (_value != null) {
					this._value = _value; // at modified
				}
			} else if (atMod || ! this._value.Equals(_value)) {
				this._value = _value; // at modified
			}
			return (StringVO) this;
		}
		
		
		public string value  {
			get { return this._value; }
			set { setValue(value); }
		}
		
		
		/// <summary>
		/// Writing before any value has been set or read throws ArgumentException instead of
		/// writing a partial object.
		/// </summary>
		public virtual void writeExternal (IDataOutput output)
		{
			// assert params for our type
		    if (_value == null) {
		        throw new System.ArgumentException("value cannot be null");
		    }
			// set params
			output.writeUTF(_value);
		}
		
		public virtual void readExternal (IDataInput input)
		{
			// get params
			_value = input.readUTF();
		}
		
		
		public virtual string toString ()
		{
		    return "StringVO [value=" + _value + "]";
		}
		
		public virtual bool equals (object obj)
		{
		    return Equals(obj);
		}

		public override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (this.GetType() != obj.GetType())
				return false;
			BaseStringVO other = (BaseStringVO) obj;
			if (_value == null) {
				if (other._value != null)
					return false;
			} else if (! _value.Equals(other._value))
				return false;
			return true;
		}

        public override int GetHashCode()
        {
			// An unset value hashes to 0, in line with Equals, which treats two unset values as
			// equal.
			return _value == null ? 0 : _value.GetHashCode();
		}
		
		
		protected new bool writeNullableObject (object value, IDataOutput output)
		{
		    return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected new bool readNullableObject (IDataInput input)
		{
		    return SerializationUtils.readNullableObject(input);
		}
		
		protected new void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
		    SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected new VODynamicType readDynamicObject (IDataInput input)
		{
		    return SerializationUtils.readDynamicObject(input);
		}
		
		
		public virtual VODynamicType duplicate ()
		{
		    StringVO duplicate = (StringVO) InstantiationUtil.Instantiate(typeof(StringVO));
		    // The copy is flagged before values reach it, so isDuplicated returns true on it.
		    duplicate.duplicated = true;
		    this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
		    return duplicate;
		}
		
		protected void duplicateValues (StringVO duplicate)
		{
		    // Strings are immutable, so the copy can share the same reference.
		    duplicate._value = _value;
		}
		
		protected void initializeDuplicate (StringVO duplicate) {}
		
		protected virtual void duplicateSubclassValues (StringVO duplicate) {}
		
		
		public virtual Type serializationType ()
		{
		    return typeof(StringVO);
		}
		
		
		public virtual bool isDuplicated()
		{
		    return duplicated;
		}
	}
}
