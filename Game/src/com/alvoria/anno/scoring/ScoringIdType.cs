/*
 * Defines two identifier kinds as fixed shared instances in enum style: GUILDID with ordinal 0 and
 * PLAYERID with ordinal 1. byOrdinal and byName turn an ordinal or a name back into that single
 * instance, and values lists both in ordinal order. Because no other instance can be built,
 * reference comparison tells them apart.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.scoring {
    public class ScoringIdType : flash.Object, IExternalizable, Duplicable, VODynamicType {
        private readonly string _name;
        private readonly int _ordinal;

        /// <summary>
        /// Private, so the two static fields below are the only instances.
        /// </summary>
        private ScoringIdType(string name, int ordinal) {
            _name = name;
            _ordinal = ordinal;
        }
    
        public static readonly ScoringIdType GUILDID = new ScoringIdType("GUILDID", 0);
        public static readonly ScoringIdType PLAYERID = new ScoringIdType("PLAYERID", 1);

        /// <summary>
        /// Must stay below the two constants because static fields initialize in textual order.
        /// Here makeEnumValues sees both already assigned, but moved above them it would fill the
        /// vector with nulls.
        /// </summary>
        private static readonly flash.Vector<ScoringIdType> sEnumValues = makeEnumValues();

        /// <summary>
        /// Checks each constant in turn, and any ordinal other than 0 or 1 throws
        /// ArgumentException.
        /// </summary>
        public static ScoringIdType byOrdinal(int ordinal) {
            if(ordinal == GUILDID.ordinal) {
                return GUILDID;
            }
            if(ordinal == PLAYERID.ordinal) {
                return PLAYERID;
            }
            throw new System.ArgumentException("No ScoringIdType value found for ordinal " + ordinal);
        }
        
        /// <summary>
        /// Matching is exact and case-sensitive, so "guildid" throws ArgumentException. A null name
        /// throws NullReferenceException from the Equals call.
        /// </summary>
        public static ScoringIdType byName(string name) {
            if(name.Equals(GUILDID.name)) {
                return GUILDID;
            }
            if(name.Equals(PLAYERID.name)) {
                return PLAYERID;
            }
            throw new System.ArgumentException("No ScoringIdType value found for name " + name);
        }

        private static flash.Vector<ScoringIdType> makeEnumValues() {
            flash.Vector<ScoringIdType> values = new flash.Vector<ScoringIdType>(2);
            values[0] = GUILDID;
            values[1] = PLAYERID;
            return values;
        }

        /// <summary>
        /// Returns the same vector on every call rather than a copy.
        /// </summary>
        public static flash.Vector<ScoringIdType> values() {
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
            return typeof(ScoringIdType);
        }
    
        /// <summary>
        /// Returns this rather than a copy, so each value stays a single instance after
        /// duplication.
        /// </summary>
        public VODynamicType duplicate() {
            return this;
        }
        
        public bool isDuplicated() {
            return false;
        }
    
        /// <summary>
        /// Neither writeExternal nor readExternal handles any data, because the instance holds no
        /// state beyond its fixed name and ordinal.
        /// </summary>
        public void writeExternal(IDataOutput output) {
        }
        
        public void readExternal(IDataInput input) {
        }
    }
}
