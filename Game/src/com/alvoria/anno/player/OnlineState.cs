/*
 * Models a fixed set of four online states as a class-based enumeration: each value is a single
 * shared instance carrying a name, an ordinal and a persist id, which for these four run 0 to 3 in
 * declaration order. byOrdinal, byName and byPersistId check the constants in order and return the
 * first match, throwing ArgumentException when none matches. values() hands out one vector built
 * at type initialization, and duplicate returns the instance itself.
 */
using System;

using FluorineFx.AMF3;

namespace com.alvoria.anno.player {
    public class OnlineState : flash.Object, FluorineFx.AMF3.IExternalizable, Duplicable, VODynamicType {
	
	    private readonly string _name;
	    private readonly int _ordinal;
        private readonly int __persistId;
        private OnlineState( String name, int ordinal, int persistId ) {
		    _name = name;
		    _ordinal = ordinal;
		    __persistId = persistId;
	    }

        public static readonly OnlineState INVALID_USER = new OnlineState("INVALID_USER", 0, 0);
        public static readonly OnlineState OFFLINE = new OnlineState("OFFLINE", 1, 1);
        public static readonly OnlineState ONLINE = new OnlineState("ONLINE", 2, 2);
        public static readonly OnlineState NEVER_LOGGT_IN = new OnlineState("NEVER_LOGGT_IN", 3, 3);

        /// <summary>
        /// Static field initializers run in textual order, so this line must stay after the four
        /// constants; placed above them, makeEnumValues would fill the vector with nulls.
        /// </summary>
        private static readonly flash.Vector<OnlineState> sEnumValues = makeEnumValues();
	    
	    public static OnlineState byOrdinal( int ordinal ) {
		    if ( ordinal == INVALID_USER.ordinal ) {
                return INVALID_USER;
            }
            if ( ordinal == OFFLINE.ordinal ) {
                return OFFLINE;
            }
            if ( ordinal == ONLINE.ordinal ) {
                return ONLINE;
            }
            if ( ordinal == NEVER_LOGGT_IN.ordinal ) {
                return NEVER_LOGGT_IN;
            }
            throw new System.ArgumentException("No OnlineState value found for ordinal " + ordinal);
        }
        /// <summary>
        /// The match is ordinal and case-sensitive, so "online" finds nothing and throws; a null
        /// name throws NullReferenceException on the first Equals call.
        /// </summary>
        public static OnlineState byName( String name ) {
		    if ( name.Equals(INVALID_USER.name) ) {
                return INVALID_USER;
            }
            if ( name.Equals(OFFLINE.name) ) {
                return OFFLINE;
            }
            if ( name.Equals(ONLINE.name) ) {
                return ONLINE;
            }
            if ( name.Equals(NEVER_LOGGT_IN.name) ) {
                return NEVER_LOGGT_IN;
            }
            throw new System.ArgumentException("No OnlineState value found for name " + name);
        }
        public static OnlineState byPersistId( int persistId ) {
		    if ( persistId == INVALID_USER.persistId ) {
                return INVALID_USER;
            }
            if ( persistId == OFFLINE.persistId ) {
                return OFFLINE;
            }
            if ( persistId == ONLINE.persistId ) {
                return ONLINE;
            }
            if ( persistId == NEVER_LOGGT_IN.persistId ) {
                return NEVER_LOGGT_IN;
            }
            throw new System.ArgumentException("No OnlineState value found for persistId " + persistId);
        }

        private static flash.Vector<OnlineState> makeEnumValues() {
		    flash.Vector<OnlineState> enumValues = new flash.Vector<OnlineState>(4);
		    enumValues[0] = INVALID_USER;
	        enumValues[1] = OFFLINE;
	        enumValues[2] = ONLINE;
	        enumValues[3] = NEVER_LOGGT_IN;
            return enumValues;
	    }
        
        /// <summary>
        /// Returns the shared vector itself, so a caller that changes it changes what every later
        /// call sees.
        /// </summary>
        public static flash.Vector<OnlineState> values() {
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
            return typeof(OnlineState);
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
