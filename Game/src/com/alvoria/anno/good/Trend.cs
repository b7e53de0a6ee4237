/*
 * Defines Trend as a closed set of three shared instances, RISING, STABLE and FALLING, each with a
 * fixed name and an ordinal from 0 to 2. Callers look values up with byOrdinal or byName, or list
 * them all with values(). Duplicating returns the same instance, and the serialization methods
 * read and write nothing.
 */
using System;

using flash;

using com.alvoria.anno.serialization;

using com.alvoria.anno.good;

using FluorineFx.AMF3;

namespace com.alvoria.anno.good
{
    /// <summary>
    /// GENERATED CODE. DO NOT MODIFY!!!
    /// <p>
    /// Enum <code>Trend</code>.
    /// 
    /// </p>
    /// </summary>
    public class Trend : flash.Object, IExternalizable, Duplicable, VODynamicType
    {
        public static readonly Trend RISING = new Trend("RISING", 0);
        public static readonly Trend STABLE = new Trend("STABLE", 1);
        public static readonly Trend FALLING = new Trend("FALLING", 2);

        /// <summary>
        /// Static field initializers run in textual order, so this must stay below the three
        /// constants; placed above them, makeEnumValues would fill the vector with nulls.
        /// </summary>
        private static readonly flash.Vector<Trend> sEnumValues = makeEnumValues();

        /// <summary>
        /// Checks each ordinal in turn; anything other than 0, 1 or 2 throws ArgumentException.
        /// </summary>
        public static Trend byOrdinal(int ordinal)
        {
            if (ordinal == RISING.ordinal) { return RISING; }
            if (ordinal == STABLE.ordinal) { return STABLE; }
            if (ordinal == FALLING.ordinal) { return FALLING; }
            throw new ArgumentException("No Trend value found for ordinal " + ordinal);
        }
        
        /// <summary>
        /// Matching is exact and case-sensitive, so "rising" throws ArgumentException; a null name
        /// throws NullReferenceException at the first Equals call.
        /// </summary>
        public static Trend byName(string name)
        {
            if (name.Equals(RISING.name)) { return RISING; }
            if (name.Equals(STABLE.name)) { return STABLE; }
            if (name.Equals(FALLING.name)) { return FALLING; }
            throw new ArgumentException("No Trend value found for name " + name);
        }
        
        private readonly string _name;
        
        private readonly int _ordinal;

        private Trend(string name, int ordinal)
        {
            _name = name;
            _ordinal = ordinal;
        }
        
        private static flash.Vector<Trend> makeEnumValues()
        {
			flash.Vector<Trend> enumValues = new flash.Vector<Trend>(3);
			enumValues[0] = RISING;
			enumValues[1] = STABLE;
			enumValues[2] = FALLING;
			return enumValues;
        }

        /// <summary>
        /// Returns the same shared vector on every call, not a copy, so writing into it changes
        /// what every later caller sees.
        /// </summary>
        public static flash.Vector<Trend> values()
        {
            return sEnumValues;
        }

        public override string toString()
        {
            return this.name;
        }

        public string name
        {
            get {
                return _name;
            }
        }

        public int ordinal
        {
            get {
                return _ordinal;
            }
        }

        public Type serializationType()
        {
            return typeof(Trend);
        }

        /// <summary>
        /// Returns itself because each value is a single shared instance, which also keeps
        /// reference comparisons between values working.
        /// </summary>
        public VODynamicType duplicate()
        {
            return this;
        }

        public bool isDuplicated()
        {
            return false;
        }

        public void writeExternal(IDataOutput output)
        {
        }

        public void readExternal(IDataInput input)
        {
        }
    }
}
