/*
 * Defines a fixed set of three user actions as single shared instances, each with a name and an
 * ordinal, and resolves a name or ordinal back to its instance. Unlike the reward item type it has
 * no persistId, so byOrdinal and byName are the only lookups. The instances carry no serialized
 * data of their own, and duplicate returns the instance itself.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.dailyloginreward
{
    public class DailyLoginRewardUserActionType : flash.Object, IExternalizable, Duplicable, VODynamicType
    {
        private readonly string _name;
        private readonly int _ordinal;

        private DailyLoginRewardUserActionType(string _name, int _ordinal)
        {
            this._name = _name;
            this._ordinal = _ordinal;
        }

        public static readonly DailyLoginRewardUserActionType RESET_REWARD_SYSTEM = new DailyLoginRewardUserActionType("RESET_REWARD_SYSTEM", 0);
        public static readonly DailyLoginRewardUserActionType PAY_FOR_MISSED_DAYS = new DailyLoginRewardUserActionType("PAY_FOR_MISSED_DAYS", 1);
        public static readonly DailyLoginRewardUserActionType CONFIRM_DAILY_REWARD = new DailyLoginRewardUserActionType("CONFIRM_DAILY_REWARD", 2);

        /// <summary>
        /// Declared after the three values so that C# static initialization, which runs in text
        /// order, finds them already constructed.
        /// </summary>
        private static readonly flash.Vector<DailyLoginRewardUserActionType> sEnumValues =
            makeEnumValues();

        /// <summary>
        /// An unknown ordinal, such as 3, throws ArgumentException instead of returning null.
        /// </summary>
        public static DailyLoginRewardUserActionType byOrdinal(int ordinal)
        {
            if (ordinal == RESET_REWARD_SYSTEM.ordinal) return RESET_REWARD_SYSTEM;
            if (ordinal == PAY_FOR_MISSED_DAYS.ordinal) return PAY_FOR_MISSED_DAYS;
            if (ordinal == CONFIRM_DAILY_REWARD.ordinal) return CONFIRM_DAILY_REWARD;
            throw new System.ArgumentException("No DailyLoginRewardUserActionType value found for ordinal " + ordinal);
        }

        /// <summary>
        /// Matching is exact and case-sensitive through string.Equals, so "confirm_daily_reward"
        /// throws.
        /// </summary>
        public static DailyLoginRewardUserActionType byName(string name)
        {
            if (name.Equals(RESET_REWARD_SYSTEM.name)) return RESET_REWARD_SYSTEM;
            if (name.Equals(PAY_FOR_MISSED_DAYS.name)) return PAY_FOR_MISSED_DAYS;
            if (name.Equals(CONFIRM_DAILY_REWARD.name)) return CONFIRM_DAILY_REWARD;
            throw new System.ArgumentException("No DailyLoginRewardUserActionType value found for name " + name);
        }

        private static flash.Vector<DailyLoginRewardUserActionType> makeEnumValues()
        {
            flash.Vector<DailyLoginRewardUserActionType> result = new flash.Vector<DailyLoginRewardUserActionType>(3);
            result[0] = RESET_REWARD_SYSTEM;
            result[1] = PAY_FOR_MISSED_DAYS;
            result[2] = CONFIRM_DAILY_REWARD;
            return result;
        }

        public static flash.Vector<DailyLoginRewardUserActionType> values()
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

        public System.Type serializationType()
        {
            return typeof(DailyLoginRewardUserActionType);
        }

        /// <summary>
        /// Returning this keeps each action a single shared instance, and isDuplicated reports
        /// false for every value.
        /// </summary>
        public VODynamicType duplicate()
        {
            return this;
        }

        public bool isDuplicated()
        {
            return false;
        }

        /// <summary>
        /// Writes and reads nothing, so the value cannot be restored from this stream alone. The
        /// ordinal and byOrdinal carry it, as DayReward does for its item type.
        /// </summary>
        public void writeExternal(IDataOutput output)
        {
        }

        public void readExternal(IDataInput input)
        {
        }
    }
}
