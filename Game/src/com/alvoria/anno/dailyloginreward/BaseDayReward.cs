using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.dailyloginreward
{
    /**
    * This is an abstract base class. Do not instantiate objects with this type.
    * 
    * Use the concrete class <code>DayReward</code> instead.
    */
    public abstract class BaseDayReward : IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;

        protected BaseDayReward()
        {
        }

        private int _dayNumber;
        /**
        * Accessor for the attribute
        * <code>dayNumber</code> wrapped by this object.
        */
        public int dayNumber
        {
            get
            {
                return _dayNumber;
            }
            set
            {
                setDayNumber(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>dayNumber</code> wrapped by this object.
        * 
        * @param _dayNumber the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public DayReward setDayNumber(int _dayNumber)
        {
            // No dirty flag in this class, so the check only avoids a redundant assignment.
            if (this._dayNumber != _dayNumber)
            {
                this._dayNumber = _dayNumber;
            }
            return (DayReward)this;
        }

        private flash.Vector<DailyLoginRewardItemVO> _items = new flash.Vector<DailyLoginRewardItemVO>();
        /**
        * Accessor for the attribute
        * <code>items</code> wrapped by this object.
        */
        public flash.Vector<DailyLoginRewardItemVO> items
        {
            get
            {
                return _items;
            }
            set
            {
                setItems(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>items</code> wrapped by this object.
        * 
        * @param _items the value to be wrapped
        * @return the instance itself for chained function calls
        */
        protected DayReward setItems(flash.Vector<DailyLoginRewardItemVO> _items)
        {
            if (_items == null)
            {
                throw new System.ArgumentException("items cannot be null");
            }
            // doMark is always false; the list is replaced only when its elements differ from the
            // current ones.
            bool doMark = false;
            if (this._items == null)
            {
                if (_items != null)
                {
                    this._items = _items;
                }
            }
            else if (doMark || !SerializationUtils.ListElementEquals<DailyLoginRewardItemVO>(this._items, _items))
            {
                this._items = _items;
            }
            return (DayReward)this;
        }

        private DailyLoginRewardItemType _rewardType;
        /**
        * Accessor for the attribute
        * <code>rewardType</code> wrapped by this object.
        */
        public DailyLoginRewardItemType rewardType
        {
            get
            {
                return _rewardType;
            }
            set
            {
                setRewardType(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>rewardType</code> wrapped by this object.
        * 
        * @param _rewardType the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public DayReward setRewardType(DailyLoginRewardItemType _rewardType)
        {
            if (_rewardType == null)
            {
                throw new System.ArgumentException("rewardType cannot be null");
            }
            bool doMark = false;
            // Only reachable before the first assignment, since null is rejected above.
            if (this._rewardType == null)
            {
                if (_rewardType != null)
                {
                    this._rewardType = _rewardType;
                }
            }
            else if (doMark || !this._rewardType.Equals(_rewardType))
            {
                this._rewardType = _rewardType;
            }
            return (DayReward)this;
        }

        private bool _specialDay;
        /**
        * Accessor for the attribute
        * <code>specialDay</code> wrapped by this object.
        */
        public bool specialDay
        {
            get
            {
                return _specialDay;
            }
            set
            {
                setSpecialDay(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>specialDay</code> wrapped by this object.
        * 
        * @param _specialDay the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public DayReward setSpecialDay(bool _specialDay)
        {
            if (this._specialDay != _specialDay)
            {
                this._specialDay = _specialDay;
            }
            return (DayReward)this;
        }

        protected static SerializationFactory serializationFactory
        {
            get
            {
                return SerializationFactory.INSTANCE;
            }
        }

        /* Methods to implement the IExternalizable interface */
        public virtual void writeExternal(IDataOutput output)
        {
            // Validation comes first so an invalid day throws before any bytes are written.
            if (_items == null)
            {
                throw new System.ArgumentException("items cannot be null");
            }
            if (_rewardType == null)
            {
                throw new System.ArgumentException("rewardType cannot be null");
            }
            // Layout: day number, item count, per item a null marker with class id and data, then
            // rewardType ordinal and specialDay flag.
            output.writeInt(_dayNumber);
            output.writeInt(_items == null ? 0 : _items.length); // writing array _items
            if (_items != null)
            {
                foreach (DailyLoginRewardItemVO _items_data in _items)
                {
                    if (writeNullableObject(_items_data, output))
                    {
                        short _items_classIdentifier = serializationFactory.getClassIdentifier(_items_data);
                        output.writeShort(_items_classIdentifier);
                        // Component items get their header written before their data; readExternal
                        // reads it back through readComponent.
                        if (serializationFactory.isComponent(_items_classIdentifier))
                        {
                            _items_data.writeComponentHeader(output);
                        }
                        _items_data.writeExternal(output);
                    }
                }
            }
            // The state is sent by ordinal; unknown ordinals make byOrdinal throw on read.
            output.writeInt(_rewardType.ordinal);
            output.writeBoolean(_specialDay);
        }

        public virtual void readExternal(IDataInput input)
        {
            _dayNumber = input.readInt();
            int items_size = input.readInt(); // reading array _items
            // Preallocated to the sent count so each slot is assigned by index; null entries keep
            // null.
            _items = new flash.Vector<DailyLoginRewardItemVO>(items_size);
            for (int i_items = 0; i_items < items_size; i_items++)
            {
                DailyLoginRewardItemVO items_data = null;
                if (readNullableObject(input))
                {
                    short classIdentifier = input.readShort();
                    if (serializationFactory.isComponent(classIdentifier))
                    {
                        items_data = (DailyLoginRewardItemVO)(object)serializationFactory.readComponent(input, classIdentifier);
                    }
                    else
                    {
                        items_data = (DailyLoginRewardItemVO)(object)serializationFactory.instantiate(classIdentifier);
                    }
                    items_data.readExternal(input);
                }
                _items[i_items] = items_data;
            }
            // Read after the items, matching the write order.
            _rewardType = DailyLoginRewardItemType.byOrdinal(input.readInt());
            _specialDay = input.readBoolean();
        }

        public virtual string toString()
        {
            return "DayReward [" + "dayNumber=" + _dayNumber + ", " + "items=" + _items + ", " + "rewardType=" + _rewardType + ", " + "specialDay=" + _specialDay + "]";
        }

        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;
            BaseDayReward other = (BaseDayReward)obj;
            if (_dayNumber != other._dayNumber)
            {
                return false;
            }
            if (_items == null)
            {
                if (other._items != null)
                {
                    return false;
                }
            }
            else if (!SerializationUtils.ListElementEquals<DailyLoginRewardItemVO>(_items, other._items))
            {
                return false;
            }
            if (_rewardType == null)
            {
                if (other._rewardType != null)
                {
                    return false;
                }
            }
            else if (!_rewardType.Equals(other._rewardType))
            {
                return false;
            }
            if (_specialDay != other._specialDay)
            {
                return false;
            }
            return true;
        }

        /* Overriding the following methods in the inheriting classes should be considered causing subtle
           errors when using ValudObjects. */
        public override int GetHashCode()
        {
            unchecked
            {
                int result = 17;
                result = 31 * result + _dayNumber;
                result = 31 * result + (_rewardType == null ? 0 : _rewardType.GetHashCode());
                result = 31 * result + (_specialDay ? 1231 : 1237);
                return result;
            }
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
        public virtual VODynamicType duplicate()
        {
            // Always produces a DayReward; items are deep-copied, rewardType is shared as an
            // immutable singleton.
            DayReward duplicate = (DayReward)InstantiationUtil.Instantiate(typeof(DayReward));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(DayReward duplicate)
        {
            duplicate._dayNumber = _dayNumber;
            if (_items != null)
            {
                int items_length = _items.length;
                flash.Vector<DailyLoginRewardItemVO> items_d = new flash.Vector<DailyLoginRewardItemVO>(items_length);
                for (int _items_i = 0; _items_i < items_length; _items_i++)
                {
                    DailyLoginRewardItemVO _items_item = _items[_items_i];
                    // Null items are kept as null rather than dropped, so indexes line up with the
                    // source.
                    if (_items_item != null)
                    {
                        _items_item = (DailyLoginRewardItemVO)_items_item.duplicate();
                    }
                    items_d[_items_i] = _items_item;
                }
                duplicate._items = items_d;
            }
            duplicate._rewardType = _rewardType;
            duplicate._specialDay = _specialDay;
        }

        // This method is used to duplicate objects before the fields are filled with content
        protected void initializeDuplicate(DayReward duplicate)
        {
        }

        protected virtual void duplicateSubclassValues(DayReward duplicate)
        {
        }

        public virtual System.Type serializationType()
        {
            return typeof(DayReward);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
