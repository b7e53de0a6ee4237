/*
 * Pairs two strings, amount and value, as an upgrade modifier and serializes them to AMF3 as two
 * UTF strings in that order. Both setters and writeExternal reject null, but readExternal assigns
 * whatever readUTF returns without checks. Setters return the instance cast to UpgradeModifierVO
 * for chaining, and the properties route through them. duplicate copies both string references
 * into a new UpgradeModifierVO flagged as duplicated.
 */
using System;


using System.Numerics;
using com.alvoria.anno;
using com.alvoria.anno.serialization;

using FluorineFx.AMF3;

namespace com.alvoria.anno.building {
    public abstract class BaseUpgradeModifierVO : IExternalizable, Duplicable, VODynamicType {

		/// <summary>
		/// True only on instances returned by duplicate; it is read back through isDuplicated.
		/// </summary>
		protected bool duplicated = false;

        protected BaseUpgradeModifierVO(){
        }

        protected static SerializationFactory serializationFactory {
            get { return SerializationFactory.INSTANCE; }
        }

		private string _amount;
		/// <summary>
		/// Null throws ArgumentException, while an empty string is accepted. string.Equals compares
		/// by value, so an equal string keeps the stored reference. The cast throws
		/// InvalidCastException when this object is not an UpgradeModifierVO.
		/// </summary>
		public UpgradeModifierVO setAmount(string _amount) {
			if (_amount == null) {
				throw new System.ArgumentException("amount cannot be null");
			}
			bool changed = false;
			if (this._amount == null) {
				if (_amount != null) {
					this._amount = _amount;
				}
			}
			else if (changed || !this._amount.Equals(_amount)) {
				this._amount = _amount;
			}
			return (UpgradeModifierVO)this;
		}
		public string amount {
			get {
				return _amount;
			} set {
				setAmount(value);
			}
		}

		private string _value;
		/// <summary>
		/// Same rules as setAmount: null throws, and an equal string leaves the field as it is.
		/// </summary>
		public UpgradeModifierVO setValue(string _value) {
			if (_value == null) {
				throw new System.ArgumentException("value cannot be null");
			}
			bool changed = false;
			if (this._value == null) {
				if (_value != null) {
					this._value = _value;
				}
			}
			else if (changed || !this._value.Equals(_value)) {
				this._value = _value;
			}
			return (UpgradeModifierVO)this;
		}
		public string value {
			get {
				return _value;
			} set {
				setValue(value);
			}
		}



        /// <summary>
        /// Both strings are checked before the first write, so a null field never produces a
        /// half-written record. writeUTF sends each string as length-prefixed UTF-8.
        /// </summary>
        public virtual void writeExternal(IDataOutput output) {

			if (_amount == null) {
				throw new System.ArgumentException("amount cannot be null");
			}
			if (_value == null) {
				throw new System.ArgumentException("value cannot be null");
			}

			output.writeUTF(_amount);
			output.writeUTF(_value);

        }

        /// <summary>
        /// Must read amount before value to match writeExternal.
        /// </summary>
        public virtual void readExternal(IDataInput input) {

			_amount = input.readUTF();
			_value = input.readUTF();

        }

        /// <summary>
        /// A separate virtual method, not an override of ToString, so default string conversion of
        /// this object does not use it.
        /// </summary>
        public virtual string toString() {
            return "UpgradeModifierVO [amount=" + _amount + ", value=" + _value + "]";
        }

        public virtual bool equals(object obj) {
            return this.Equals(obj);
        }

        /// <summary>
        /// Requires an exact runtime type match and value equality of both strings, with null equal
        /// only to null.
        /// </summary>
        public override bool Equals(object obj) {
            if (this == obj) {
                return true;
            }
            if (obj == null) {
                return false;
            }
            if (this.GetType() != obj.GetType()) {
                return false;
            }
			BaseUpgradeModifierVO other = (BaseUpgradeModifierVO)obj;
			if (_amount == null) {
				if (other._amount != null) {
					return false;
				}
			} else if(!_amount.Equals(other._amount)) {
				return false;
			}
			if (_value == null) {
				if (other._value != null) {
					return false;
				}
			} else if(!_value.Equals(other._value)) {
				return false;
			}
            return true;
        }

        /// <summary>
        /// With both fields null the result is 17 → 527 → 16337. Otherwise each string's hash
        /// enters in the same order that Equals checks the fields.
        /// </summary>
        public override int GetHashCode() {
            unchecked {
                int result = 17;
                result = 31 * result + (_amount == null ? 0 : _amount.GetHashCode());
                result = 31 * result + (_value == null ? 0 : _value.GetHashCode());
                return result;
            }
        }

        protected bool writeNullableObject(object value, IDataOutput output) {
            return SerializationUtils.writeNullableObject(value, output);
        }

        protected bool readNullableObject(IDataInput input) {
            return SerializationUtils.readNullableObject(input);
        }

        protected void writeDynamicObject(VODynamicType value, IDataOutput output) {
            SerializationUtils.writeDynamicObject(value, output);
        }

        protected VODynamicType readDynamicObject(IDataInput input) {
            return SerializationUtils.readDynamicObject(input);
        }

        /// <summary>
        /// Always builds an UpgradeModifierVO and flags it as duplicated before copying. Strings
        /// are immutable, so sharing the references cannot let the copy and the original change
        /// each other's values.
        /// </summary>
        public virtual VODynamicType duplicate() {
            UpgradeModifierVO duplicate = (UpgradeModifierVO)InstantiationUtil.Instantiate(typeof(UpgradeModifierVO));
            duplicate.duplicated = true;
            initializeDuplicate(duplicate);
            duplicateValues(duplicate);
            duplicateSubclassValues(duplicate);
            return duplicate;
        }

        protected void duplicateValues(UpgradeModifierVO duplicate) {
			duplicate._amount = _amount;
			duplicate._value = _value;
        }

        protected void initializeDuplicate(UpgradeModifierVO duplicate) {
        }

        protected virtual void duplicateSubclassValues(UpgradeModifierVO duplicate) {
        }

        /// <summary>
        /// Names the concrete type used for serialization rather than this abstract base.
        /// </summary>
        public virtual Type serializationType() {
            return typeof(UpgradeModifierVO);
        }
        public virtual bool isDuplicated() {
			return duplicated;
        }
    }
}
