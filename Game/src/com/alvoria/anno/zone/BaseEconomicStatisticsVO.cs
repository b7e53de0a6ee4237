/*
 * Holds a component's economic figures (income providers text, ship upkeep, tax income, total
 * upkeep and trade balance) and adds change tracking, AMF3 serialization, value equality and
 * duplication on top of ComponentVO. Each setter stores a value and calls setDirtyFlagFor_MODIFIED
 * only when the value differs. The property setters route through those setters, so both paths
 * mark changes the same way. writeExternal and readExternal move the base data first and then the
 * five fields in one fixed order, so the two must stay in step. duplicate builds a new
 * EconomicStatisticsVO and fills it through duplicateValues and a virtual subclass hook.
 */
namespace com.alvoria.anno.zone
{
    using com.alvoria.anno.component;
    using com.alvoria.anno.serialization;
    using FluorineFx.AMF3;
    using System;
    using System.Runtime.CompilerServices;

    public abstract class BaseEconomicStatisticsVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// Set only on instances produced by duplicate(); isDuplicated reports it.
        /// </summary>
        protected bool duplicated;
        private double _shipUpkeep;
        private double _taxIncome;
        private double _totalUpkeep;
        private double _tradeBalance;
        /// <summary>
        /// Starts as an empty string rather than null, so writeExternal can serialize a freshly
        /// constructed object without throwing.
        /// </summary>
        private string _incomeProviders = string.Empty;

        protected BaseEconomicStatisticsVO()
        {
        }

