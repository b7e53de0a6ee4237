/*
 * Models a fixed set of three player kinds as a class-based enumeration: each value is a single
 * shared instance with a name, an ordinal and a persist id, here 0 to 2 in declaration order. The
 * three lookup methods compare against each constant in turn and throw ArgumentException when
 * nothing matches, values() returns one vector built once, and duplicate hands back the same
 * instance.
 */
using System;

using FluorineFx.AMF3;

namespace com.alvoria.anno.player {
    public class PlayerType : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
	
	    private readonly string _name;
	    private readonly int _ordinal;
        private readonly int __persistId;
        private PlayerType( String name, int ordinal, int persistId ) {
		    _name = name;
		    _ordinal = ordinal;
		    __persistId = persistId;
	    }

        public static readonly PlayerType NONE = new PlayerType("NONE", 0, 0);
        public static readonly PlayerType HUMAN = new PlayerType("HUMAN", 1, 1);
        public static readonly PlayerType AI_TRADER = new PlayerType("AI_TRADER", 2, 2);

        /// <summary>
        /// Must follow the three constants, because static initializers run top to bottom and the
        /// vector would otherwise capture null entries.
        /// </summary>
        private static readonly flash.Vector<PlayerType> sEnumValues = makeEnumValues();
	    
	    public static PlayerType byOrdinal( int ordinal ) {
		    if ( ordinal == NONE.ordinal ) {
                return NONE;
            }
            if ( ordinal == HUMAN.ordinal ) {
                return HUMAN;
            }
            if ( ordinal == AI_TRADER.ordinal ) {
                return AI_TRADER;
            }
            throw new System.ArgumentException("No PlayerType value found for ordinal " + ordinal);
        }
        public static PlayerType byName( String name ) {
		    if ( name.Equals(NONE.name) ) {
                return NONE;
            }
            if ( name.Equals(HUMAN.name) ) {
                return HUMAN;
            }
            if ( name.Equals(AI_TRADER.name) ) {
                return AI_TRADER;
            }
            throw new System.ArgumentException("No PlayerType value found for name " + name);
        }
        /// <summary>
        /// Persist ids coincide with ordinals for every value here, yet lookups by each key stay
        /// separate so either can change on its own.
        /// </summary>
        public static PlayerType byPersistId( int persistId ) {
		    if ( persistId == NONE.persistId ) {
                return NONE;
            }
            if ( persistId == HUMAN.persistId ) {
                return HUMAN;
            }
            if ( persistId == AI_TRADER.persistId ) {
                return AI_TRADER;
            }
            throw new System.ArgumentException("No PlayerType value found for persistId " + persistId);
        }

        private static flash.Vector<PlayerType> makeEnumValues() {
		    flash.Vector<PlayerType> enumValues = new flash.Vector<PlayerType>(3);
		    enumValues[0] = NONE;
	        enumValues[1] = HUMAN;
	        enumValues[2] = AI_TRADER;
            return enumValues;
	    }
        
        /// <summary>
        /// The same vector instance is returned on every call, so edits by one caller are visible
        /// to all.
        /// </summary>
        public static flash.Vector<PlayerType> values() {
            return sEnumValues;
        }
        
        public override String toString() {
            return name;
        }
        
        public String name {
            get {
                return _name;
            }
        }

        public int ordinal {
            get {
                return _ordinal;
            }
        }

        public int persistId {
            get {
                return __persistId;
            }
        }

        public System.Type serializationType() {
            return typeof(PlayerType);
        }

        public VODynamicType duplicate() {
            // enum instances are constant, so we can return the instance itself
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
