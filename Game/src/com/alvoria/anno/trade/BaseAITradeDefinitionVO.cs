/*
 * Holds one AI trade definition as a value object with thirteen fields: an amount, a good id, an
 * id, a label, base, min and max prices, a price variation percent and time, a respawn value, a
 * TradeRole and two more strings. Every property setter goes through a chainable set method. That
 * method stores the value only when it differs and returns the object cast to AITradeDefinitionVO,
 * a cast that throws InvalidCastException for any other runtime type. writeExternal and
 * readExternal carry all thirteen fields over AMF3 in one fixed order. duplicate builds a fresh
 * AITradeDefinitionVO and fills it through three hook steps.
 */
using System;


using com.alvoria.anno.serialization;

namespace com.alvoria.anno.trade {

	public abstract class BaseAITradeDefinitionVO : global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType  {

		/// <summary>
		/// Set to true only on copies made by duplicate (or by a subclass), and read back by
		/// isDuplicated.
		/// </summary>
		protected bool duplicated = false;

		/// <summary>
		/// Fields start at type defaults, so label, stop, type and unlock stay null until set or
		/// read, and writeExternal throws while any of them is still null.
		/// </summary>
		private double _amount = default(double);
		private int _goodId = default(int);
		private int _id = default(int);
		private string _label = default(string);
		private double _priceBase = default(double);
		private double _priceMax = default(double);
		private double _priceMin = default(double);
		private int _priceVariationPercent = default(int);
		private int _priceVariationTime = default(int);
		private int _respawn = default(int);
		private string _stop = default(string);
		private global::com.alvoria.anno.trade.TradeRole _type = default(global::com.alvoria.anno.trade.TradeRole);
		private string _unlock = default(string);

		protected BaseAITradeDefinitionVO() {
		}

		/// <summary>
		/// Gives subclasses the shared SerializationFactory.INSTANCE; every read returns that same
		/// instance.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE;  }
		}

