using com.alvoria.anno.serialization;
using FluorineFx.AMF3;

namespace com.alvoria.anno.cost
{
    /**
    * This is an abstract base class. Do not instantiate objects with this type.
    * 
    * Use the concrete class <code>ThresholdPriceVO</code> instead.
    */
    public abstract class BaseThresholdPriceVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Set only on copies made by duplicate(); objects built directly or read from the stream
        /// keep false.
        /// </summary>
        protected bool duplicated;

        protected BaseThresholdPriceVO()
        {
        }

        private int _max;
        /**
        * Accessor for the attribute
        * <code>max</code> wrapped by this object.
        */
        public int max
        {
            get
            {
                return _max;
            }
            set
            {
                setMax(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>max</code> wrapped by this object.
        * 
        * @param _max the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public ThresholdPriceVO setMax(int _max)
        {
            // Only assigns on change; this class keeps no dirty flag, so the check has no side
            // effect beyond the assignment.
            if (this._max != _max)
            {
                this._max = _max;
            }
            // The cast assumes every instance is a ThresholdPriceVO; a different subclass would
            // throw InvalidCastException here.
            return (ThresholdPriceVO)this;
        }

        private int _priceBarrier;
        /**
        * Accessor for the attribute
        * <code>priceBarrier</code> wrapped by this object.
        */
        public int priceBarrier
        {
            get
            {
                return _priceBarrier;
            }
            set
            {
                setPriceBarrier(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>priceBarrier</code> wrapped by this object.
        * 
        * @param _priceBarrier the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public ThresholdPriceVO setPriceBarrier(int _priceBarrier)
        {
            if (this._priceBarrier != _priceBarrier)
            {
                this._priceBarrier = _priceBarrier;
            }
            return (ThresholdPriceVO)this;
        }

        private int _roundOff;
        /**
        * Accessor for the attribute
        * <code>roundOff</code> wrapped by this object.
        */
        public int roundOff
        {
            get
            {
                return _roundOff;
            }
            set
            {
                setRoundOff(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>roundOff</code> wrapped by this object.
        * 
        * @param _roundOff the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public ThresholdPriceVO setRoundOff(int _roundOff)
        {
            if (this._roundOff != _roundOff)
            {
                this._roundOff = _roundOff;
            }
            return (ThresholdPriceVO)this;
        }

        private int _stepSize;
        /**
        * Accessor for the attribute
        * <code>stepSize</code> wrapped by this object.
        */
        public int stepSize
        {
            get
            {
                return _stepSize;
            }
            set
            {
                setStepSize(value);
            }
        }

        /**
        * A fluent-api alternative to the setter for the 
        * attribute <code>stepSize</code> wrapped by this object.
        * 
        * @param _stepSize the value to be wrapped
        * @return the instance itself for chained function calls
        */
        public ThresholdPriceVO setStepSize(int _stepSize)
        {
            if (this._stepSize != _stepSize)
            {
                this._stepSize = _stepSize;
            }
            return (ThresholdPriceVO)this;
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
            // Wire layout is four 32-bit ints in this fixed order; readExternal must read them in
            // the same order, so reordering or adding a field changes the format on both sides.
            output.writeInt(_max);
            output.writeInt(_priceBarrier);
            output.writeInt(_roundOff);
            output.writeInt(_stepSize);
        }

        public virtual void readExternal(IDataInput input)
        {
            // Reads back in the order writeExternal wrote: max, priceBarrier, roundOff, stepSize.
            _max = input.readInt();
            _priceBarrier = input.readInt();
            _roundOff = input.readInt();
            _stepSize = input.readInt();
        }

        public virtual string toString()
        {
            return "ThresholdPriceVO [" + "max=" + _max + ", priceBarrier=" + _priceBarrier + ", roundOff=" + _roundOff + ", stepSize=" + _stepSize + "]";
        }

        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }

        public override bool Equals(object obj)
        {
            // Equality requires the exact same runtime type, so a subclass instance never equals a
            // base-typed one even with equal fields.
            if (this == obj)
                return true;
            if (obj == null)
                return false;
            if (GetType() != obj.GetType())
                return false;
            BaseThresholdPriceVO other = (BaseThresholdPriceVO)obj;
            if (_max != other._max)
            {
                return false;
            }
            if (_priceBarrier != other._priceBarrier)
            {
                return false;
            }
            if (_roundOff != other._roundOff)
            {
                return false;
            }
            if (_stepSize != other._stepSize)
            {
                return false;
            }
            return true;
        }

        /* Overriding the following methods in the inheriting classes should be considered causing subtle
           errors when using ValudObjects. */
        public override int GetHashCode()
        {
            // Hash built from the same fields Equals compares, so equal instances hash alike.
            unchecked
            {
                int result = 17;
                result = 31 * result + _max;
                result = 31 * result + _priceBarrier;
                result = 31 * result + _roundOff;
                result = 31 * result + _stepSize;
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
            // Always creates a ThresholdPriceVO, whatever the runtime type of this object;
            // subclasses copy their own fields through duplicateSubclassValues.
            ThresholdPriceVO duplicate = (ThresholdPriceVO)InstantiationUtil.Instantiate(typeof(ThresholdPriceVO));
            duplicate.duplicated = true;
            // Order matters: initialize hooks run on the empty copy, then base fields are copied,
            // then subclass fields.
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(ThresholdPriceVO duplicate)
        {
            duplicate._max = _max;
            duplicate._priceBarrier = _priceBarrier;
            duplicate._roundOff = _roundOff;
            duplicate._stepSize = _stepSize;
        }

        // This method is used to duplicate objects before the fields are filled with content
        protected void initializeDuplicate(ThresholdPriceVO duplicate)
        {
        }

        protected virtual void duplicateSubclassValues(ThresholdPriceVO duplicate)
        {
        }

        public virtual System.Type serializationType()
        {
            // Reports the concrete type so the serializer creates ThresholdPriceVO rather than
            // this abstract base.
            return typeof(ThresholdPriceVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
