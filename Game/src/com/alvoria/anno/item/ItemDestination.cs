/*
 * Defines a fixed set of two destinations, Zone and Island, as shared instances with a name and an
 * ordinal, and looks them up by ordinal or by name. Instances are never copied or serialized with
 * state: duplicate returns the same object and the externalization methods read and write nothing.
 */
using System;
using FluorineFx.AMF3;

namespace com.alvoria.anno.item
{
    public class ItemDestination : flash.Object, IExternalizable, Duplicable, VODynamicType {

		private readonly string _name;

        private readonly int _ordinal;

        /// <summary>
        /// Private, so Zone and Island are the only instances.
        /// </summary>
        private ItemDestination(string name,
        		int ordinal) {
            _name = name;
            _ordinal = ordinal;
        }

		public static readonly ItemDestination Zone = new ItemDestination("Zone", 0);
		public static readonly ItemDestination Island = new ItemDestination("Island", 1);
		/// <summary>
		/// Declared after Zone and Island so that static initialization, which runs in textual
		/// order, has both values set when makeEnumValues fills the vector; moving it above them
		/// would store nulls.
		/// </summary>
		private static readonly flash.Vector<ItemDestination> sEnumValues = makeEnumValues();

        public static ItemDestination byOrdinal(int ordinal)
        {
	            if (ordinal == Zone.ordinal) {
	            	return Zone;
	            }
	            if (ordinal == Island.ordinal) {
	            	return Island;
	            }
            // Any other ordinal, such as 2 or -1, throws ArgumentException.
            throw new ArgumentException("No ItemDestination value found for ordinal " + ordinal);
		}

		public static ItemDestination byName(string name) {
	            // Matching is exact and case-sensitive; a null name throws NullReferenceException
	            // from the Equals call.
	            if (name.Equals(Zone.name)) {
	            	return Zone;
	            }
	            if (name.Equals(Island.name)) {
	            	return Island;
	            }
            throw new ArgumentException("No ItemDestination value found for name " + name);
		}

        private static flash.Vector<ItemDestination> makeEnumValues() {
            flash.Vector<ItemDestination> values = new flash.Vector<ItemDestination>(2);
            values[0] = Zone;
            values[1] = Island;
            return values;
        }

        public static flash.Vector<ItemDestination> values() {
            // The same vector is returned on every call, so writing into it changes what all later
            // callers see.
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

        public Type serializationType() {
        	return typeof(ItemDestination);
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
