/*
 * Defines a fixed set of zone status values as singleton instances, each carrying a name, an
 * ordinal, a persist id and a lock type. The constructor is private, so the thirteen static fields
 * below are the only instances and callers can compare them by reference. Four static lookups map
 * a name or number back to an instance by testing the constants in declaration order, returning
 * the first match and throwing ArgumentException when none matches. values() hands out one vector
 * built during type initialization, and the duplication members treat each instance as immutable.
 */
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;
using flash;
using System;

namespace com.alvoria.anno.serverstate
{


	/// <summary>
	/// All four fields are readonly and set only by the private constructor, so an instance never
	/// changes after the constants are built.
	/// </summary>
	public class ZoneStatusType : global::flash.Object, IExternalizable, Duplicable, VODynamicType
	{
		 /// <summary>
		 /// Holds the text that byName matches and toString returns; for all thirteen constants it
		 /// is spelled exactly like the static field that holds the instance.
		 /// </summary>
		 private readonly string _name;
		 /// <summary>
		 /// Runs from 0 to 12 with no gaps, matching each constant's index in the vector that
		 /// values() returns.
		 /// </summary>
		 private readonly int _ordinal;
		 private readonly int __persistId;
		 private readonly int __lockType;
		/// <summary>
		/// Being private, no code outside this class can create a status; a new status must be
		/// added as a constant here and also added to each lookup method and to makeEnumValues.
		/// </summary>
		private ZoneStatusType(string name, int ordinal, int persistId, int lockType) : base()
		{
			this._name = name;
			this._ordinal = ordinal;
			this.__persistId = persistId;
			this.__lockType = lockType;
		}

                /// <summary>
                /// The third argument (persistId) equals the ordinal for all thirteen constants,
                /// and the fourth (lockType) is 1 only for CRITICAL_CRASH and BANNED and 0 for the
                /// other eleven.
                /// </summary>
                public static readonly ZoneStatusType NONE = new ZoneStatusType("NONE", 0, 0, 0);
                public static readonly ZoneStatusType CRITICAL_CRASH = new ZoneStatusType("CRITICAL_CRASH", 1, 1, 1);
                public static readonly ZoneStatusType CRASH = new ZoneStatusType("CRASH", 2, 2, 0);
                public static readonly ZoneStatusType BANNED = new ZoneStatusType("BANNED", 3, 3, 1);
                public static readonly ZoneStatusType ZONE_RESET = new ZoneStatusType("ZONE_RESET", 4, 4, 0);
                public static readonly ZoneStatusType CHEAT = new ZoneStatusType("CHEAT", 5, 5, 0);
                public static readonly ZoneStatusType KICKED = new ZoneStatusType("KICKED", 6, 6, 0);
                public static readonly ZoneStatusType WAS_BANNED = new ZoneStatusType("WAS_BANNED", 7, 7, 0);
                public static readonly ZoneStatusType WAS_CRASHED = new ZoneStatusType("WAS_CRASHED", 8, 8, 0);
                public static readonly ZoneStatusType WAS_CRITICAL_CRASHED = new ZoneStatusType("WAS_CRITICAL_CRASHED", 9, 9, 0);
                public static readonly ZoneStatusType WAS_CHEAT = new ZoneStatusType("WAS_CHEAT", 10, 10, 0);
                public static readonly ZoneStatusType WAS_ZONE_RESET = new ZoneStatusType("WAS_ZONE_RESET", 11, 11, 0);
                public static readonly ZoneStatusType LOG = new ZoneStatusType("LOG", 12, 12, 0);

        /// <summary>
        /// Must stay declared after the constants: static initializers run in textual order, so
        /// moving this line above them would let makeEnumValues fill the vector with nulls.
        /// </summary>
        private static readonly Vector<ZoneStatusType> sEnumValues = makeEnumValues();
        

        public static ZoneStatusType byOrdinal(int ordinal)
        {
            // Ordinals are unique, so at most one test can match; byOrdinal(5) returns CHEAT,
            // while byOrdinal(13) or byOrdinal(-1) falls through every test to the exception.
            if (ordinal == ZoneStatusType.NONE.ordinal)
            {
                return ZoneStatusType.NONE;
            }
            if (ordinal == ZoneStatusType.CRITICAL_CRASH.ordinal)
            {
                return ZoneStatusType.CRITICAL_CRASH;
            }
            if (ordinal == ZoneStatusType.CRASH.ordinal)
            {
                return ZoneStatusType.CRASH;
            }
            if (ordinal == ZoneStatusType.BANNED.ordinal)
            {
                return ZoneStatusType.BANNED;
            }
            if (ordinal == ZoneStatusType.ZONE_RESET.ordinal)
            {
                return ZoneStatusType.ZONE_RESET;
            }
            if (ordinal == ZoneStatusType.CHEAT.ordinal)
            {
                return ZoneStatusType.CHEAT;
            }
            if (ordinal == ZoneStatusType.KICKED.ordinal)
            {
                return ZoneStatusType.KICKED;
            }
            if (ordinal == ZoneStatusType.WAS_BANNED.ordinal)
            {
                return ZoneStatusType.WAS_BANNED;
            }
            if (ordinal == ZoneStatusType.WAS_CRASHED.ordinal)
            {
                return ZoneStatusType.WAS_CRASHED;
            }
            if (ordinal == ZoneStatusType.WAS_CRITICAL_CRASHED.ordinal)
            {
                return ZoneStatusType.WAS_CRITICAL_CRASHED;
            }
            if (ordinal == ZoneStatusType.WAS_CHEAT.ordinal)
            {
                return ZoneStatusType.WAS_CHEAT;
            }
            if (ordinal == ZoneStatusType.WAS_ZONE_RESET.ordinal)
            {
                return ZoneStatusType.WAS_ZONE_RESET;
            }
            if (ordinal == ZoneStatusType.LOG.ordinal)
            {
                return ZoneStatusType.LOG;
            }
            throw new System.ArgumentException("No ZoneStatusType value found for ordinal " + ordinal);
        }
        

