/*
 * Defines a fixed set of three reward states as single shared instances, each with a name, an
 * ordinal and a persistId, and maps any of those keys back to its instance. DayReward writes only
 * a value's ordinal and restores it through byOrdinal, so the instances themselves write and read
 * nothing. Because the static fields hold the only instances, duplicate returns the same object.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.dailyloginreward
{
    public class DailyLoginRewardItemType : flash.Object, IExternalizable, Duplicable, VODynamicType
    {
        private readonly string _name;
        private readonly int _ordinal;
        private readonly int __persistId;

        /// <summary>
        /// The private constructor keeps the set fixed to the static fields below, because no other
        /// code can create a value.
        /// </summary>
        private DailyLoginRewardItemType(string _name, int _ordinal, int __persistId)
        {
            this._name = _name;
            this._ordinal = _ordinal;
            this.__persistId = __persistId;
        }

        public static readonly DailyLoginRewardItemType FUTURE_REWARD = new DailyLoginRewardItemType("FUTURE_REWARD", 0, 1);
        public static readonly DailyLoginRewardItemType AVAILABLE_REWARD = new DailyLoginRewardItemType("AVAILABLE_REWARD", 1, 2);
        public static readonly DailyLoginRewardItemType GRANTED_REWARD = new DailyLoginRewardItemType("GRANTED_REWARD", 2, 3);

        /// <summary>
        /// This must stay after the three value fields. C# runs static initializers in text order,
        /// so moving it above them would fill the vector with nulls.
        /// </summary>
        private static readonly flash.Vector<DailyLoginRewardItemType> sEnumValues =
            makeEnumValues();

        /// <summary>
        /// Checks each value in turn. For example, 1 returns AVAILABLE_REWARD, while 3 matches
        /// nothing and throws ArgumentException instead of returning null.
        /// </summary>
        public static DailyLoginRewardItemType byOrdinal(int ordinal)
        {
            if (ordinal == FUTURE_REWARD.ordinal) return FUTURE_REWARD;
            if (ordinal == AVAILABLE_REWARD.ordinal) return AVAILABLE_REWARD;
            if (ordinal == GRANTED_REWARD.ordinal) return GRANTED_REWARD;
            throw new System.ArgumentException("No DailyLoginRewardItemType value found for ordinal " + ordinal);
        }

        public static DailyLoginRewardItemType byName(string name)
        {
            if (name.Equals(FUTURE_REWARD.name)) return FUTURE_REWARD;
            if (name.Equals(AVAILABLE_REWARD.name)) return AVAILABLE_REWARD;
            if (name.Equals(GRANTED_REWARD.name)) return GRANTED_REWARD;
            throw new System.ArgumentException("No DailyLoginRewardItemType value found for name " + name);
        }

        /// <summary>
        /// The persistId is a separate key from the ordinal. Here each value's persistId is its
        /// ordinal plus one, so persistId 1 gives FUTURE_REWARD where ordinal 1 gives
        /// AVAILABLE_REWARD.
        /// </summary>
        public static DailyLoginRewardItemType byPersistId(int persistId)
        {
            if (persistId == FUTURE_REWARD.persistId) return FUTURE_REWARD;
            if (persistId == AVAILABLE_REWARD.persistId) return AVAILABLE_REWARD;
            if (persistId == GRANTED_REWARD.persistId) return GRANTED_REWARD;
            throw new System.ArgumentException("No DailyLoginRewardItemType value found for persistId " + persistId);
        }

        private static flash.Vector<DailyLoginRewardItemType> makeEnumValues()
        {
            flash.Vector<DailyLoginRewardItemType> result = new flash.Vector<DailyLoginRewardItemType>(3);
            result[0] = FUTURE_REWARD;
            result[1] = AVAILABLE_REWARD;
            result[2] = GRANTED_REWARD;
            return result;
        }

        /// <summary>
        /// Returns the same vector on every call, ordered by ordinal.
        /// </summary>
        public static flash.Vector<DailyLoginRewardItemType> values()
        {
            return sEnumValues;
        }

        public override string toString()
        {
            return name;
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

        public System.Type serializationType()
        {
            return typeof(DailyLoginRewardItemType);
        }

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