        /// <summary>
        /// Rejects null, then stores the text and marks the component modified only when
        /// string.Equals says it differs. Returns this cast to EconomicStatisticsVO for chaining,
        /// which throws InvalidCastException if the instance is some other subclass.
        /// </summary>
        public EconomicStatisticsVO setIncomeProviders(string _incomeProviders)
        {
            if (_incomeProviders == null)
            {
                throw new ArgumentException("incomeProviders cannot be null");
            }
            bool flag = false;
            if (this._incomeProviders == null)
            {
                if (_incomeProviders != null)
                {
                    this._incomeProviders = _incomeProviders;
                    this.setDirtyFlagFor_MODIFIED();
                }
            }
            else if (flag || !this._incomeProviders.Equals(_incomeProviders))
            {
                this._incomeProviders = _incomeProviders;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (EconomicStatisticsVO)this;
        }

        public string incomeProviders
        {
            get
            {
                return this._incomeProviders;
            }
            set
            {
                this.setIncomeProviders(value);
            }
        }

        /// <summary>
        /// Uses exact double comparison, so writing the same value again leaves the dirty flag
        /// alone while any change, however small, marks it. The other three numeric setters follow
        /// the same pattern.
        /// </summary>
        public EconomicStatisticsVO setShipUpkeep(double _shipUpkeep)
        {
            if (this._shipUpkeep != _shipUpkeep)
            {
                this._shipUpkeep = _shipUpkeep;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (EconomicStatisticsVO)this;
        }

        public double shipUpkeep
        {
            get
            {
                return this._shipUpkeep;
            }
            set
            {
                this.setShipUpkeep(value);
            }
        }

        public EconomicStatisticsVO setTaxIncome(double _taxIncome)
        {
            if (this._taxIncome != _taxIncome)
            {
                this._taxIncome = _taxIncome;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (EconomicStatisticsVO)this;
        }

        public double taxIncome
        {
            get
            {
                return this._taxIncome;
            }
            set
            {
                this.setTaxIncome(value);
            }
        }

        public EconomicStatisticsVO setTotalUpkeep(double _totalUpkeep)
        {
            if (this._totalUpkeep != _totalUpkeep)
            {
                this._totalUpkeep = _totalUpkeep;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (EconomicStatisticsVO)this;
        }

        public double totalUpkeep
        {
            get
            {
                return this._totalUpkeep;
            }
            set
            {
                this.setTotalUpkeep(value);
            }
        }

        public EconomicStatisticsVO setTradeBalance(double _tradeBalance)
        {
            if (this._tradeBalance != _tradeBalance)
            {
                this._tradeBalance = _tradeBalance;
                this.setDirtyFlagFor_MODIFIED();
            }
            return (EconomicStatisticsVO)this;
        }

        public double tradeBalance
        {
            get
            {
                return this._tradeBalance;
            }
            set
            {
                this.setTradeBalance(value);
            }
        }

        /// <summary>
        /// Checks incomeProviders before anything is written, so a failure leaves output untouched.
        /// After the base data the layout is a UTF string, then shipUpkeep, taxIncome, totalUpkeep
        /// and tradeBalance as doubles, and readExternal reads them in exactly this order.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
            if (this._incomeProviders == null)
            {
                throw new ArgumentException("incomeProviders cannot be null");
            }
            base.writeExternal(output);
            output.writeUTF(this._incomeProviders);
            output.writeDouble(this._shipUpkeep);
            output.writeDouble(this._taxIncome);
            output.writeDouble(this._totalUpkeep);
            output.writeDouble(this._tradeBalance);
        }

        /// <summary>
        /// Assigns the fields directly rather than through the setters, so loading data does not
        /// set the dirty flag.
        /// </summary>
        public override void readExternal(IDataInput input)
        {
            base.readExternal(input);
            this._incomeProviders = input.readUTF();
            this._shipUpkeep = input.readDouble();
            this._taxIncome = input.readDouble();
            this._totalUpkeep = input.readDouble();
            this._tradeBalance = input.readDouble();
        }

        public override string toString()
        {
            return ("EconomicStatisticsVO [super=" + base.toString() + ", incomeProviders=" + this._incomeProviders + ", shipUpkeep=" + this._shipUpkeep + ", taxIncome=" + this._taxIncome + ", totalUpkeep=" + this._totalUpkeep + ", tradeBalance=" + this._tradeBalance + "]");
        }

        /// <summary>
        /// Lower-case alias that forwards to Equals.
        /// </summary>
        public override bool equals(object obj)
        {
            return this.Equals(obj);
        }

        /// <summary>
        /// Requires base.Equals to hold and the runtime types to match exactly, then compares the
        /// text by value and the four doubles with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            if (obj == null)
            {
                return false;
            }
            if (!base.Equals(obj))
            {
                return false;
            }
            if (base.GetType() != obj.GetType())
            {
                return false;
            }
            BaseEconomicStatisticsVO other = (BaseEconomicStatisticsVO)obj;
            if (this._incomeProviders == null)
            {
                if (other._incomeProviders != null)
                {
                    return false;
                }
            }
            else if (!this._incomeProviders.Equals(other._incomeProviders))
            {
                return false;
            }
            if (this._shipUpkeep != other._shipUpkeep)
            {
                return false;
            }
            if (this._taxIncome != other._taxIncome)
            {
                return false;
            }
            if (this._totalUpkeep != other._totalUpkeep)
            {
                return false;
            }
            return (this._tradeBalance == other._tradeBalance);
        }

        /// <summary>
        /// Delegates to the base hash, so the fields declared here take no part in it and objects
        /// differing only in them share a hash. This stays consistent with Equals as long as the
        /// base hash agrees with base.Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Thin wrappers over SerializationUtils that let subclasses serialize nullable and
        /// dynamically typed members.
        /// </summary>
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

        /// <summary>
        /// Creates an EconomicStatisticsVO whatever the runtime type and marks it duplicated before
        /// filling it. It then runs initializeDuplicate, duplicateValues and
        /// duplicateSubclassValues in that order, so a subclass hook sees every base value already
        /// copied.
        /// </summary>
        public override VODynamicType duplicate()
        {
            EconomicStatisticsVO duplicate = (EconomicStatisticsVO)InstantiationUtil.Instantiate(typeof(EconomicStatisticsVO));
            duplicate.duplicated = true;
            this.initializeDuplicate(duplicate);
            this.duplicateValues(duplicate);
            this.duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(EconomicStatisticsVO duplicate)
        {
            // Base fields are copied first. The string reference is shared, which behaves like a
            // copy because .NET strings are immutable.
            base.duplicateValues(duplicate);
            duplicate._incomeProviders = this._incomeProviders;
            duplicate._shipUpkeep = this._shipUpkeep;
            duplicate._taxIncome = this._taxIncome;
            duplicate._totalUpkeep = this._totalUpkeep;
            duplicate._tradeBalance = this._tradeBalance;
        }

        protected void initializeDuplicate(EconomicStatisticsVO duplicate)
        {
        }

        /// <summary>
        /// Empty by default; override it to copy fields a subclass adds.
        /// </summary>
        protected virtual void duplicateSubclassValues(EconomicStatisticsVO duplicate)
        {
        }

        /// <summary>
        /// Reports EconomicStatisticsVO, not this abstract type, as the serialized type.
        /// </summary>
        public override Type serializationType()
        {
            return typeof(EconomicStatisticsVO);
        }

        public override bool isDuplicated()
        {
            return this.duplicated;
        }
    }
}