        public static ZoneStatusType byName(string name)
        {
            // string.Equals is exact and case sensitive: "CHEAT" finds CHEAT while "cheat" throws;
            // a null name throws NullReferenceException at this first comparison instead of
            // reaching the ArgumentException.
            if (name.Equals(ZoneStatusType.NONE.name))
            {
                return ZoneStatusType.NONE;
            }
            if (name.Equals(ZoneStatusType.CRITICAL_CRASH.name))
            {
                return ZoneStatusType.CRITICAL_CRASH;
            }
            if (name.Equals(ZoneStatusType.CRASH.name))
            {
                return ZoneStatusType.CRASH;
            }
            if (name.Equals(ZoneStatusType.BANNED.name))
            {
                return ZoneStatusType.BANNED;
            }
            if (name.Equals(ZoneStatusType.ZONE_RESET.name))
            {
                return ZoneStatusType.ZONE_RESET;
            }
            if (name.Equals(ZoneStatusType.CHEAT.name))
            {
                return ZoneStatusType.CHEAT;
            }
            if (name.Equals(ZoneStatusType.KICKED.name))
            {
                return ZoneStatusType.KICKED;
            }
            if (name.Equals(ZoneStatusType.WAS_BANNED.name))
            {
                return ZoneStatusType.WAS_BANNED;
            }
            if (name.Equals(ZoneStatusType.WAS_CRASHED.name))
            {
                return ZoneStatusType.WAS_CRASHED;
            }
            if (name.Equals(ZoneStatusType.WAS_CRITICAL_CRASHED.name))
            {
                return ZoneStatusType.WAS_CRITICAL_CRASHED;
            }
            if (name.Equals(ZoneStatusType.WAS_CHEAT.name))
            {
                return ZoneStatusType.WAS_CHEAT;
            }
            if (name.Equals(ZoneStatusType.WAS_ZONE_RESET.name))
            {
                return ZoneStatusType.WAS_ZONE_RESET;
            }
            if (name.Equals(ZoneStatusType.LOG.name))
            {
                return ZoneStatusType.LOG;
            }
            throw new System.ArgumentException("No ZoneStatusType value found for name " + name);
        }
        

        public static ZoneStatusType byPersistId(int persistId)
        {
            // Because every persistId equals its ordinal, byPersistId(n) returns the same instance
            // as byOrdinal(n) for each n from 0 to 12.
            if (persistId == ZoneStatusType.NONE.persistId)
            {
                return ZoneStatusType.NONE;
            }
            if (persistId == ZoneStatusType.CRITICAL_CRASH.persistId)
            {
                return ZoneStatusType.CRITICAL_CRASH;
            }
            if (persistId == ZoneStatusType.CRASH.persistId)
            {
                return ZoneStatusType.CRASH;
            }
            if (persistId == ZoneStatusType.BANNED.persistId)
            {
                return ZoneStatusType.BANNED;
            }
            if (persistId == ZoneStatusType.ZONE_RESET.persistId)
            {
                return ZoneStatusType.ZONE_RESET;
            }
            if (persistId == ZoneStatusType.CHEAT.persistId)
            {
                return ZoneStatusType.CHEAT;
            }
            if (persistId == ZoneStatusType.KICKED.persistId)
            {
                return ZoneStatusType.KICKED;
            }
            if (persistId == ZoneStatusType.WAS_BANNED.persistId)
            {
                return ZoneStatusType.WAS_BANNED;
            }
            if (persistId == ZoneStatusType.WAS_CRASHED.persistId)
            {
                return ZoneStatusType.WAS_CRASHED;
            }
            if (persistId == ZoneStatusType.WAS_CRITICAL_CRASHED.persistId)
            {
                return ZoneStatusType.WAS_CRITICAL_CRASHED;
            }
            if (persistId == ZoneStatusType.WAS_CHEAT.persistId)
            {
                return ZoneStatusType.WAS_CHEAT;
            }
            if (persistId == ZoneStatusType.WAS_ZONE_RESET.persistId)
            {
                return ZoneStatusType.WAS_ZONE_RESET;
            }
            if (persistId == ZoneStatusType.LOG.persistId)
            {
                return ZoneStatusType.LOG;
            }
            throw new System.ArgumentException("No ZoneStatusType value found for persistId " + persistId);
        }
        

