/*
 * Value object for a consumption definition: an amount and an id that travel over AMF3 as a double
 * followed by a 32-bit int. Equality and hashing both use exactly those two fields plus the
 * runtime type, so two objects read from the same bytes compare equal and hash alike. Setters
 * return the object cast to ConsumptionDefinitionVO so calls can be chained. duplicate builds a
 * fresh ConsumptionDefinitionVO, marks it as a copy, then fills it in three steps that subclasses
 * can extend through duplicateSubclassValues.
 */
using System;
using System.Xml.Serialization;
using flash.utils;
using flash.net;
using flash;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.consumption
{
    public abstract class BaseConsumptionDefinitionVO : IExternalizable, Duplicable, VODynamicType
	{

        public const int NOT_SET = -1;

        protected bool duplicated;

        protected static SerializationFactory serializationFactory
        {
            get
            {
                return SerializationFactory.INSTANCE;
            }
        }

		protected BaseConsumptionDefinitionVO()
		{
		}

        private double _amount;

        private int _id;

        /// <summary>
        /// Returns this cast to ConsumptionDefinitionVO for chaining; on any other subclass of this
        /// abstract type the cast throws InvalidCastException.
        /// </summary>
        public ConsumptionDefinitionVO setAmount(double _amount)
        {
            if (this._amount != _amount)
            {
                this._amount = _amount;
            }
            return (ConsumptionDefinitionVO)this;
        }
        public double amount
        {
            get
            {
                return _amount;
            }
            set
            {
                setAmount(value);
            }
        }

        public ConsumptionDefinitionVO setId(int _id)
        {
            if (this._id != _id)
            {
                this._id = _id;
            }
            return (ConsumptionDefinitionVO)this;
        }
        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                setId(value);
            }
        }


        /// <summary>
        /// Field order is the wire format: amount first, then id, and readExternal must read in
        /// that same order; ConsumptionDefinitionVO calls this before anything else.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            output.writeDouble(this._amount);
            output.writeInt(this._id);
        }

        /// <summary>
        /// Decode des AMF3 Codes
        /// </summary>
        /// <param name="input"></param>
        public virtual void readExternal(IDataInput input)
        {
            // Assigns the fields directly rather than going through setAmount and setId.
            this._amount = input.readDouble();
            this._id = input.readInt();
        }
        public virtual string toString()
        {
            return ("ConsumptionDefinitionVO [amount=" + this._amount + ", id=" + this._id + "]");
        }
        public virtual bool equals(object obj)
        {
            return Equals(obj);
        }
        public override bool Equals(object obj)
        {
            // An argument that is not a BaseConsumptionDefinitionVO becomes null here and returns
            // false below; the first check compares references, as this type defines no ==
            // operator.
            BaseConsumptionDefinitionVO other = obj as BaseConsumptionDefinitionVO;
            if (this == other)
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            // The exact runtime types must match, so instances of different subclasses never
            // compare equal, even with identical amount and id.
            if (base.GetType() != other.GetType())
            {
                return false;
            }

            if (this._amount != other._amount)
            {
                return false;
            }
            if (this._id != other._id)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hash built from the same fields Equals compares, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            // unchecked lets the multiplications wrap on overflow instead of throwing. Example:
            // amount 0 (hash 0) and id 5 give 31*17+0 = 527, then 31*527+5 = 16342.
            unchecked
            {
                int result = 17;
                result = 31 * result + _amount.GetHashCode();
                result = 31 * result + _id;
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

        public virtual VODynamicType duplicate()
        {

            // Creates a ConsumptionDefinitionVO whatever the runtime type of this; the duplicated
            // flag is how isDuplicated tells copies from originals.
            ConsumptionDefinitionVO duplicate = (ConsumptionDefinitionVO)com.alvoria.anno.serialization.InstantiationUtil.Instantiate(typeof(ConsumptionDefinitionVO));
            duplicate.duplicated = true;

            // The initialization hook runs first, then the base fields, then the virtual subclass
            // hook, so overrides of duplicateSubclassValues find amount and id already copied.
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        protected void duplicateValues(ConsumptionDefinitionVO duplicate)
        {

            duplicate._amount = this._amount;

            duplicate._id = this._id;

        }

        protected void initializeDuplicate(ConsumptionDefinitionVO duplicate)
        {
        }

        protected virtual void duplicateSubclassValues(ConsumptionDefinitionVO duplicate)
        {
        }

        /// <summary>
        /// Names ConsumptionDefinitionVO as the serialization type, the same type that duplicate
        /// creates.
        /// </summary>
        public virtual Type serializationType()
        {
            return typeof(ConsumptionDefinitionVO);
        }

        public virtual bool isDuplicated()
        {
            return this.duplicated;
        }
    }
}
