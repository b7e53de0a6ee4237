using com.alvoria.anno.components;
using com.alvoria.anno.trade;
using FluorineFx.AMF3;
using com.alvoria.anno.serialization;
using System;

namespace com.alvoria.anno.communication {
	
	
	/// <summary>
	/// Trade listing query. The stream layout is amount as a double, the trade id as an int, then
	/// the trade role's ordinal.
	/// </summary>
	public abstract class BaseListTradesVO: IExternalizable, Duplicable, VODynamicType {
		
		protected bool duplicated;
		
		private double _amount;
		
		private int _tradeId;
		
		private TradeRole _type;
		
		/// <summary> Abstract base class for com.alvoria.anno.communication.ListTradesVO. </summary>
		protected BaseListTradesVO() {
		}
		
		protected static SerializationFactory serializationFactory {
			get {
				return SerializationFactory.INSTANCE;
			}
			
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public ListTradesVO setAmount(double _amount) {
			// The comparison is on a double, so assigning NaN always counts as a change. The
			// result is the same either way.
			if (this._amount != _amount) {
				this._amount = _amount;
			}
			return (ListTradesVO) this;
		}
		public double amount {
			get {
				return _amount;
			}
			set {
				setAmount(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public ListTradesVO setTradeId(int _tradeId) {
			if (this._tradeId != _tradeId) {
				this._tradeId = _tradeId;
			}
			return (ListTradesVO) this;
		}
		public int tradeId {
			get {
				return _tradeId;
			}
			set {
				setTradeId(value);
			}
		}
		
		/// <summary>Returns the instance of itself with the changes applied. 
		/// This method is chainable.</summary>
		public ListTradesVO setType(TradeRole _type) {
			// The role is the only reference field here and is required. The numeric fields
			// default to 0.
			if (_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}
			bool valueWasEqual = false;
			if (this._type == null) {
				if (_type != null) {
					this._type = _type;
				}
			} else if (valueWasEqual || !this._type.Equals(_type)) {
				this._type = _type;
			}
			// The cast requires the runtime type to be ListTradesVO or a subclass of it.
			return (ListTradesVO) this;
		}
		public TradeRole type {
			get {
				return _type;
			}
			set {
				setType(value);
			}
		}
		
		public virtual void  writeExternal(IDataOutput output) {
			
			
			// This check covers instances that never had setType called, because the field starts
			// out null.
			if (_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}
			output.writeDouble(_amount);
			output.writeInt(_tradeId);
			// The role travels as its ordinal, so reordering TradeRole changes its meaning on the
			// wire.
			output.writeInt(_type.ordinal);
		}
		
		public virtual void  readExternal(IDataInput input) {
			
			
			// The field order must mirror writeExternal: amount, trade id, role.
			_amount = input.readDouble();
			_tradeId = input.readInt();
			_type = TradeRole.byOrdinal(input.readInt());
		}
		public virtual string toString() {
			
			
			return "ListTradesVO [" + "amount=" + _amount + ", " + "tradeId=" + _tradeId + ", " + "type=" + _type + "]";
		}
		
		public virtual bool equals(System.Object obj) {
			
			return Equals(obj);
		}
		
		/// <summary>
		/// The amount is compared with !=, so a NaN amount makes an instance unequal even to a copy
		/// of itself.
		/// </summary>
		public override bool Equals(System.Object obj) {
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (GetType() != obj.GetType())
				return false;
			BaseListTradesVO other = (BaseListTradesVO) obj;
			if (_amount != other._amount)
				return false;
			if (_tradeId != other._tradeId)
				return false;
			if (_type == null) {
				if (other._type != null)
					return false;
			} else if (!_type.Equals(other._type))
				return false;
			return true;
		}
		/// <summary>
		/// Hashing is derived from amount, trade id and role.
		/// </summary>
		public override int GetHashCode() {
			int result = 17;
			result = 31 * result + (_amount == 0 ? 0 : _amount.GetHashCode());
			result = 31 * result + _tradeId;
			result = 31 * result + (_type == null ? 0 : _type.GetHashCode());
			return result;
		}
		
		protected bool writeNullableObject(System.Object value, IDataOutput output) {
			return SerializationUtils.writeNullableObject(value, output);
		}
		
		protected bool readNullableObject(IDataInput input) {
			return SerializationUtils.readNullableObject(input);
		}
		
		protected void  writeDynamicObject(VODynamicType value, IDataOutput output) {
			SerializationUtils.writeDynamicObject(value, output);
		}
		
		protected VODynamicType readDynamicObject(IDataInput input) {
			return SerializationUtils.readDynamicObject(input);
		}
		/// <summary> Duplicates this instance for the serialization protocol.</summary>
		public virtual VODynamicType duplicate() {
			// The copy is always created as ListTradesVO. The role reference is shared with the
			// original.
			ListTradesVO duplicate = (ListTradesVO) InstantiationUtil.Instantiate(typeof(com.alvoria.anno.communication.ListTradesVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary> Copies every property to the duplicate instance.</summary>
		protected void  duplicateValues(ListTradesVO duplicate) {
			
			
			duplicate._amount = _amount;
			duplicate._tradeId = _tradeId;
			duplicate._type = _type;
		}
		
		/// <summary> Prepares the duplicate instance before its properties are copied. This method is used by the 
		/// duplicate() method, which always calls the default empty constructor.
		/// </summary>
		protected void  initializeDuplicate(ListTradesVO duplicate) {
		}
		
		/// <summary> Copies the properties added by subclasses to the duplicate instance.
		/// It is used by the duplicate() method; the implementation here is empty.
		/// </summary>
		protected virtual void  duplicateSubclassValues(ListTradesVO duplicate) {
		}
		
		/// <summary> Reveals the actual type used during serialization. Override this method to 
		/// allow a different class to be used instead of this VO's type.
		/// </summary>
		public virtual System.Type serializationType() {
			return typeof(ListTradesVO);
		}
		
		public virtual bool isDuplicated() {
			return duplicated;
		}
	}
}
