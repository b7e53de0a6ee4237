/*
 * Holds the inter-server data for a ship on top of the InterServerDataVO fields: its lean state,
 * its entity and zone ids, the id of a trade and a used flag. Each fluent setter stores a value
 * only when it differs from the current one and then raises the MODIFIED dirty flag, returning the
 * instance typed as InterServerShipVO so calls can be chained. writeExternal and readExternal
 * append these fields after the superclass data in one fixed order, which both sides must keep in
 * step. duplicate builds a new InterServerShipVO and copies the superclass fields and then these,
 * bypassing the setters and dirty flags.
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
	/// @see com.alvoria.anno.interserver.data.vo.InterServerShipVO
	/// </summary>
	public abstract class BaseInterServerShipVO : InterServerDataVO, IExternalizable, Duplicable, VODynamicType
	{
		// Instance variable(s).
		private LeanState _leanState;
		/// <summary>
		/// Both ids start at zero because they have no initializer, unlike lockedForPlayerId in the
		/// data VO, which starts at -1; the setters place no range on them.
		/// </summary>
		private int _shipEntityId;
		private int _shipZoneId;
		/// <summary>
		/// A reference to another inter-server record; it is serialized with its class id so the
		/// reader can rebuild the concrete type.
		/// </summary>
		private InterServerDataID _tradeId;
		private bool _used;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		protected BaseInterServerShipVO() 
		{
		}
		
		/// <summary>
		/// Null is rejected up front, so this setter can never put the lean state back to null. The
		/// first non-null value is always taken and marks the object modified; later calls mark it
		/// only when Equals reports a different state.
		/// </summary>
		public InterServerShipVO setLeanState(LeanState _leanState) 
		{
			if (_leanState == null) {
				throw new System.ArgumentException("leanState cannot be null");
			}
			bool __dirty = false;
			if (this._leanState == null) {
				if (_leanState != null) {
					this._leanState = _leanState;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (__dirty || (!this._leanState.Equals(_leanState))) {
				this._leanState = _leanState;
				setDirtyFlagFor_MODIFIED();
			}
			// The double cast through object lets this abstract base return itself as the concrete
			// subclass type for chaining.
			return (InterServerShipVO)(object)this;
		}
		
		public LeanState leanState
		{
			get
			{
				return _leanState;
			}
			set
			{
				setLeanState(value);
			}
		}
		public InterServerShipVO setShipEntityId(int _shipEntityId) 
		{
			if (this._shipEntityId != _shipEntityId) {
				this._shipEntityId = _shipEntityId;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerShipVO)(object)this;
		}
		
		public int shipEntityId
		{
			get
			{
				return _shipEntityId;
			}
			set
			{
				setShipEntityId(value);
			}
		}
		public InterServerShipVO setShipZoneId(int _shipZoneId) 
		{
			if (this._shipZoneId != _shipZoneId) {
				this._shipZoneId = _shipZoneId;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerShipVO)(object)this;
		}
		
		public int shipZoneId
		{
			get
			{
				return _shipZoneId;
			}
			set
			{
				setShipZoneId(value);
			}
		}
		public InterServerShipVO setTradeId(InterServerDataID _tradeId) 
		{
			if (_tradeId == null) {
				throw new System.ArgumentException("tradeId cannot be null");
			}
			bool __dirty = false;
			// A duplicated id that is a different reference counts as a change even when Equals
			// says the two ids match. Swapping in a fresh copy therefore still replaces the field
			// and sets the dirty flag, while passing the same instance again does not.
			__dirty = _tradeId.isDuplicated() && _tradeId != this._tradeId;
			if (this._tradeId == null) {
				if (_tradeId != null) {
					this._tradeId = _tradeId;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (__dirty || (!this._tradeId.Equals(_tradeId))) {
				this._tradeId = _tradeId;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerShipVO)(object)this;
		}
		
		public InterServerDataID tradeId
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
		public InterServerShipVO setUsed(bool _used) 
		{
			if (this._used != _used) {
				this._used = _used;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerShipVO)(object)this;
		}
		
		public bool used
		{
			get
			{
				return _used;
			}
			set
			{
				setUsed(value);
			}
		}
		
		
		/// @see FluorineFx.AMF3.IExternalizable#writeExternal(FluorineFx.AMF3.IDataOutput)
		public override void writeExternal(FluorineFx.AMF3.IDataOutput output) 
		{
			// Both reference fields are required on the wire. Checking them before
			// base.writeExternal means nothing at all is written when either one is missing.
			if (_leanState == null) {
				throw new System.ArgumentException("leanState cannot be null");
			}
			if (_tradeId == null) {
				throw new System.ArgumentException("tradeId cannot be null");
			}
			base.writeExternal(output);
			
			// The lean state goes out as its ordinal and comes back through LeanState.byOrdinal,
			// so the ordinals must stay the same on both ends.
			output.writeInt(_leanState.ordinal);
			output.writeInt(_shipEntityId);
			output.writeInt(_shipZoneId);
			// The class identifier is written first so the reader can pick the concrete type;
			// component types also carry a component header ahead of their own fields.
			short __tradeIdClassId = serializationFactory.getClassIdentifier(_tradeId);
			output.writeShort(__tradeIdClassId);
			if (serializationFactory.isComponent(__tradeIdClassId)) {
				((ComponentVO)(object)_tradeId).writeComponentHeader(output);
			}
			_tradeId.writeExternal(output);
			output.writeBoolean(_used);
		}
		
		/// @see FluorineFx.AMF3.IExternalizable#readExternal(FluorineFx.AMF3.IDataInput)
		public override void readExternal(FluorineFx.AMF3.IDataInput input) 
		{
			base.readExternal(input);
			
			// Fields are read in exactly the order writeExternal wrote them. byOrdinal throws for
			// an unknown ordinal, which aborts the whole read.
			_leanState = LeanState.byOrdinal(input.readInt());
			_shipEntityId = input.readInt();
			_shipZoneId = input.readInt();
			short __tradeIdClassId = input.readShort();
			// Component class ids are built through readComponent and others through a plain
			// instantiate; in both cases the object then reads its own fields from the stream.
			if (serializationFactory.isComponent(__tradeIdClassId)) {
				_tradeId = (InterServerDataID)(object)serializationFactory.readComponent(input, __tradeIdClassId);
			}
			else {
				_tradeId = (InterServerDataID)(object)serializationFactory.instantiate(__tradeIdClassId);
			}
			((IExternalizable)_tradeId).readExternal(input);
			_used = input.readBoolean();
		}
		
		public override string toString() 
		{
			return "InterServerShipVO [super=" + base.toString() + ", leanState=" + _leanState + ", shipEntityId=" + _shipEntityId + ", shipZoneId=" + _shipZoneId + ", tradeId=" + _tradeId + ", used=" + _used + "]";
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
			// The superclass fields must match first, then the exact runtime type, so a ship VO
			// never equals an instance of another subclass.
			if (!base.Equals(obj)) {
				return false;
			}
			if (this.GetType() != obj.GetType()) {
				return false;
			}
			BaseInterServerShipVO other = obj as BaseInterServerShipVO;
			if (_leanState == null) {
				if (other._leanState != null) {
					return false;
				}
			}
			else if (!_leanState.Equals(other._leanState)) {
				return false;
			}
			if (_shipEntityId != other._shipEntityId) {
				return false;
			}
			if (_shipZoneId != other._shipZoneId) {
				return false;
			}
			if (_tradeId == null) {
				if (other._tradeId != null) {
					return false;
				}
			}
			else if (!_tradeId.Equals(other._tradeId)) {
				return false;
			}
			if (_used != other._used) {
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
			// Always creates the concrete InterServerShipVO type and marks it as a duplicate
			// before any values are copied.
			InterServerShipVO duplicate = (InterServerShipVO)(object)InstantiationUtil.Instantiate(typeof(InterServerShipVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary>
		/// Copies the properties defined in this class and its superclass, bypassing the setters
		/// and dirty flags. Value objects are copied through their <code>duplicate()</code> method.
		/// 
		/// @param duplicate The duplicated object to copy values to.
		/// </summary>
		protected void duplicateValues(InterServerShipVO duplicate) {
			// Make sure the superclass initializeDuplicate() is called first with duplicate
			base.initializeDuplicate(duplicate);
			// duplicate() binds to this class's own overloads, so the superclass initialize, copy
			// and hook steps are run explicitly here, in the same order, before this class's
			// fields.
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			// LeanState values are shared static instances, so copying the reference is enough;
			// the trade id, by contrast, is deep-copied through its own duplicate().
			duplicate._leanState = _leanState;
			duplicate._shipEntityId = _shipEntityId;
			duplicate._shipZoneId = _shipZoneId;
			if (_tradeId != null) {
				// A null trade id is left unset on the copy.
				duplicate._tradeId = (InterServerDataID)(object)_tradeId.duplicate();
			}
			duplicate._used = _used;
		}
		
		/// <summary>
		/// This method is called by <code>duplicate()</code> before the values are copied.
		/// It should not be called separately.
		/// 
		/// @param duplicate The duplicated object to copy values to. </summary>
		protected void initializeDuplicate(InterServerShipVO duplicate) {
		}
		
		/// <summary>
		/// This method is called by <code>duplicate()</code> AFTER all the other duplicating initialisation of variables
		/// in this super-class has been performed.
		/// </summary>
		protected virtual void duplicateSubclassValues(InterServerShipVO duplicate) {
		}
		
		/// @see com.alvoria.anno.component.ComponentVO#serializationType()
		public override System.Type serializationType() 
		{
			return typeof(InterServerShipVO);
		}
		
		/// @see Duplicable#isDuplicated
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
