/*
 * Adds costs, a good id and a TradeRole to the general trade message. Each setter stores only a
 * changed value and returns this cast to CreateTradeMessageVO for chaining. writeExternal and
 * readExternal handle the inherited fields first, then these three, so both must keep that order.
 * duplicate always builds a CreateTradeMessageVO and copies the inherited fields through the base
 * hooks before its own. Equality needs base equality plus the same runtime type, but the hash
 * comes only from the base.
 */
using System;


using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.trade {

	/// <summary>
	/// Message to create a trade: costs, good and trade role on top of the general trade message
	/// fields.
	/// </summary>
	public abstract class BaseCreateTradeMessageVO : global::com.alvoria.anno.trade.GeneralTradeMessageVO, global::FluorineFx.AMF3.IExternalizable, global::com.alvoria.anno.Duplicable, global::com.alvoria.anno.VODynamicType  {


		private double _costs = default(double);
		private int _goodId = default(int);
		/// <summary>
		/// Starts null, so writeExternal throws until setType has been called at least once.
		/// </summary>
		private global::com.alvoria.anno.trade.TradeRole _type = default(global::com.alvoria.anno.trade.TradeRole);

		protected BaseCreateTradeMessageVO() {
		}

		/// <summary>
		/// The cast throws InvalidCastException when the runtime type is neither
		/// CreateTradeMessageVO nor derived from it.
		/// </summary>
		public global::com.alvoria.anno.trade.CreateTradeMessageVO setCosts(double _costs) {
			bool setterThis = false;			
			// Costs compares raw bits, matching Equals, so 0.0 and -0.0 count as different values.
			if(System.BitConverter.DoubleToInt64Bits(this._costs) != System.BitConverter.DoubleToInt64Bits(_costs)) {
				this._costs = _costs;			
			}
			return (global::com.alvoria.anno.trade.CreateTradeMessageVO) this;
		}
		public double costs {
			get { return _costs;  }
			set { setCosts(value); }
		}

		public global::com.alvoria.anno.trade.CreateTradeMessageVO setGoodId(int _goodId) {
			bool setterThis = false;			
			if(this._goodId != _goodId) {
				this._goodId = _goodId;			
			}
			return (global::com.alvoria.anno.trade.CreateTradeMessageVO) this;
		}
		public int goodId {
			get { return _goodId;  }
			set { setGoodId(value); }
		}

		public global::com.alvoria.anno.trade.CreateTradeMessageVO setType(global::com.alvoria.anno.trade.TradeRole _type) {
			// The null check comes before any assignment, so the field can never be set back to
			// null through this setter.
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
			return (global::com.alvoria.anno.trade.CreateTradeMessageVO) this;
		}
		public global::com.alvoria.anno.trade.TradeRole type {
			get { return _type;  }
			set { setType(value); }
		}





		
		/// <summary>
		/// The type is checked before any bytes are written. It is sent as a TradeRole ordinal
		/// after costs and goodId, and readExternal must keep that order.
		/// </summary>
		public override void writeExternal(global::FluorineFx.AMF3.IDataOutput output)  {
			if(_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}

			base.writeExternal(output);
			output.writeDouble(_costs);
			output.writeInt(_goodId);
			// The role goes over the wire as its ordinal, so reordering TradeRole values changes
			// what earlier stored or sent messages decode to.
			output.writeInt(_type.ordinal);
		}
		
		public override void readExternal(global::FluorineFx.AMF3.IDataInput input)  {
			base.readExternal(input);
			_costs = input.readDouble();
			_goodId = input.readInt();
			// The setter's null check is skipped here, so whatever byOrdinal returns is stored as
			// it is.
			_type = global::com.alvoria.anno.trade.TradeRole.byOrdinal(input.readInt());
		}
		
		public override string toString() {
			return "CreateTradeMessageVO [super=" + base.toString() + ", costs=" + _costs + ", goodId=" + _goodId + ", type=" + _type + "]";
		}



		
		public override bool equals(System.Object obj) {
			return Equals(obj);
		}
		
		public override bool Equals(System.Object obj) {

			if(this == obj) return true;
			if(obj == null) return false;
			// The base check runs before the type check. A subclass instance never equals a plain
			// CreateTradeMessageVO, even when every field matches.
			if(!base.Equals(obj)) return false;
			if(GetType() != obj.GetType()) return false;
			
			BaseCreateTradeMessageVO other = (BaseCreateTradeMessageVO) obj;

			// Raw bits decide equality. For example, 0.0 has bits 0 and -0.0 has only the sign bit
			// set, so messages differing only there are unequal, while identical NaNs compare
			// equal.
			if(System.BitConverter.DoubleToInt64Bits(_costs) != System.BitConverter.DoubleToInt64Bits(other._costs)) return false;
			if(_goodId != other._goodId) return false;
			if(_type == null) {
				if(other._type != null) return false;
			}
			else if(!_type.Equals(other._type)) return false;

			return true;
		}
		
		public override int GetHashCode() {
			// Costs, goodId and type are left out of the hash. Messages that differ only in these
			// fields get the same hash value.
			return base.GetHashCode();
		}
		
		public override global::com.alvoria.anno.VODynamicType duplicate() {
			global::com.alvoria.anno.trade.CreateTradeMessageVO duplicate = (global::com.alvoria.anno.trade.CreateTradeMessageVO) InstantiationUtil.Instantiate(typeof(global::com.alvoria.anno.trade.CreateTradeMessageVO));
			// The flag is set before any hook runs, so the copy already reports isDuplicated() as
			// true while its fields are being filled.
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			// Runs last, after the base and own fields are copied, so subclass overrides can read
			// them.
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		/// <summary>
		/// Shallow copy of costs, goodId and type. The type reference is shared after the base
		/// message fields are copied.
		/// </summary>
		protected void duplicateValues(CreateTradeMessageVO duplicate) {
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._costs = _costs;
			duplicate._goodId = _goodId;
			duplicate._type = _type;
		}

		protected void initializeDuplicate(CreateTradeMessageVO duplicate) {
		}

		protected virtual void duplicateSubclassValues(CreateTradeMessageVO duplicate) {
		}

		public override global::System.Type serializationType() {
			return typeof(global::com.alvoria.anno.trade.CreateTradeMessageVO);
		}

		public override bool isDuplicated() {
			return duplicated;
		}
	}	

}
