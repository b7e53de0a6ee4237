/*
 * Defines two position kinds as fixed shared instances: MYPOSITION with ordinal 0 and START with
 * ordinal 1. BaseGetScoringMessageVO writes the ordinal of its value on the wire and turns it back
 * with byOrdinal. Changing either number therefore changes what an existing message decodes to.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.scoring {
    public class ScoringPositionType : flash.Object, IExternalizable, Duplicable, VODynamicType {
        private readonly string _name;
        private readonly int _ordinal;

        /// <summary>
        /// The private constructor means MYPOSITION and START are the only instances.
        /// </summary>
        private ScoringPositionType(string name, int ordinal) {
            _name = name;
            _ordinal = ordinal;
        }
    
        public static readonly ScoringPositionType MYPOSITION = new ScoringPositionType("MYPOSITION", 0);
        public static readonly ScoringPositionType START = new ScoringPositionType("START", 1);

        /// <summary>
        /// Declared after the constants so that static initialization, which runs top to bottom,
        /// has both assigned before makeEnumValues copies them.
        /// </summary>
        private static readonly flash.Vector<ScoringPositionType> sEnumValues = makeEnumValues();

        /// <summary>
        /// Called by BaseGetScoringMessageVO.readExternal, and any ordinal other than 0 or 1 throws
        /// ArgumentException there.
        /// </summary>
        public static ScoringPositionType byOrdinal(int ordinal) {
            if(ordinal == MYPOSITION.ordinal) {
                return MYPOSITION;
            }
            if(ordinal == START.ordinal) {
                return START;
            }
            throw new System.ArgumentException("No ScoringPositionType value found for ordinal " + ordinal);
        }
        
        /// <summary>
        /// The comparison is case-sensitive, and an unknown name throws ArgumentException. A null
        /// name throws NullReferenceException from name.Equals.
        /// </summary>
        public static ScoringPositionType byName(string name) {
            if(name.Equals(MYPOSITION.name)) {
                return MYPOSITION;
            }
            if(name.Equals(START.name)) {
                return START;
            }
            throw new System.ArgumentException("No ScoringPositionType value found for name " + name);
        }

        /// <summary>
        /// The vector index matches each ordinal, so values()[1] is START.
        /// </summary>
        private static flash.Vector<ScoringPositionType> makeEnumValues() {
            flash.Vector<ScoringPositionType> values = new flash.Vector<ScoringPositionType>(2);
            values[0] = MYPOSITION;
            values[1] = START;
            return values;
        }

        /// <summary>
        /// Hands out the one shared vector, not a copy.
        /// </summary>
        public static flash.Vector<ScoringPositionType> values() {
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
            return typeof(ScoringPositionType);
        }
    
        /// <summary>
        /// Keeps identity across duplication, which BaseGetScoringMessageVO.duplicateValues relies
        /// on when it shares the reference.
        /// </summary>
        public VODynamicType duplicate() {
            return this;
        }
        
        public bool isDuplicated() {
            return false;
        }
    
        /// <summary>
        /// Both methods are empty because a containing message writes only the ordinal, as in
        /// BaseGetScoringMessageVO.writeExternal, and rebuilds the instance with byOrdinal.
        /// </summary>
        public void writeExternal(IDataOutput output) {
        }
        
        public void readExternal(IDataInput input) {
        }
    }
}
