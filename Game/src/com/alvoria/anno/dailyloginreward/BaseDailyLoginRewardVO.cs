using com.alvoria.anno.component;
using com.alvoria.anno.enums;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.dailyloginreward
{
    /**
    * This is an abstract base class. Do not instantiate objects with this type.
    * 
    * Use the concrete class <code>DailyLoginRewardVO</code> instead.
    */
    public abstract class BaseDailyLoginRewardVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;

        protected BaseDailyLoginRewardVO()
        {
        }

        private int _buyoutCost;
        /**
        * Accessor for the attribute
        * <code>buyoutCost</code> wrapped by this object.
        */
        public int buyoutCost
        {
            get
            {
                return _buyoutCost;
            }
            set
            {
                setBuyoutCost(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>buyoutCost</code> wrapped by this object.
        * 
        * @param _buyoutCost the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public DailyLoginRewardVO setBuyoutCost(int _buyoutCost)
        {
            if (this._buyoutCost != _buyoutCost)
            {
                this._buyoutCost = _buyoutCost;
                // Marks the component modified only when the value really changes, so assigning
                // the same cost leaves it clean.
                setDirtyFlagFor_MODIFIED();
            }
            return (DailyLoginRewardVO)this;
        }

        private int _currentDayNumber;
        /**
        * Accessor for the attribute
        * <code>currentDayNumber</code> wrapped by this object.
        */
        public int currentDayNumber
        {
            get
            {
                return _currentDayNumber;
            }
            set
            {
                setCurrentDayNumber(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>currentDayNumber</code> wrapped by this object.
        * 
        * @param _currentDayNumber the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public DailyLoginRewardVO setCurrentDayNumber(int _currentDayNumber)
        {
            if (this._currentDayNumber != _currentDayNumber)
            {
                this._currentDayNumber = _currentDayNumber;
                setDirtyFlagFor_MODIFIED();
            }
            return (DailyLoginRewardVO)this;
        }

        private ErrorCodes _errorCode;
        /**
        * Accessor for the attribute
        * <code>errorCode</code> wrapped by this object.
        */
        public ErrorCodes errorCode
        {
            get
            {
                return _errorCode;
            }
            set
            {
                setErrorCode(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>errorCode</code> wrapped by this object.
        * 
        * @param _errorCode the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public DailyLoginRewardVO setErrorCode(ErrorCodes _errorCode)
        {
            // Null is rejected up front, which also makes the null-current branch below apply only
            // to a not-yet-set field.
            if (_errorCode == null)
            {
                throw new System.ArgumentException("errorCode cannot be null");
            }
            // doMark is always false here, so a change is detected only by Equals.
            bool doMark = false;
            if (this._errorCode == null)
            {
                if (_errorCode != null)
                {
                    this._errorCode = _errorCode;
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if (doMark || !this._errorCode.Equals(_errorCode))
            {
                this._errorCode = _errorCode;
                setDirtyFlagFor_MODIFIED();
            }
            return (DailyLoginRewardVO)this;
        }

        /// <summary>
        /// Carried as a double and sent with writeDouble; exact equality decides whether the dirty
        /// flag is set.
        /// </summary>
        private double _lastClaimDate;
        /**
        * Accessor for the attribute
        * <code>lastClaimDate</code> wrapped by this object.
        */
        public double lastClaimDate
        {
            get
            {
                return _lastClaimDate;
            }
            set
            {
                setLastClaimDate(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>lastClaimDate</code> wrapped by this object.
        * 
        * @param _lastClaimDate the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public DailyLoginRewardVO setLastClaimDate(double _lastClaimDate)
        {
            if (this._lastClaimDate != _lastClaimDate)
            {
                this._lastClaimDate = _lastClaimDate;
                setDirtyFlagFor_MODIFIED();
            }
            return (DailyLoginRewardVO)this;
        }

        private int _lastClaimDayNumber;
        /**
        * Accessor for the attribute
        * <code>lastClaimDayNumber</code> wrapped by this object.
        */
        public int lastClaimDayNumber
        {
            get
            {
                return _lastClaimDayNumber;
            }
            set
            {
                setLastClaimDayNumber(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>lastClaimDayNumber</code> wrapped by this object.
        * 
        * @param _lastClaimDayNumber the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public DailyLoginRewardVO setLastClaimDayNumber(int _lastClaimDayNumber)
        {
            if (this._lastClaimDayNumber != _lastClaimDayNumber)
            {
                this._lastClaimDayNumber = _lastClaimDayNumber;
                setDirtyFlagFor_MODIFIED();
            }
            return (DailyLoginRewardVO)this;
        }

        private flash.Vector<DayReward> _rewards = new flash.Vector<DayReward>();
        /**
        * Accessor for the attribute
        * <code>rewards</code> wrapped by this object.
        */
        public flash.Vector<DayReward> rewards
        {
            get
            {
                return _rewards;
            }
            set
            {
                setRewards(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>rewards</code> wrapped by this object.
        * 
        * @param _rewards the value to be wrapped
        * @return the instance itself for chained function calls
        */
        protected DailyLoginRewardVO setRewards(flash.Vector<DayReward> _rewards)
        {
            // The replacement list is compared element by element, so a new list with equal
            // contents keeps the old reference and leaves the dirty flag unset.
            if (_rewards == null)
            {
                throw new System.ArgumentException("rewards cannot be null");
            }
            bool doMark = false;
            if (this._rewards == null)
            {
                if (_rewards != null)
                {
                    this._rewards = _rewards;
                    setDirtyFlagFor_MODIFIED();
                }
            }
            else if (doMark || !SerializationUtils.ListElementEquals<DayReward>(this._rewards, _rewards))
            {
                this._rewards = _rewards;
                setDirtyFlagFor_MODIFIED();
            }
            return (DailyLoginRewardVO)this;
        }

        /* Methods to implement the IExternalizable interface */
        public override void writeExternal(IDataOutput output)
        {
            // Checked before anything is written, so a missing value throws without leaving a
            // partial record in the output.
            if (_errorCode == null)
            {
                throw new System.ArgumentException("errorCode cannot be null");
            }
            if (_rewards == null)
            {
                throw new System.ArgumentException("rewards cannot be null");
            }
            // Component fields come first, then the fields of this class in a fixed order that
            // readExternal mirrors exactly.
            base.writeExternal(output);
            output.writeInt(_buyoutCost);
            output.writeInt(_currentDayNumber);
            // The enum is sent by its ordinal, not its persist id; byOrdinal on the reading side
            // throws for an unknown value.
            output.writeInt(_errorCode.ordinal);
            output.writeDouble(_lastClaimDate);
            output.writeInt(_lastClaimDayNumber);
            output.writeInt(_rewards == null ? 0 : _rewards.length); // writing array _rewards
            if (_rewards != null)
            {
                foreach (DayReward _rewards_data in _rewards)
                {
                    // Each entry is preceded by a null marker; a null entry writes only the marker
                    // and is read back as null.
                    if (writeNullableObject(_rewards_data, output))
                    {
                        // The class id lets the reader rebuild the right subclass; component types
                        // also carry a component header before their own data.
                        short _rewards_classIdentifier = ComponentVO.serializationFactory.getClassIdentifier(_rewards_data);
                        output.writeShort(_rewards_classIdentifier);
                        if (ComponentVO.serializationFactory.isComponent(_rewards_classIdentifier))
                        {
                            ((ComponentVO)(object)_rewards_data).writeComponentHeader(output);
                        }
                        _rewards_data.writeExternal(output);
                    }
                }
            }
        }

        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
            _buyoutCost = input.readInt();
            _currentDayNumber = input.readInt();
            _errorCode = ErrorCodes.byOrdinal(input.readInt());
            // The read order must match writeExternal: cost, current day, error code, claim date,
            // claim day, then the reward list.
            _lastClaimDate = input.readDouble();
            _lastClaimDayNumber = input.readInt();
            int rewards_size = input.readInt(); // reading array _rewards
            // Sized from the stream count, so each index is filled in turn; a count of zero gives
            // an empty list.
            _rewards = new flash.Vector<DayReward>(rewards_size);
            for (int i_rewards = 0; i_rewards < rewards_size; i_rewards++)
            {
                DayReward rewards_data = null;
                if (readNullableObject(input))
                {
                    short classIdentifier = input.readShort();
                    if (ComponentVO.serializationFactory.isComponent(classIdentifier))
                    {
                        // Component entries read their header through readComponent before
                        // readExternal fills the remaining fields.
                        rewards_data = (DayReward)(object)ComponentVO.serializationFactory.readComponent(input, classIdentifier);
                    }
                    else
                    {
                        rewards_data = (DayReward)(object)ComponentVO.serializationFactory.instantiate(classIdentifier);
                    }
                    rewards_data.readExternal(input);
                }
                _rewards[i_rewards] = rewards_data;
            }
        }

        public override string toString()
        {
            return "DailyLoginRewardVO [" + "super=" + base.toString() + ", " + "buyoutCost=" + _buyoutCost + ", " + "currentDayNumber=" + _currentDayNumber + ", " + "errorCode=" + _errorCode + ", " + "lastClaimDate=" + _lastClaimDate + ", " + "lastClaimDayNumber=" + _lastClaimDayNumber + ", " + "rewards=" + _rewards + "]";
        }

        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (!base.Equals(obj))
            {
                return false;
            }
            if (GetType() != obj.GetType())
                return false;
            // Both the inherited component state and every field here must match; reward lists are
            // compared element by element.
            BaseDailyLoginRewardVO other = (BaseDailyLoginRewardVO)obj;
            if (_buyoutCost != other._buyoutCost)
            {
                return false;
            }
            if (_currentDayNumber != other._currentDayNumber)
            {
                return false;
            }
            if (_errorCode == null)
            {
                if (other._errorCode != null)
                {
                    return false;
                }
            }
            else if (!_errorCode.Equals(other._errorCode))
            {
                return false;
            }
            if (_lastClaimDate != other._lastClaimDate)
            {
                return false;
            }
            if (_lastClaimDayNumber != other._lastClaimDayNumber)
            {
                return false;
            }
            if (_rewards == null)
            {
                if (other._rewards != null)
                {
                    return false;
                }
            }
            else if (!SerializationUtils.ListElementEquals<DayReward>(_rewards, other._rewards))
            {
                return false;
            }
            return true;
        }

        /* Overriding the following methods in the inheriting classes should be considered causing subtle
           errors when using ValudObjects. */
        public override int GetHashCode()
        {
            // The base hash follows the base's Equals, so equal objects hash alike.
            return base.GetHashCode();
        }

        protected bool writeNullableObject(object value, IDataOutput output)
        {
            return SerializationUtils.writeNullableObject(value, output);
        }

        protected bool readNullableObject(IDataInput input)
        {
            return SerializationUtils.readNullableObject(input);
        }

        protected void writeDynamicObject(VODynamicType value, IDataOutput output)
        {
            SerializationUtils.writeDynamicObject(value, output);
        }

        protected VODynamicType readDynamicObject(IDataInput input)
        {
            return SerializationUtils.readDynamicObject(input);
        }

        // This method has to make sure that invariants of the value object maintain the same,
        // even when duplicated
        public override VODynamicType duplicate()
        {
            DailyLoginRewardVO duplicate = (DailyLoginRewardVO)InstantiationUtil.Instantiate(typeof(DailyLoginRewardVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(DailyLoginRewardVO duplicate)
        {
            // Component state is copied first, then the fields here; errorCode is shared because
            // its values are singletons.
            base.duplicateValues(duplicate);
            duplicate._buyoutCost = _buyoutCost;
            duplicate._currentDayNumber = _currentDayNumber;
            duplicate._errorCode = _errorCode;
            duplicate._lastClaimDate = _lastClaimDate;
            duplicate._lastClaimDayNumber = _lastClaimDayNumber;
            // Rewards are deep-copied so that editing the copy never changes this object's days;
            // null entries stay null.
            if (_rewards != null)
            {
                int rewards_length = _rewards.length;
                flash.Vector<DayReward> rewards_d = new flash.Vector<DayReward>(rewards_length);
                for (int _rewards_i = 0; _rewards_i < rewards_length; _rewards_i++)
                {
                    DayReward _rewards_item = _rewards[_rewards_i];
                    if (_rewards_item != null)
                    {
                        _rewards_item = (DayReward)_rewards_item.duplicate();
                    }
                    rewards_d[_rewards_i] = _rewards_item;
                }
                duplicate._rewards = rewards_d;
            }
        }

        // This method is used to duplicate objects before the fields are filled with content
        protected void initializeDuplicate(DailyLoginRewardVO duplicate)
        {
        }

        protected virtual void duplicateSubclassValues(DailyLoginRewardVO duplicate)
        {
        }

        public override System.Type serializationType()
        {
            return typeof(DailyLoginRewardVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
