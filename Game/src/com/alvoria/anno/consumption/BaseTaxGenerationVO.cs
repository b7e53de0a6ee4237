/*
 * Holds a gold amount and a minimum and maximum inhabitant count as one value object, and lets it
 * be written to and read from an AMF3 data stream, compared, hashed and deep-copied. Fluent
 * setters and properties write the three private ints that writeExternal, readExternal, Equals,
 * GetHashCode and duplicate all read. The stream layout is fixed by the order of calls in
 * writeExternal, and readExternal must mirror it. Copying goes through duplicate, which creates a
 * TaxGenerationVO, marks it as a copy and fills it through three hooks run in a set order.
 */
using System;
using flash;

using com.alvoria.anno.component;

using com.alvoria.anno.consumption;

using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.consumption
{
    /// <summary>
    /// GENERATED CODE. DO NOT MODIFY!!!
    /// <p>
    /// Value object <code>TaxGenerationVO</code>.
    /// 
    /// </p>
    /// </summary>
    public abstract class BaseTaxGenerationVO : IExternalizable, Duplicable, VODynamicType
    {
        /// <summary>
        /// True only on instances created by duplicate(); setters and readExternal never change it,
        /// and isDuplicated reports it.
        /// </summary>
        protected bool duplicated;
        
        private int _gold;
        
        private int _maxInhabitants;
        
        private int _minInhabitants;

        protected BaseTaxGenerationVO()
        {
        }

        protected static SerializationFactory serializationFactory
        {
            get {
                return SerializationFactory.INSTANCE;
            }
        }

        /// <summary>
        /// Returns this cast to TaxGenerationVO so that calls can chain, as in
        /// setGold(10).setMaxInhabitants(5); the cast throws InvalidCastException if the concrete
        /// instance is some other subclass. The inequality check only skips a redundant write, so
        /// the result matches a plain assignment.
        /// </summary>
        public TaxGenerationVO setGold(int _gold)
        {
            if (this._gold != _gold) {
                this._gold = _gold;
            }
			
            return (TaxGenerationVO)this;
        }

        /// <summary>
        /// The setter goes through setGold so that property assignment and the fluent call behave
        /// the same.
        /// </summary>
        public int gold
        {
            get {
                return _gold;
            }
            set {
                setGold(value);
            }
        }

        public TaxGenerationVO setMaxInhabitants(int _maxInhabitants)
        {
            if (this._maxInhabitants != _maxInhabitants) {
                this._maxInhabitants = _maxInhabitants;
            }
			
            return (TaxGenerationVO)this;
        }

        public int maxInhabitants
        {
            get {
                return _maxInhabitants;
            }
            set {
                setMaxInhabitants(value);
            }
        }

        public TaxGenerationVO setMinInhabitants(int _minInhabitants)
        {
            if (this._minInhabitants != _minInhabitants) {
                this._minInhabitants = _minInhabitants;
            }
			
            return (TaxGenerationVO)this;
        }

        public int minInhabitants
        {
            get {
                return _minInhabitants;
            }
            set {
                setMinInhabitants(value);
            }
        }
		
        /// <summary>
        /// Wire layout is three 32-bit ints in the order gold, maxInhabitants, minInhabitants;
        /// readExternal reads the same order, so a change to one method must be made in the other.
        /// </summary>
        public virtual void writeExternal(IDataOutput output)
        {
            output.writeInt(_gold);
            output.writeInt(_maxInhabitants);
            output.writeInt(_minInhabitants);
        }

        /// <summary>
        /// Fields are set directly, bypassing the setters, and values are taken as read with no
        /// check relating the minimum to the maximum.
        /// </summary>
        public virtual void readExternal(IDataInput input)
        {
            this._gold = input.readInt();

            this._maxInhabitants = input.readInt();

            this._minInhabitants = input.readInt();
        }

        public virtual string toString()
        {
            return
				"TaxGenerationVO [" +
				"gold=" + _gold + ", " +
				"maxInhabitants=" + _maxInhabitants + ", " +
				"minInhabitants=" + _minInhabitants +
				"]";
        }
		
		/// <summary>
		/// Lowercase alias that delegates to Equals, so both spellings give the same result.
		/// </summary>
		public virtual bool equals(object obj)
		{
			return this.Equals(obj);
		}

        public override bool Equals(object obj)
        {
            if (this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            // Requires the exact same runtime type, so instances of two different subclasses never
            // compare equal even with identical fields.
            if (GetType() != obj.GetType()) {
                return false;
            }
            BaseTaxGenerationVO other = (BaseTaxGenerationVO) obj;
            if (_gold != other._gold) {
                return false;
            }
            if (_maxInhabitants != other._maxInhabitants) {
                return false;
            }
            if (_minInhabitants != other._minInhabitants) {
                return false;
            }
			
            return true;
        }
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// Overflow wraps instead of throwing. Example: gold 10, max 5, min 1 gives 17*31+10 =
			// 537, then 537*31+5 = 16652, then 16652*31+1 = 516213.
			unchecked {
				int result = 17;
				result = 31 * result + _gold;
				result = 31 * result + _maxInhabitants;
				result = 31 * result + _minInhabitants;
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

        /// <summary>
        /// Steps run in order: create, mark as a copy, initializeDuplicate, copy base fields, then
        /// the subclass hook, so an override of duplicateSubclassValues sees the base fields
        /// already filled.
        /// </summary>
        public virtual VODynamicType duplicate()
        {
            TaxGenerationVO duplicate = (TaxGenerationVO)InstantiationUtil.Instantiate(typeof(TaxGenerationVO));
            duplicate.duplicated = true;

            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);

            return duplicate;
        }

        protected void duplicateValues(TaxGenerationVO duplicate)
        {
            // Ints are copied by value, so later changes to the copy never reach the original.
            duplicate._gold = _gold;
            duplicate._maxInhabitants = _maxInhabitants;
            duplicate._minInhabitants = _minInhabitants;
        }

        protected void initializeDuplicate(TaxGenerationVO duplicate)
        {
        }

        /// <summary>
        /// Runs last in duplicate(); overrides copy fields declared by the subclass.
        /// </summary>
        protected virtual void duplicateSubclassValues(TaxGenerationVO duplicate)
        {
        }

        /// <summary>
        /// Reports TaxGenerationVO as the concrete type for serialization, whatever subclass the
        /// instance is.
        /// </summary>
        public virtual Type serializationType()
        {
            return typeof(TaxGenerationVO);
        }

        public virtual bool isDuplicated()
        {
            return duplicated;
        }
    }
}
