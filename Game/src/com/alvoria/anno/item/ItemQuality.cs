/*
 * Defines five quality levels, A to E, as shared instances carrying a name, an ordinal from 0 to 4
 * and a persistId from 1 to 5, and finds them by any of the three. The persistId is a separate
 * number, one above the ordinal for every level, so the ordinal and persistId lookups take
 * different inputs for the same level. duplicate returns the instance itself, and externalization
 * reads and writes nothing.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.item
{
    public class ItemQuality : flash.Object, IExternalizable, Duplicable, VODynamicType {

		private readonly string _name;

        private readonly int _ordinal;

        private readonly int __persistId;

        /// <summary>
        /// The constructor is public, so instances beyond A to E can be built; the lookup methods
        /// only ever return the five static ones.
        /// </summary>
        public ItemQuality(string name,
        		int ordinal,
        		int persistId) {
            _name = name;
            _ordinal = ordinal;
            __persistId = persistId;
        }

		public static readonly ItemQuality A = new ItemQuality("A", 0, 1);
		public static readonly ItemQuality B = new ItemQuality("B", 1, 2);
		public static readonly ItemQuality C = new ItemQuality("C", 2, 3);
		public static readonly ItemQuality D = new ItemQuality("D", 3, 4);
		public static readonly ItemQuality E = new ItemQuality("E", 4, 5);
		/// <summary>
		/// Must stay after A to E: static fields initialize in textual order, and makeEnumValues
		/// reads them.
		/// </summary>
		private static readonly flash.Vector<ItemQuality> sEnumValues = makeEnumValues();

        public static ItemQuality byOrdinal(int ordinal)
        {
	            if (ordinal == A.ordinal) {
	            	return A;
	            }
	            if (ordinal == B.ordinal) {
	            	return B;
	            }
	            if (ordinal == C.ordinal) {
	            	return C;
	            }
	            if (ordinal == D.ordinal) {
	            	return D;
	            }
	            if (ordinal == E.ordinal) {
	            	return E;
	            }
            // Example: ordinal 5 matches none of 0 to 4 and throws ArgumentException.
            throw new ArgumentException("No ItemQuality value found for ordinal " + ordinal);
		}

		public static ItemQuality byName(string name) {
	            // Exact, case-sensitive match, so "a" does not find A and throws; a null name
	            // throws NullReferenceException.
	            if (name.Equals(A.name)) {
	            	return A;
	            }
	            if (name.Equals(B.name)) {
	            	return B;
	            }
	            if (name.Equals(C.name)) {
	            	return C;
	            }
	            if (name.Equals(D.name)) {
	            	return D;
	            }
	            if (name.Equals(E.name)) {
	            	return E;
	            }
            throw new ArgumentException("No ItemQuality value found for name " + name);
		}

        /// <summary>
        /// Example: persistId 3 returns C, whose ordinal is 2; persistId 0 matches nothing and
        /// throws.
        /// </summary>
        public static ItemQuality byPersistId(int persistId)
        {
        	    if (persistId == A.persistId) {
	            	return A;
	            }
	            if (persistId == B.persistId) {
	            	return B;
	            }
	            if (persistId == C.persistId) {
	            	return C;
	            }
	            if (persistId == D.persistId) {
	            	return D;
	            }
	            if (persistId == E.persistId) {
	            	return E;
	            }
            throw new ArgumentException("No ItemQuality value found for persistId " + persistId);
        }

        private static flash.Vector<ItemQuality> makeEnumValues() {
            // Sized to the five levels; each level's index equals its ordinal.
            flash.Vector<ItemQuality> values = new flash.Vector<ItemQuality>(5);
            values[0] = A;
            values[1] = B;
            values[2] = C;
            values[3] = D;
            values[4] = E;
            return values;
        }

        public static flash.Vector<ItemQuality> values() {
            // Returns the one shared vector, in ordinal order, on every call.
            return sEnumValues;
        }

        /* @inheritDoc */
        public override string toString()
        {
           return name;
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

		public int persistId
        {
            get {
        	    return __persistId;
            }
        }

        public Type serializationType() {
        	return typeof(ItemQuality);
        }

		public VODynamicType duplicate() {
			// Shallow because we want Enums to not get deep copied
			return this;
		}

		public bool isDuplicated() {
			// Kind of a hack, but as we're sharing the instance our answer is always no!
			return false;
		}

		public void writeExternal(IDataOutput output) {
            // Nothing to do
        }

        public void readExternal(IDataInput input) {
            // Nothing to do
        }

    }
}
