/*
 * Component value object tying an amount to a consumption definition by its integer id. Each
 * setter changes its field and raises the MODIFIED dirty flag only when the new value differs, and
 * returns the object cast to ConsumptionVO for chaining. AMF3 encoding writes the ComponentVO base
 * data first, then the amount as a double and the definition id as an int. Decoding reads in that
 * order and assigns the fields directly, so loading raises no dirty flag. Equality requires base
 * equality, the same runtime type and equal fields, and duplicate copies base and own fields into
 * a fresh ConsumptionVO.
 */
using System;
using flash.utils;
using com.alvoria.anno.component;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.consumption
{
    public abstract class BaseConsumptionVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
    {
        protected bool duplicated;
        protected BaseConsumptionVO()
        {
        }

        private double _amount;

        private int _consumptionDefinitionID;

        /// <summary>
        /// Setting the same value again, for example 5.0 over 5.0, leaves the dirty flag untouched.
        /// </summary>
        public ConsumptionVO setAmount(double _amount)
        {
            if (this._amount != _amount)
            {
                this._amount = _amount;
                setDirtyFlagFor_MODIFIED();
            }
            return (ConsumptionVO)this;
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

        public ConsumptionVO setConsumptionDefinitionID(int _consumptionDefinitionID)
        {
            if (this._consumptionDefinitionID != _consumptionDefinitionID)
            {
                this._consumptionDefinitionID = _consumptionDefinitionID;
                setDirtyFlagFor_MODIFIED();
            }
            return (ConsumptionVO)this;
        }
        public int consumptionDefinitionID
        {
            get
            {
                return _consumptionDefinitionID;
            }
            set
            {
                setConsumptionDefinitionID(value);
            }
        }

        /// <summary>
        /// Encode von AMF3 Codes
        /// </summary>
        /// <param name="output"></param>
        public override void writeExternal(IDataOutput output)
        {
            // The base data must come first because readExternal consumes it first; swapping the
            // order would misalign every field that follows.
            base.writeExternal(output);
            output.writeDouble(this._amount);
            output.writeInt(this._consumptionDefinitionID);
        }

        /// <summary>
        /// Decode des AMF3 Codes
        /// </summary>
        /// <param name="input"></param>
        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
            this._amount = input.readDouble();
            this._consumptionDefinitionID = input.readInt();
        }

        public override string toString()
        {
            return ("ConsumptionVO [super=" + base.toString()
                    + ", amount=" + this._amount
                    + ", consumptionDefinitionID=" + this._consumptionDefinitionID + "]");
        }

        public override bool equals(object obj)
        {
            return Equals(obj);
        }

        public override bool Equals(object obj)
        {
            // An obj that is not a BaseConsumptionVO becomes null here and returns false before
            // the base comparison runs.
            BaseConsumptionVO other = obj as BaseConsumptionVO;
            if (this == other)
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            // The ComponentVO comparison runs before the type and field checks, so its rules must
            // also hold for two objects to be equal.
            if (!base.Equals(obj))
            {
                return false;
            }
            if (base.GetType() != other.GetType())
            {
                return false;
            }
            if (this._amount != other._amount)
            {
                return false;
            }
            if (this._consumptionDefinitionID != other._consumptionDefinitionID)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps the base hash, which follows the base's Equals, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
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

        public override VODynamicType duplicate()
        {
            // The copy is always a ConsumptionVO created through InstantiationUtil, and it is
            // marked as duplicated before its fields are filled.
            ConsumptionVO duplicate = (ConsumptionVO)InstantiationUtil.Instantiate(typeof(ConsumptionVO));
            duplicate.duplicated = true;

            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        /// <summary>
        /// Copies the ComponentVO fields first through the base method, then writes amount and
        /// definition id straight into the fields, so these assignments raise no dirty flag on the
        /// copy.
        /// </summary>
        protected void duplicateValues(ConsumptionVO duplicate)
        {
            base.duplicateValues(duplicate);

            duplicate._amount = this._amount;

            duplicate._consumptionDefinitionID = this._consumptionDefinitionID;

        }

        protected void initializeDuplicate(ConsumptionVO duplicate)
        {
        }

        /// <summary>
        /// Empty hook; subclasses override it to copy their own fields once amount and definition
        /// id are in place.
        /// </summary>
        protected virtual void duplicateSubclassValues(ConsumptionVO duplicate)
        {
        }

        public override Type serializationType()
        {
            return typeof(ConsumptionVO);
        }

        public override bool isDuplicated()
        {
            return duplicated;
        }
    }
}
