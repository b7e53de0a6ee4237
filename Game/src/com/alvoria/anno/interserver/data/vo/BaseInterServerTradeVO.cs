/*
 * Holds the inter-server data for one trade on top of the InterServerDataVO fields: amount, costs,
 * owner zone, player type, a numeric trade id and a trade role. Each fluent setter stores a value
 * only when it differs from the current one and then raises the MODIFIED dirty flag, returning the
 * instance as InterServerTradeVO for chaining. Serialization appends the six fields after the
 * superclass data, and the two enumerations are sent as ordinals. duplicate creates an
 * InterServerTradeVO and copies the superclass fields before these, without going through the
 * setters.
 */
using System;
using System.Xml.Serialization;
using FluorineFx;
using FluorineFx.AMF3;
using com.alvoria.anno.interserver.data.vo;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;

namespace com.alvoria.anno.interserver.data.vo
{
	/// <summary>
	/// Abstract superclass containing fields and methods
	/// that implement serialization/deserialization and fluent setters.
	/// @see com.alvoria.anno.interserver.data.vo.InterServerTradeVO
	/// </summary>
	public abstract class BaseInterServerTradeVO : InterServerDataVO, IExternalizable, Duplicable, VODynamicType
	{
		// Instance variable(s).
		private double _amount;
		/// <summary>
		/// Costs is compared by raw bit pattern, both in its setter and in Equals; amount uses
		/// plain numeric comparison.
		/// </summary>
		private double _costs;
		private int _ownerZoneId;
		private com.alvoria.anno.player.PlayerType _playerType;
		/// <summary>
		/// A plain integer here, unlike the InterServerDataID reference that the ship VO holds
		/// under the same name.
		/// </summary>
		private int _tradeId;
		private com.alvoria.anno.trade.TradeRole _type;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		protected BaseInterServerTradeVO() 
		{
		}
		
