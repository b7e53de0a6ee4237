/*
 * Wraps a single number held as a double that goes to and from a stream as one double. Equality
 * needs the same runtime type and an equal value, and the hash is the double's own hash. duplicate
 * builds a LongVO, marks it duplicated, then runs initializeDuplicate, duplicateValues and the
 * duplicateSubclassValues hook in that order. The setter raises no dirty flag.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using System;

namespace com.alvoria.anno.integration {
	public abstract class BaseLongVO : IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;


	    /// <summary>
	    /// Held as a double, so whole numbers above 2^53 in magnitude cannot all be represented
	    /// exactly.
	    /// </summary>
	    private double _value;


		protected BaseLongVO() : base()
		{
		}

		
		protected static SerializationFactory serializationFactory
		{
		    get { return SerializationFactory.INSTANCE; }
		}
		
		
		/// <summary>
		/// Returns this cast to LongVO, so setter calls can be chained.
		/// </summary>
		public LongVO setValue (double _value)
		{
		    bool atMod = false; // at modified start
			if (this._value != _value) {
				this._value = _value; // at modified
			}
			return (LongVO) this;
		}
		
		
		public double value  {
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
			output.writeDouble(_value);
		}
		
		public virtual void readExternal (IDataInput input)
		{
			// get params
			_value = input.readDouble();
		}
		
		
		public virtual string toString ()
		{
		    return "LongVO [value=" + _value + "]";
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
			BaseLongVO other = (BaseLongVO) obj;
			// Uses double comparison, so two separate instances that both hold NaN are unequal,
			// while 0.0 and -0.0 compare equal.
			if (_value != other._value)
				return false;
			return true;
		}

        /// <summary>
        /// Hash built from the same fields Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
			return _value.GetHashCode();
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
		    // Asks InstantiationUtil for a LongVO rather than this instance's runtime type, so
		    // subclass fields reach the copy only through duplicateSubclassValues.
		    LongVO duplicate = (LongVO) InstantiationUtil.Instantiate(typeof(LongVO));
		    duplicate.duplicated = true;
		    this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
		    return duplicate;
		}
		
		protected void duplicateValues (LongVO duplicate)
		{
		    duplicate._value = _value;
		}
		
		protected void initializeDuplicate (LongVO duplicate) {}
		
		protected virtual void duplicateSubclassValues (LongVO duplicate) {}
		
		
		public virtual Type serializationType ()
		{
		    return typeof(LongVO);
		}
		
		
		public virtual bool isDuplicated()
		{
		    return duplicated;
		}
	}
}