		/// <summary>
		/// Plain != comparison makes assigning the current value a no-op; the returned object
		/// allows calls such as setAmount(5).setGoodId(2) to be chained.
		/// </summary>
		public global::com.alvoria.anno.trade.AITradeDefinitionVO setAmount(double _amount) {
			bool setterThis = false;			
			if(this._amount != _amount) {
				this._amount = _amount;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		/// <summary>
		/// Property form of setAmount, so assignment goes through the same change check and cast.
		/// </summary>
		public double amount {
			get { return _amount;  }
			set { setAmount(value); }
		}

		public global::com.alvoria.anno.trade.AITradeDefinitionVO setGoodId(int _goodId) {
			bool setterThis = false;			
			if(this._goodId != _goodId) {
				this._goodId = _goodId;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public int goodId {
			get { return _goodId;  }
			set { setGoodId(value); }
		}

		public global::com.alvoria.anno.trade.AITradeDefinitionVO setId(int _id) {
			bool setterThis = false;			
			if(this._id != _id) {
				this._id = _id;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public int id {
			get { return _id;  }
			set { setId(value); }
		}

		/// <summary>
		/// Null throws ArgumentException, so label can never be reset to null through the setter. A
		/// null stored value takes the first non-null string; after that the string is replaced
		/// only when Equals reports a different value.
		/// </summary>
		public global::com.alvoria.anno.trade.AITradeDefinitionVO setLabel(string _label) {
			if(_label == null) {
				throw new System.ArgumentException("label cannot be null");
			}
			bool setterThis = false;			
			if(this._label == null) {
				if (_label != null) {
					this._label = _label;			
				}
			}
			else if (setterThis || !this._label.Equals(_label)) {
				this._label = _label;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public string label {
			get { return _label;  }
			set { setLabel(value); }
		}

		public global::com.alvoria.anno.trade.AITradeDefinitionVO setPriceBase(double _priceBase) {
			bool setterThis = false;			
			// Compares raw IEEE bit patterns instead of ==, so storing -0.0 over 0.0 does assign
			// (different bits), while an identical NaN counts as the same value and is skipped.
			if(System.BitConverter.DoubleToInt64Bits(this._priceBase) != System.BitConverter.DoubleToInt64Bits(_priceBase)) {
				this._priceBase = _priceBase;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public double priceBase {
			get { return _priceBase;  }
			set { setPriceBase(value); }
		}

		public global::com.alvoria.anno.trade.AITradeDefinitionVO setPriceMax(double _priceMax) {
			bool setterThis = false;			
			if(System.BitConverter.DoubleToInt64Bits(this._priceMax) != System.BitConverter.DoubleToInt64Bits(_priceMax)) {
				this._priceMax = _priceMax;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public double priceMax {
			get { return _priceMax;  }
			set { setPriceMax(value); }
		}

		public global::com.alvoria.anno.trade.AITradeDefinitionVO setPriceMin(double _priceMin) {
			bool setterThis = false;			
			if(System.BitConverter.DoubleToInt64Bits(this._priceMin) != System.BitConverter.DoubleToInt64Bits(_priceMin)) {
				this._priceMin = _priceMin;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public double priceMin {
			get { return _priceMin;  }
			set { setPriceMin(value); }
		}

		public global::com.alvoria.anno.trade.AITradeDefinitionVO setPriceVariationPercent(int _priceVariationPercent) {
			bool setterThis = false;			
			// No range check: negative percents or values above 100 are stored as given.
			if(this._priceVariationPercent != _priceVariationPercent) {
				this._priceVariationPercent = _priceVariationPercent;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public int priceVariationPercent {
			get { return _priceVariationPercent;  }
			set { setPriceVariationPercent(value); }
		}

		public global::com.alvoria.anno.trade.AITradeDefinitionVO setPriceVariationTime(int _priceVariationTime) {
			bool setterThis = false;			
			if(this._priceVariationTime != _priceVariationTime) {
				this._priceVariationTime = _priceVariationTime;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public int priceVariationTime {
			get { return _priceVariationTime;  }
			set { setPriceVariationTime(value); }
		}

		public global::com.alvoria.anno.trade.AITradeDefinitionVO setRespawn(int _respawn) {
			bool setterThis = false;			
			if(this._respawn != _respawn) {
				this._respawn = _respawn;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public int respawn {
			get { return _respawn;  }
			set { setRespawn(value); }
		}

		public global::com.alvoria.anno.trade.AITradeDefinitionVO setStop(string _stop) {
			if(_stop == null) {
				throw new System.ArgumentException("stop cannot be null");
			}
			bool setterThis = false;			
			if(this._stop == null) {
				if (_stop != null) {
					this._stop = _stop;			
				}
			}
			else if (setterThis || !this._stop.Equals(_stop)) {
				this._stop = _stop;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public string stop {
			get { return _stop;  }
			set { setStop(value); }
		}

		/// <summary>
		/// TradeRole uses the same null rule as the string setters and is compared with its own
		/// Equals.
		/// </summary>
		public global::com.alvoria.anno.trade.AITradeDefinitionVO setType(global::com.alvoria.anno.trade.TradeRole _type) {
			if(_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}
			bool setterThis = false;			
			if(this._type == null) {
				if (_type != null) {
					this._type = _type;			
				}
			}
			else if (setterThis || !this._type.Equals(_type)) {
				this._type = _type;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public global::com.alvoria.anno.trade.TradeRole type {
			get { return _type;  }
			set { setType(value); }
		}

		public global::com.alvoria.anno.trade.AITradeDefinitionVO setUnlock(string _unlock) {
			if(_unlock == null) {
				throw new System.ArgumentException("unlock cannot be null");
			}
			bool setterThis = false;			
			if(this._unlock == null) {
				if (_unlock != null) {
					this._unlock = _unlock;			
				}
			}
			else if (setterThis || !this._unlock.Equals(_unlock)) {
				this._unlock = _unlock;			
			}
			return (global::com.alvoria.anno.trade.AITradeDefinitionVO) this;
		}
		public string unlock {
			get { return _unlock;  }
			set { setUnlock(value); }
		}





		
		/// <summary>
		/// All four reference fields are checked before anything is written, so an incomplete
		/// object throws ArgumentException without this call writing any bytes.
		/// </summary>
		public virtual void writeExternal(global::FluorineFx.AMF3.IDataOutput output)  {
			if(_label == null) {
				throw new System.ArgumentException("label cannot be null");
			}
			if(_stop == null) {
				throw new System.ArgumentException("stop cannot be null");
			}
			if(_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}
			if(_unlock == null) {
				throw new System.ArgumentException("unlock cannot be null");
			}

			// This order is the wire format: readExternal reads the same thirteen values in the
			// same sequence, and changing one side alone makes every later field decode from the
			// wrong bytes.
			output.writeDouble(_amount);
			output.writeInt(_goodId);
			output.writeInt(_id);
			output.writeUTF(_label);
			output.writeDouble(_priceBase);
			output.writeDouble(_priceMax);
			output.writeDouble(_priceMin);
			output.writeInt(_priceVariationPercent);
			output.writeInt(_priceVariationTime);
			output.writeInt(_respawn);
			output.writeUTF(_stop);
			// The role travels as its ordinal int and is rebuilt with TradeRole.byOrdinal, so
			// changing role ordinals changes what existing serialized data means.
			output.writeInt(_type.ordinal);
			output.writeUTF(_unlock);
		}
		
		/// <summary>
		/// Assigns fields directly, bypassing the setters and their null checks, so whatever the
		/// stream holds is taken as is.
		/// </summary>
		public virtual void readExternal(global::FluorineFx.AMF3.IDataInput input)  {

			_amount = input.readDouble();
			_goodId = input.readInt();
			_id = input.readInt();
			_label = input.readUTF();
			_priceBase = input.readDouble();
			_priceMax = input.readDouble();
			_priceMin = input.readDouble();
			_priceVariationPercent = input.readInt();
			_priceVariationTime = input.readInt();
			_respawn = input.readInt();
			_stop = input.readUTF();
			_type = global::com.alvoria.anno.trade.TradeRole.byOrdinal(input.readInt());
			_unlock = input.readUTF();
		}
		
		/// <summary>
		/// A separate method from object.ToString, which it does not override; it builds a
		/// bracketed name=value dump of every field.
		/// </summary>
		public virtual string toString() {
			return "AITradeDefinitionVO [amount=" + _amount + ", goodId=" + _goodId + ", id=" + _id + ", label=" + _label + ", priceBase=" + _priceBase + ", priceMax=" + _priceMax + ", priceMin=" + _priceMin + ", priceVariationPercent=" + _priceVariationPercent + ", priceVariationTime=" + _priceVariationTime + ", respawn=" + _respawn + ", stop=" + _stop + ", type=" + _type + ", unlock=" + _unlock + "]";
		}



		
		/// <summary>
		/// Lower-case alias forwarding to Equals, so both spellings give the same answer.
		/// </summary>
		public virtual bool equals(System.Object obj) {
			return Equals(obj);
		}
		
		public override bool Equals(System.Object obj) {

			if(this == obj) return true;
			if(obj == null) return false;
			// Requires the exact same runtime type, so a subclass instance never equals an
			// instance of another class even when all fields match.
			if(GetType() != obj.GetType()) return false;
			
			BaseAITradeDefinitionVO other = (BaseAITradeDefinitionVO) obj;

			if(_amount != other._amount) return false;
			if(_goodId != other._goodId) return false;
			if(_id != other._id) return false;
			// Null-safe string comparison: two nulls match, and null against a value does not.
			if(_label == null) {
				if(other._label != null) return false;
			}
			else if(!_label.Equals(other._label)) return false;
			// Prices compare bit patterns, matching their setters: a price of 0.0 against -0.0
			// makes the objects unequal.
			if(System.BitConverter.DoubleToInt64Bits(_priceBase) != System.BitConverter.DoubleToInt64Bits(other._priceBase)) return false;
			if(System.BitConverter.DoubleToInt64Bits(_priceMax) != System.BitConverter.DoubleToInt64Bits(other._priceMax)) return false;
			if(System.BitConverter.DoubleToInt64Bits(_priceMin) != System.BitConverter.DoubleToInt64Bits(other._priceMin)) return false;
			if(_priceVariationPercent != other._priceVariationPercent) return false;
			if(_priceVariationTime != other._priceVariationTime) return false;
			if(_respawn != other._respawn) return false;
			if(_stop == null) {
				if(other._stop != null) return false;
			}
			else if(!_stop.Equals(other._stop)) return false;
			if(_type == null) {
				if(other._type != null) return false;
			}
			else if(!_type.Equals(other._type)) return false;
			if(_unlock == null) {
				if(other._unlock != null) return false;
			}
			else if(!_unlock.Equals(other._unlock)) return false;

			return true;
		}
		
		/// <summary>
		/// Hash built from the same fields Equals compares, so equal instances hash alike.
		/// </summary>
		public override int GetHashCode() {
			// Each field folds in as result = 31 * result + fieldHash, wrapping on overflow
			// instead of throwing. With every numeric field zero, amount 0.0 hashes to 0, so
			// result goes from 17 to 527, and then to 31 * 527 + 2 = 16339 for goodId 2.
			unchecked {
				int result = 17;
				result = 31 * result + _amount.GetHashCode();
				result = 31 * result + _goodId;
				result = 31 * result + _id;
				result = 31 * result + (_label == null ? 0 : _label.GetHashCode());
				result = 31 * result + _priceBase.GetHashCode();
				result = 31 * result + _priceMax.GetHashCode();
				result = 31 * result + _priceMin.GetHashCode();
				result = 31 * result + _priceVariationPercent;
				result = 31 * result + _priceVariationTime;
				result = 31 * result + _respawn;
				result = 31 * result + (_stop == null ? 0 : _stop.GetHashCode());
				result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
				result = 31 * result + (_unlock == null ? 0 : _unlock.GetHashCode());
				return result;
			}
		}
		
		/// <summary>
		/// Forwarding wrappers over SerializationUtils that pass its results through unchanged.
		/// </summary>
		protected bool writeNullableObject(global::System.Object value, global::FluorineFx.AMF3.IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(global::FluorineFx.AMF3.IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void writeDynamicObject(global::com.alvoria.anno.VODynamicType value, global::FluorineFx.AMF3.IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected global::com.alvoria.anno.VODynamicType readDynamicObject(global::FluorineFx.AMF3.IDataInput input) {
			VODynamicType type;
			type = SerializationUtils.readDynamicObject(input);
			return type;
		}
		
		/// <summary>
		/// Always instantiates AITradeDefinitionVO through InstantiationUtil, whatever the runtime
		/// type, and marks it duplicated first. It then runs three steps in order:
		/// initializeDuplicate (empty here), duplicateValues for these fields, and the virtual
		/// duplicateSubclassValues hook.
		/// </summary>
		public virtual global::com.alvoria.anno.VODynamicType duplicate() {
			global::com.alvoria.anno.trade.AITradeDefinitionVO duplicate = (global::com.alvoria.anno.trade.AITradeDefinitionVO) InstantiationUtil.Instantiate(typeof(global::com.alvoria.anno.trade.AITradeDefinitionVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Shallow copy: numbers are copied, while the strings and the TradeRole reference are
		/// shared with the original rather than cloned.
		/// </summary>
		protected void duplicateValues(AITradeDefinitionVO duplicate) {
			duplicate._amount = _amount;
			duplicate._goodId = _goodId;
			duplicate._id = _id;
			duplicate._label = _label;
			duplicate._priceBase = _priceBase;
			duplicate._priceMax = _priceMax;
			duplicate._priceMin = _priceMin;
			duplicate._priceVariationPercent = _priceVariationPercent;
			duplicate._priceVariationTime = _priceVariationTime;
			duplicate._respawn = _respawn;
			duplicate._stop = _stop;
			duplicate._type = _type;
			duplicate._unlock = _unlock;
		}

		/// <summary>
		/// Empty, non-virtual step that duplicate runs before any values are copied.
		/// </summary>
		protected void initializeDuplicate(AITradeDefinitionVO duplicate) {
		}

		/// <summary>
		/// Virtual hook run last by duplicate; the base does nothing, so a subclass's own fields
		/// reach the copy only if it overrides this.
		/// </summary>
		protected virtual void duplicateSubclassValues(AITradeDefinitionVO duplicate) {
		}

		/// <summary>
		/// Names AITradeDefinitionVO as the type to serialize as, the same type the setters and
		/// duplicate cast to.
		/// </summary>
		public virtual global::System.Type serializationType() {
			return typeof(global::com.alvoria.anno.trade.AITradeDefinitionVO);
		}

		/// <summary>
		/// False for objects built any other way, including those filled only by readExternal.
		/// </summary>
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}	

}
