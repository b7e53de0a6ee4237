/*
 * Fixed set of four transporter states built as an enum-style class. Each instance has a name, an
 * ordinal from 0 to 3 and a separate persist id of 10, 20, 30 or 35. The lookups by ordinal, name
 * or persist id check each constant in turn and throw ArgumentException when none matches. The
 * constructor is private and only called for the four static fields, so those four instances are
 * the only ones; duplicate returns the same instance, and writeExternal and readExternal have
 * empty bodies.
 */
namespace com.alvoria.anno.logistic {
    using FluorineFx.AMF3;
    using flash;
    
    
    public class TransporterState : flash.Object, IExternalizable, Duplicable, VODynamicType {
        
        private readonly string _name;
        
        private readonly int _ordinal;
        
        /// <summary>
        /// Kept apart from the ordinal: MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD has ordinal 3 but
        /// persist id 35, and byPersistId looks it up only by 35.
        /// </summary>
        private readonly int __persistId;
        
        private TransporterState(string name, int ordinal, int persistId) {
            this._name = name;
            this._ordinal = ordinal;
            this.__persistId = persistId;
        }
        
        public static readonly TransporterState IDLE = new TransporterState("IDLE", 0, 10);
        
        public static readonly TransporterState MOVING_FROM_SOURCE_TO_DEST = new TransporterState("MOVING_FROM_SOURCE_TO_DEST", 1, 20);
        
        public static readonly TransporterState MOVING_FROM_DEST_TO_SOURCE = new TransporterState("MOVING_FROM_DEST_TO_SOURCE", 2, 30);
        
        public static readonly TransporterState MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD = new TransporterState("MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD", 3, 35);
        
        /// <summary>
        /// Static initializers run in the order they appear, so this field must stay below the four
        /// constants; placed above them, makeEnumValues would read nulls.
        /// </summary>
        private static readonly flash.Vector<TransporterState> sEnumValues = makeEnumValues();
        
        /// <summary>
        /// Example: 2 returns MOVING_FROM_DEST_TO_SOURCE, while 4 or -1 matches no constant and
        /// throws.
        /// </summary>
        public static TransporterState byOrdinal(int ordinal) {
            if ((ordinal == IDLE.ordinal)) {
                return IDLE;
            }
            if ((ordinal == MOVING_FROM_SOURCE_TO_DEST.ordinal)) {
                return MOVING_FROM_SOURCE_TO_DEST;
            }
            if ((ordinal == MOVING_FROM_DEST_TO_SOURCE.ordinal)) {
                return MOVING_FROM_DEST_TO_SOURCE;
            }
            if ((ordinal == MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD.ordinal)) {
                return MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD;
            }
            throw new System.ArgumentException(("No TransporterState value found for ordinal " + ordinal));
        }
        
        /// <summary>
        /// Gets the transporter state for a given name.
        /// 
        /// @param name  the name
        /// 
        /// @return  a TransporterState
        /// </summary>
        public static TransporterState byName(string name) {
            // Exact, case-sensitive match; a null name throws NullReferenceException from
            // name.Equals, not ArgumentException.
            if (name.Equals(IDLE.name)) {
                return IDLE;
            }
            if (name.Equals(MOVING_FROM_SOURCE_TO_DEST.name)) {
                return MOVING_FROM_SOURCE_TO_DEST;
            }
            if (name.Equals(MOVING_FROM_DEST_TO_SOURCE.name)) {
                return MOVING_FROM_DEST_TO_SOURCE;
            }
            if (name.Equals(MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD.name)) {
                return MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD;
            }
            throw new System.ArgumentException(("No TransporterState value found for name " + name));
        }
        
        /// <summary>
        /// Example: 20 returns MOVING_FROM_SOURCE_TO_DEST, while 25 falls between the ids and
        /// throws.
        /// </summary>
        public static TransporterState byPersistId(int persistId) {
            if ((persistId == IDLE.persistId)) {
                return IDLE;
            }
            if ((persistId == MOVING_FROM_SOURCE_TO_DEST.persistId)) {
                return MOVING_FROM_SOURCE_TO_DEST;
            }
            if ((persistId == MOVING_FROM_DEST_TO_SOURCE.persistId)) {
                return MOVING_FROM_DEST_TO_SOURCE;
            }
            if ((persistId == MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD.persistId)) {
                return MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD;
            }
            throw new System.ArgumentException(("No TransporterState value found for persistId " + persistId));
        }
        
        /// <summary>
        /// Each constant is placed at the index equal to its ordinal.
        /// </summary>
        private static flash.Vector<TransporterState> makeEnumValues() {
            flash.Vector<TransporterState> enumValues = new flash.Vector<TransporterState>(4);
            enumValues[0] = IDLE;
            enumValues[1] = MOVING_FROM_SOURCE_TO_DEST;
            enumValues[2] = MOVING_FROM_DEST_TO_SOURCE;
            enumValues[3] = MOVING_FROM_DEST_TO_SOURCE_WITH_GOOD;
            return enumValues;
        }
        
        /// <summary>
        /// Returns the one cached vector, not a copy, so anything a caller writes into it is seen
        /// by every later caller.
        /// </summary>
        public static flash.Vector<TransporterState> values() {
            return sEnumValues;
        }
        
        /// <summary>
        /// Prints only the name, for example "IDLE".
        /// </summary>
        public override string toString() {
            return this.name;
        }
        
        public string name {
            get {
                return this._name;
            }
        }
        
        public int ordinal {
            get {
                return this._ordinal;
            }
        }
        
        public int persistId {
            get {
                return this.__persistId;
            }
        }
        
        public System.Type serializationType() {
            return typeof(TransporterState);
        }
        
        /// <summary>
        /// States are shared single instances, so the copy is the same object and isDuplicated
        /// always reports false.
        /// </summary>
        public VODynamicType duplicate() {
            return this;
        }
        
        public bool isDuplicated() {
            return false;
        }
        
        public void writeExternal(IDataOutput output) {
        }
        
        public void readExternal(IDataInput input) {
        }
    }
}