        public static ZoneStatusType byLockType(int lockType)
        {
            // Only the values 0 and 1 occur and the first matching constant wins, so byLockType(0)
            // returns NONE and byLockType(1) returns CRITICAL_CRASH; BANNED and the zero-lock
            // statuses after NONE are never returned, and any other number throws.
            if (lockType == ZoneStatusType.NONE.lockType)
            {
                return ZoneStatusType.NONE;
            }
            if (lockType == ZoneStatusType.CRITICAL_CRASH.lockType)
            {
                return ZoneStatusType.CRITICAL_CRASH;
            }
            if (lockType == ZoneStatusType.CRASH.lockType)
            {
                return ZoneStatusType.CRASH;
            }
            if (lockType == ZoneStatusType.BANNED.lockType)
            {
                return ZoneStatusType.BANNED;
            }
            if (lockType == ZoneStatusType.ZONE_RESET.lockType)
            {
                return ZoneStatusType.ZONE_RESET;
            }
            if (lockType == ZoneStatusType.CHEAT.lockType)
            {
                return ZoneStatusType.CHEAT;
            }
            if (lockType == ZoneStatusType.KICKED.lockType)
            {
                return ZoneStatusType.KICKED;
            }
            if (lockType == ZoneStatusType.WAS_BANNED.lockType)
            {
                return ZoneStatusType.WAS_BANNED;
            }
            if (lockType == ZoneStatusType.WAS_CRASHED.lockType)
            {
                return ZoneStatusType.WAS_CRASHED;
            }
            if (lockType == ZoneStatusType.WAS_CRITICAL_CRASHED.lockType)
            {
                return ZoneStatusType.WAS_CRITICAL_CRASHED;
            }
            if (lockType == ZoneStatusType.WAS_CHEAT.lockType)
            {
                return ZoneStatusType.WAS_CHEAT;
            }
            if (lockType == ZoneStatusType.WAS_ZONE_RESET.lockType)
            {
                return ZoneStatusType.WAS_ZONE_RESET;
            }
            if (lockType == ZoneStatusType.LOG.lockType)
            {
                return ZoneStatusType.LOG;
            }
            throw new System.ArgumentException("No ZoneStatusType value found for lockType " + lockType);
        }
        

        private static Vector<ZoneStatusType> makeEnumValues()
        {
            // Each constant is placed at the index equal to its ordinal, so values()[n] and
            // byOrdinal(n) agree for 0 to 12; keep the two in step when adding a status.
            Vector<ZoneStatusType> result = new Vector<ZoneStatusType>(13);
            result[0] = ZoneStatusType.NONE;
            result[1] = ZoneStatusType.CRITICAL_CRASH;
            result[2] = ZoneStatusType.CRASH;
            result[3] = ZoneStatusType.BANNED;
            result[4] = ZoneStatusType.ZONE_RESET;
            result[5] = ZoneStatusType.CHEAT;
            result[6] = ZoneStatusType.KICKED;
            result[7] = ZoneStatusType.WAS_BANNED;
            result[8] = ZoneStatusType.WAS_CRASHED;
            result[9] = ZoneStatusType.WAS_CRITICAL_CRASHED;
            result[10] = ZoneStatusType.WAS_CHEAT;
            result[11] = ZoneStatusType.WAS_ZONE_RESET;
            result[12] = ZoneStatusType.LOG;
            return result;
        }

        public static Vector<ZoneStatusType> values()
        {
            // Returns the same vector on every call, not a copy, so writing into it changes what
            // every later caller sees.
            return sEnumValues;
        }
        
        public override System.String toString()
        {
            // Returns the bare name, such as "WAS_BANNED", which is the same key byName accepts,
            // so toString and byName round-trip.
            return this.name;
        }

		
	  public string name 
	  {
	    get
	    {
	      return _name;
	    }

	  }

	
	  public int ordinal 
	  {
	    get
	    {
	      return _ordinal;
	    }

	  }



	
	  public int persistId 
	  {
	    get
	    {
	      return __persistId;
	    }

	  }
	  public int lockType 
	  {
	    get
	    {
	      return __lockType;
	    }

	  }
    

    public Type serializationType()
    {
        return typeof(ZoneStatusType);
    }
    
  

  public VODynamicType duplicate()
  {
    // Returns this instance rather than a copy, so a duplicated value still refers to the same
    // shared constant.
    return (this);
  }

  public bool isDuplicated()
  {
    // Always false, matching duplicate, which never creates a new instance.
    return false;
  }

	public void writeExternal(FluorineFx.AMF3.IDataOutput output)
	{
	  
	}

	public void readExternal(FluorineFx.AMF3.IDataInput input)
	{
	  
	}
  }

}
