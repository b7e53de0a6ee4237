/*
 * Defines two service kinds as fixed shared instances: SERVER with ordinal 0 and GLOBAL with
 * ordinal 1. Lookups by ordinal or name return one of these two objects or throw
 * ArgumentException. values returns both in ordinal order from a vector built once at type
 * initialization.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.scoring {
    public class ScoringServiceType : flash.Object, IExternalizable, Duplicable, VODynamicType {
        private readonly string _name;
        private readonly int _ordinal;

        /// <summary>
        /// Private, so SERVER and GLOBAL are the only instances and can be compared by reference.
        /// </summary>
        private ScoringServiceType(string name, int ordinal) {
            _name = name;
            _ordinal = ordinal;
        }
    
        public static readonly ScoringServiceType SERVER = new ScoringServiceType("SERVER", 0);
        public static readonly ScoringServiceType GLOBAL = new ScoringServiceType("GLOBAL", 1);

        /// <summary>
        /// Must follow the two constants, because static initializers run in textual order and
        /// makeEnumValues reads both.
        /// </summary>
        private static readonly flash.Vector<ScoringServiceType> sEnumValues = makeEnumValues();

        /// <summary>
        /// Only 0 and 1 resolve; for example, byOrdinal(2) throws ArgumentException naming the
        /// ordinal.
        /// </summary>
        public static ScoringServiceType byOrdinal(int ordinal) {
            if(ordinal == SERVER.ordinal) {
                return SERVER;
            }
            if(ordinal == GLOBAL.ordinal) {
                return GLOBAL;
            }
            throw new System.ArgumentException("No ScoringServiceType value found for ordinal " + ordinal);
        }
        
        /// <summary>
        /// Case-sensitive exact match, so "global" fails while "GLOBAL" returns GLOBAL. A null
        /// argument throws NullReferenceException.
        /// </summary>
        public static ScoringServiceType byName(string name) {
            if(name.Equals(SERVER.name)) {
                return SERVER;
            }
            if(name.Equals(GLOBAL.name)) {
                return GLOBAL;
            }
            throw new System.ArgumentException("No ScoringServiceType value found for name " + name);
        }

        /// <summary>
        /// Slot index equals ordinal: slot 0 holds SERVER and slot 1 holds GLOBAL.
        /// </summary>
        private static flash.Vector<ScoringServiceType> makeEnumValues() {
            flash.Vector<ScoringServiceType> values = new flash.Vector<ScoringServiceType>(2);
            values[0] = SERVER;
            values[1] = GLOBAL;
            return values;
        }

        /// <summary>
        /// Returns the same vector built at type initialization on every call.
        /// </summary>
        public static flash.Vector<ScoringServiceType> values() {
            return sEnumValues;
        }
        
        public override string toString() {
            return name;
        }

        public string name {
            get {
                return _name;
            }
        }
        
        public int ordinal {
            get {
                return _ordinal;
            }
        }
        
        public System.Type serializationType() {
            return typeof(ScoringServiceType);
        }
    
        /// <summary>
        /// Returns this, because the values are shared single instances rather than copyable data.
        /// </summary>
        public VODynamicType duplicate() {
            return this;
        }
        
        public bool isDuplicated() {
            return false;
        }
    
        /// <summary>
        /// Neither method touches the stream, because the object has no state to transfer beyond
        /// its fixed name and ordinal.
        /// </summary>
        public void writeExternal(IDataOutput output) {
        }
        
        public void readExternal(IDataInput input) {
        }
    }
}
