/*
 * Models four quest outcomes, OPEN, WON, LOST and RETRY, as singleton instances with a name, an
 * ordinal and a persistId. Each key has a lookup that throws ArgumentException when no constant
 * matches. The constants and the values vector come from static field initializers, and
 * duplication hands back the same instance.
 */
using FluorineFx.AMF3;
using flash;
using System;

namespace com.alvoria.anno.quest
{
    public class Solution : flash.Object, IExternalizable, Duplicable, VODynamicType
    {
        private readonly string _name;
        private readonly int _ordinal;
        private readonly int __persistId;

        /// <summary>
        /// Ordinals run from 0 to 3 while persistIds run from 1 to 4, so the keys are off by one:
        /// ordinal 1 and persistId 2 both mean WON.
        /// </summary>
        public static readonly Solution OPEN = new Solution("OPEN", 0, 1);
        public static readonly Solution WON = new Solution("WON", 1, 2);
        public static readonly Solution LOST = new Solution("LOST", 2, 3);
        public static readonly Solution RETRY = new Solution("RETRY", 3, 4);

        /// <summary>
        /// Stays after the constants because static initializers run in textual order; placed
        /// earlier, makeEnumValues would read null fields.
        /// </summary>
        private static readonly Vector<Solution> sEnumValues = makeEnumValues();

        private Solution(string name, int ordinal, int persistId)
        {
            _name = name;
            _ordinal = ordinal;
            __persistId = persistId;
        }

        /// <summary>
        /// Tests each ordinal in declaration order: byOrdinal(0) gives OPEN, and 4 or any negative
        /// value throws.
        /// </summary>
        public static Solution byOrdinal(int ordinal)
        {
            if (ordinal == OPEN.ordinal)
            {
                return OPEN;
            }
            if (ordinal == WON.ordinal)
            {
                return WON;
            }
            if (ordinal == LOST.ordinal)
            {
                return LOST;
            }
            if (ordinal == RETRY.ordinal)
            {
                return RETRY;
            }

            throw new System.ArgumentException("No Solution value found for ordinal " + ordinal);
        }

        /// <summary>
        /// Uses case-sensitive string.Equals, so "won" is not found; a null name throws
        /// NullReferenceException on the first comparison.
        /// </summary>
        public static Solution byName(string name)
        {
            if (name.Equals(OPEN.name))
            {
                return OPEN;
            }
            if (name.Equals(WON.name))
            {
                return WON;
            }
            if (name.Equals(LOST.name))
            {
                return LOST;
            }
            if (name.Equals(RETRY.name))
            {
                return RETRY;
            }

            throw new System.ArgumentException("No Solution value found for name " + name);
        }

        /// <summary>
        /// Zero is not a valid key here: byPersistId(0) throws, while byPersistId(4) returns RETRY.
        /// </summary>
        public static Solution byPersistId(int persistId)
        {
            if (persistId == OPEN.persistId)
            {
                return OPEN;
            }
            if (persistId == WON.persistId)
            {
                return WON;
            }
            if (persistId == LOST.persistId)
            {
                return LOST;
            }
            if (persistId == RETRY.persistId)
            {
                return RETRY;
            }

            throw new System.ArgumentException("No Solution value found for persistId " + persistId);
        }

        /// <summary>
        /// Index equals ordinal, so values()[2] is LOST.
        /// </summary>
        private static Vector<Solution> makeEnumValues()
        {
            Vector<Solution> result = new Vector<Solution>(4);
            result[0] = OPEN;
            result[1] = WON;
            result[2] = LOST;
            result[3] = RETRY;
            return result;
        }

        public static Vector<Solution> values()
        {
            return sEnumValues;
        }

        public override string toString()
        {
            return _name;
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

        public Type serializationType()
        {
            return typeof(Solution);
        }

        /// <summary>
        /// The constants are shared singletons, so duplicate returns this and isDuplicated stays
        /// false.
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
