/*
 * Wraps a single int that goes to and from a stream as one 32-bit integer. Equality needs the same
 * runtime type and the same value, and the hash is the value itself. duplicate builds an
 * IntegerVO, marks it duplicated, then runs initializeDuplicate, duplicateValues and the
 * duplicateSubclassValues hook in that order. The setter raises no dirty flag.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.integration {
	public abstract class BaseIntegerVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;


	    private int _value;


		protected BaseIntegerVO() : base()
		{
		}

		
		protected static SerializationFactory serializationFactory
		{
		    get { return SerializationFactory.INSTANCE; }
		}
		
		
		/// <summary>
		/// Returns this cast to IntegerVO, so setter calls can be chained.
		/// </summary>
		public IntegerVO setValue (int _value)
		{
		    bool atMod = false; // at modified start
			if (this._value != _value) {
				this._value = _value; // at modified
			}
			return (IntegerVO) this;
		}
		
		
		public int value  {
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
			output.writeInt(_value);
		}
		
		public virtual void readExternal (IDataInput input)
		{
			// get params
			_value = input.readInt();
		}
		
		
		public virtual string toString ()
		{
		    return "IntegerVO [value=" + _value + "]";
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
			// Exact type match: a subclass instance never equals a plain IntegerVO, even when both
			// hold the same value.
			if (this.GetType() != obj.GetType())
				return false;
			BaseIntegerVO other = (BaseIntegerVO) obj;
			if (_value != other._value)
				return false;
			return true;
		}

        /// <summary>
        /// Hash built from the same fields Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
			// The value is its own hash: 42 hashes to 42 and -7 to -7, so equal values always hash
			// alike.
			return _value;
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
		    // Asks InstantiationUtil for an IntegerVO rather than this instance's runtime type, so
		    // subclass fields reach the copy only through duplicateSubclassValues.
		    IntegerVO duplicate = (IntegerVO) InstantiationUtil.Instantiate(typeof(IntegerVO));
		    duplicate.duplicated = true;
		    this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
		    return duplicate;
		}
		
		protected void duplicateValues (IntegerVO duplicate)
		{
		    duplicate._value = _value;
		}
		
		protected void initializeDuplicate (IntegerVO duplicate) {}
		
		protected virtual void duplicateSubclassValues (IntegerVO duplicate) {}
		
		
		public virtual Type serializationType ()
		{
		    return typeof(IntegerVO);
		}
		
		
		public virtual bool isDuplicated()
		{
		    return duplicated;
		}
	}
}
