/*
 * Wraps a single bool that goes to and from a stream as one boolean. Equality needs the same
 * runtime type and the same value, and the hash follows the value alone. duplicate builds a
 * BooleanVO, marks it duplicated, then runs initializeDuplicate, duplicateValues and the
 * duplicateSubclassValues hook in that order. Unlike the influence cache object, the setter raises
 * no dirty flag.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.integration {
	public abstract class BaseBooleanVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;


	    private bool _value;


		protected BaseBooleanVO() : base()
		{
		}

		
		protected static SerializationFactory serializationFactory
		{
		    get { return SerializationFactory.INSTANCE; }
		}
		
		
		/// <summary>
		/// Returns this cast to BooleanVO, so setter calls can be chained.
		/// </summary>
		public BooleanVO setValue (bool _value)
		{
		    bool atMod = false; // at modified start
			if (this._value != _value) {
				this._value = _value; // at modified
			}
			return (BooleanVO) this;
		}
		
		
		public bool value  {
			get { return this._value; }
			set { setValue(value); }
		}
		
		
		/// <summary>
		/// A subclass that overrides writeExternal and readExternal must keep both in the same
		/// field order, or reads shift against writes.
		/// </summary>
		public virtual void writeExternal (IDataOutput output)
		{
			// set params
			output.writeBoolean(_value);
		}
		
		public virtual void readExternal (IDataInput input)
		{
			// get params
			_value = input.readBoolean();
		}
		
		
		public virtual string toString ()
		{
		    return "BooleanVO [value=" + _value + "]";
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
			// Exact type match: a subclass instance never equals a plain BooleanVO, even when both
			// hold the same value.
			if (this.GetType() != obj.GetType())
				return false;
			BaseBooleanVO other = (BaseBooleanVO) obj;
			if (_value != other._value)
				return false;
			return true;
		}

        /// <summary>
        /// Hash built from the same fields Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
			return _value ? 1231 : 1237;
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
		    // Asks InstantiationUtil for a BooleanVO rather than this instance's runtime type, so
		    // subclass fields reach the copy only through duplicateSubclassValues.
		    BooleanVO duplicate = (BooleanVO) InstantiationUtil.Instantiate(typeof(BooleanVO));
		    duplicate.duplicated = true;
		    this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
		    return duplicate;
		}
		
		protected void duplicateValues (BooleanVO duplicate)
		{
		    // Only the value is copied here; the duplicated flag was already set on the copy by
		    // duplicate.
		    duplicate._value = _value;
		}
		
		protected void initializeDuplicate (BooleanVO duplicate) {}
		
		protected virtual void duplicateSubclassValues (BooleanVO duplicate) {}
		
		
		public virtual Type serializationType ()
		{
		    return typeof(BooleanVO);
		}
		
		
		public virtual bool isDuplicated()
		{
		    return duplicated;
		}
	}
}