		/// <summary>
		/// Numeric comparison means that setting NaN over NaN still counts as a change, because NaN
		/// never equals itself, while switching 0.0 to -0.0 does not.
		/// </summary>
		public InterServerTradeVO setAmount(double _amount) 
		{
			if (this._amount != _amount) {
				this._amount = _amount;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerTradeVO)(object)this;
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
		public InterServerTradeVO setCosts(double _costs) 
		{
			// Bit comparison reverses both cases: an identical NaN over NaN is no change, but 0.0
			// to -0.0 is a change, because their bit patterns differ.
			if (System.BitConverter.DoubleToInt64Bits(this._costs) != System.BitConverter.DoubleToInt64Bits(_costs)) {
				this._costs = _costs;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerTradeVO)(object)this;
		}
		
		public double costs
		{
			get
			{
				return _costs;
			}
			set
			{
				setCosts(value);
			}
		}
		public InterServerTradeVO setOwnerZoneId(int _ownerZoneId) 
		{
			if (this._ownerZoneId != _ownerZoneId) {
				this._ownerZoneId = _ownerZoneId;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerTradeVO)(object)this;
		}
		
		public int ownerZoneId
		{
			get
			{
				return _ownerZoneId;
			}
			set
			{
				setOwnerZoneId(value);
			}
		}
		public InterServerTradeVO setPlayerType(com.alvoria.anno.player.PlayerType _playerType) 
		{
			// Null is rejected up front. The first non-null value is always taken and marks the
			// object modified; later values mark it only when Equals reports a difference.
			if (_playerType == null) {
				throw new System.ArgumentException("playerType cannot be null");
			}
			bool __dirty = false;
			if (this._playerType == null) {
				if (_playerType != null) {
					this._playerType = _playerType;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (__dirty || (!this._playerType.Equals(_playerType))) {
				this._playerType = _playerType;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerTradeVO)(object)this;
		}
		
		public com.alvoria.anno.player.PlayerType playerType
		{
			get
			{
				return _playerType;
			}
			set
			{
				setPlayerType(value);
			}
		}
		public InterServerTradeVO setTradeId(int _tradeId) 
		{
			if (this._tradeId != _tradeId) {
				this._tradeId = _tradeId;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerTradeVO)(object)this;
		}
		
		public int tradeId
		{
			get
			{
				return _tradeId;
			}
			set
			{
				setTradeId(value);
			}
		}
		public InterServerTradeVO setType(com.alvoria.anno.trade.TradeRole _type) 
		{
			// Same rule as for playerType: null throws, and an equal role leaves the dirty flag
			// untouched.
			if (_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}
			bool __dirty = false;
			if (this._type == null) {
				if (_type != null) {
					this._type = _type;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (__dirty || (!this._type.Equals(_type))) {
				this._type = _type;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerTradeVO)(object)this;
		}
		
		public com.alvoria.anno.trade.TradeRole type
		{
			get
			{
				return _type;
			}
			set
			{
				setType(value);
			}
		}
		
		
		/// @see FluorineFx.AMF3.IExternalizable#writeExternal(FluorineFx.AMF3.IDataOutput)
		public override void writeExternal(FluorineFx.AMF3.IDataOutput output) 
		{
			// Both enumerations are required because they are sent as ordinals. The check runs
			// before base.writeExternal, so a failing object writes nothing.
			if (_playerType == null) {
				throw new System.ArgumentException("playerType cannot be null");
			}
			if (_type == null) {
				throw new System.ArgumentException("type cannot be null");
			}
			base.writeExternal(output);
			
			// Two doubles and then four ints, in this order. readExternal must read them the same
			// way, so any new field has to go at the same position on both sides.
			output.writeDouble(_amount);
			output.writeDouble(_costs);
			output.writeInt(_ownerZoneId);
			output.writeInt(_playerType.ordinal);
			output.writeInt(_tradeId);
			output.writeInt(_type.ordinal);
		}
		
		/// @see FluorineFx.AMF3.IExternalizable#readExternal(FluorineFx.AMF3.IDataInput)
		public override void readExternal(FluorineFx.AMF3.IDataInput input) 
		{
			base.readExternal(input);
			
			_amount = input.readDouble();
			_costs = input.readDouble();
			_ownerZoneId = input.readInt();
			// byOrdinal turns the stored int back into a PlayerType and throws for an unknown
			// value; the numeric fields are read without any range checks.
			_playerType = com.alvoria.anno.player.PlayerType.byOrdinal(input.readInt());
			_tradeId = input.readInt();
			_type = com.alvoria.anno.trade.TradeRole.byOrdinal(input.readInt());
		}
		
		public override string toString() 
		{
			return "InterServerTradeVO [super=" + base.toString() + ", amount=" + _amount + ", costs=" + _costs + ", ownerZoneId=" + _ownerZoneId + ", playerType=" + _playerType + ", tradeId=" + _tradeId + ", type=" + _type + "]";
		}
		
		public override bool equals(object obj) 
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj) 
		{
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (!base.Equals(obj)) {
				return false;
			}
			if (this.GetType() != obj.GetType()) {
				return false;
			}
			BaseInterServerTradeVO other = obj as BaseInterServerTradeVO;
			if (_amount != other._amount) {
				return false;
			}
			// As in the setters, costs compares by bits while amount compares numerically. Two
			// objects that both hold NaN costs can therefore be equal, while two that both hold
			// NaN amounts never are.
			if (System.BitConverter.DoubleToInt64Bits(_costs) != System.BitConverter.DoubleToInt64Bits(other._costs)) {
				return false;
			}
			if (_ownerZoneId != other._ownerZoneId) {
				return false;
			}
			if (_playerType == null) {
				if (other._playerType != null) {
					return false;
				}
			}
			else if (!_playerType.Equals(other._playerType)) {
				return false;
			}
			if (_tradeId != other._tradeId) {
				return false;
			}
			if (_type == null) {
				if (other._type != null) {
					return false;
				}
			}
			else if (!_type.Equals(other._type)) {
				return false;
			}
			return true;
		}
		
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		
		
		
		public override VODynamicType duplicate() 
		{
			// Always creates the concrete InterServerTradeVO type and flags it as a duplicate
			// before copying.
			InterServerTradeVO duplicate = (InterServerTradeVO)(object)InstantiationUtil.Instantiate(typeof(InterServerTradeVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary>
		/// Copies the properties defined in this class and its superclass, bypassing the setters
		/// and dirty flags.
		/// 
		/// @param duplicate The duplicated object to copy values to.
		/// </summary>
		protected void duplicateValues(InterServerTradeVO duplicate) {
			// Make sure the superclass initializeDuplicate() is called first with duplicate
			base.initializeDuplicate(duplicate);
			// duplicate() binds to this class's overloads, so the superclass initialize, copy and
			// hook steps are called here explicitly, ahead of this class's fields.
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			duplicate._amount = _amount;
			duplicate._costs = _costs;
			duplicate._ownerZoneId = _ownerZoneId;
			// playerType and type are assigned by reference rather than duplicated.
			duplicate._playerType = _playerType;
			duplicate._tradeId = _tradeId;
			duplicate._type = _type;
		}
		
		/// <summary>
		/// This method is called by <code>duplicate()</code> before the values are copied.
		/// It should not be called separately.
		/// 
		/// @param duplicate The duplicated object to copy values to. </summary>
		protected void initializeDuplicate(InterServerTradeVO duplicate) {
		}
		
		/// <summary>
		/// This method is called by <code>duplicate()</code> AFTER all the other duplicating initialisation of variables
		/// in this super-class has been performed.
		/// </summary>
		protected virtual void duplicateSubclassValues(InterServerTradeVO duplicate) {
		}
		
		/// @see com.alvoria.anno.component.ComponentVO#serializationType()
		public override System.Type serializationType() 
		{
			// Reports the concrete InterServerTradeVO type, not this abstract base, as the
			// serialization type.
			return typeof(InterServerTradeVO);
		}
		
		/// @see Duplicable#isDuplicated
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
