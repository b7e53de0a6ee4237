using System;
using System.Linq;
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
	/// </summary>
	/// <seealso cref="com.alvoria.anno.interserver.data.vo.InterServerDataVO"/>
	public abstract class BaseInterServerDataVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		// Constant(s).
		public const int NOT_SET = -1;
		
		// Instance variable(s).
		protected bool duplicated = false;
		
		/// <summary>
		/// Null until a setter or readExternal assigns it; writeExternal sends null as an empty
		/// list, so after a round trip it becomes an empty vector rather than null.
		/// </summary>
		private flash.Vector<int> _changeListenerZoneIds;
		private bool _deleted;
		private double _expiryTime;
		private InterServerDataID _interServerId;
		/// <summary>
		/// Starts at -1, the same value as NOT_SET, so a new record carries no player lock until
		/// one is set.
		/// </summary>
		private int _lockedForPlayerId = -1;
		private bool _markedForDelete;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		protected BaseInterServerDataVO() 
		{
		}
		
		/// <summary>
		/// Stores the caller's vector itself, not a copy, so later changes the caller makes to it
		/// are not detected here. Passing null when a list is already held still goes through the
		/// element comparison.
		/// </summary>
		public InterServerDataVO setChangeListenerZoneIds(flash.Vector<int> _changeListenerZoneIds) 
		{
			bool __dirty = false;
			if (this._changeListenerZoneIds == null) {
				if (_changeListenerZoneIds != null) {
					this._changeListenerZoneIds = _changeListenerZoneIds;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (__dirty || (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(this._changeListenerZoneIds, _changeListenerZoneIds))) {
				this._changeListenerZoneIds = _changeListenerZoneIds;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerDataVO)(object)this;
		}
		
		public flash.Vector<int> changeListenerZoneIds
		{
			get
			{
				return _changeListenerZoneIds;
			}
			set
			{
				setChangeListenerZoneIds(value);
			}
		}
		public InterServerDataVO setDeleted(bool _deleted) 
		{
			if (this._deleted != _deleted) {
				this._deleted = _deleted;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerDataVO)(object)this;
		}
		
		public bool deleted
		{
			get
			{
				return _deleted;
			}
			set
			{
				setDeleted(value);
			}
		}
		public InterServerDataVO setExpiryTime(double _expiryTime) 
		{
			if (this._expiryTime != _expiryTime) {
				this._expiryTime = _expiryTime;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerDataVO)(object)this;
		}
		
		public double expiryTime
		{
			get
			{
				return _expiryTime;
			}
			set
			{
				setExpiryTime(value);
			}
		}
		public InterServerDataVO setInterServerId(InterServerDataID _interServerId) 
		{
			if (_interServerId == null) {
				throw new System.ArgumentException("interServerId cannot be null");
			}
			bool __dirty = false;
			// A duplicated id that is a different object from the current one counts as a change
			// even when it compares equal, so swapping in a fresh copy still marks the record
			// modified.
			__dirty = _interServerId.isDuplicated() && _interServerId != this._interServerId;
			if (this._interServerId == null) {
				if (_interServerId != null) {
					this._interServerId = _interServerId;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (__dirty || (!this._interServerId.Equals(_interServerId))) {
				this._interServerId = _interServerId;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerDataVO)(object)this;
		}
		
		public InterServerDataID interServerId
		{
			get
			{
				return _interServerId;
			}
			set
			{
				setInterServerId(value);
			}
		}
		public InterServerDataVO setLockedForPlayerId(int _lockedForPlayerId) 
		{
			if (this._lockedForPlayerId != _lockedForPlayerId) {
				this._lockedForPlayerId = _lockedForPlayerId;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerDataVO)(object)this;
		}
		
		public int lockedForPlayerId
		{
			get
			{
				return _lockedForPlayerId;
			}
			set
			{
				setLockedForPlayerId(value);
			}
		}
		public InterServerDataVO setMarkedForDelete(bool _markedForDelete) 
		{
			if (this._markedForDelete != _markedForDelete) {
				this._markedForDelete = _markedForDelete;
				setDirtyFlagFor_MODIFIED();
			}
			return (InterServerDataVO)(object)this;
		}
		
		public bool markedForDelete
		{
			get
			{
				return _markedForDelete;
			}
			set
			{
				setMarkedForDelete(value);
			}
		}
		
		
		/// @see FluorineFx.AMF3.IExternalizable#writeExternal(FluorineFx.AMF3.IDataOutput)
		public override void writeExternal(FluorineFx.AMF3.IDataOutput output) 
		{
			// The id is required on the wire; the null check comes before the superclass writes
			// anything, so a failure leaves the output untouched.
			if (_interServerId == null) {
				throw new System.ArgumentException("interServerId cannot be null");
			}
			base.writeExternal(output);
			
			// Count first, then one int per zone id; readExternal reads in the same order. For
			// example, [4, 9] is written as 2, 4, 9.
			output.writeInt(_changeListenerZoneIds == null ? 0 : _changeListenerZoneIds.length);
			if (_changeListenerZoneIds != null) {
				for (int i = 0; i < _changeListenerZoneIds.length; i++) {
					int zoneId = _changeListenerZoneIds[i];
					output.writeInt(zoneId);
				}
			}
			output.writeBoolean(_deleted);
			output.writeDouble(_expiryTime);
			// The class identifier is written ahead of the id so the reader knows which concrete
			// type to create before its fields arrive.
			short __interServerIdClassId = serializationFactory.getClassIdentifier(_interServerId);
			output.writeShort(__interServerIdClassId);
			if (serializationFactory.isComponent(__interServerIdClassId)) {
				((ComponentVO)(object)_interServerId).writeComponentHeader(output);
			}
			_interServerId.writeExternal(output);
			output.writeInt(_lockedForPlayerId);
			output.writeBoolean(_markedForDelete);
		}
		
		/// @see FluorineFx.AMF3.IExternalizable#readExternal(FluorineFx.AMF3.IDataInput)
		public override void readExternal(FluorineFx.AMF3.IDataInput input) 
		{
			base.readExternal(input);
			
			int arrayLength = input.readInt();
			// A negative count can only come from bad input; it is rejected before any allocation
			// or loop.
			if (arrayLength < 0) {
				throw new System.ArgumentException("Invalid changeListenerZoneIds length " + arrayLength);
			}
			System.Collections.Generic.List<int> zoneIds = new System.Collections.Generic.List<int>();
			for (int i = 0; i < arrayLength; i++) {
				int zoneId = 0;
				zoneId = input.readInt();
				zoneIds.Add(zoneId);
			}
			// The list is always replaced by a new vector here, so a zero count yields an empty
			// vector, never null.
			_changeListenerZoneIds = new flash.Vector<int>(zoneIds.Count);
			for (int i = 0; i < zoneIds.Count; i++) {
				_changeListenerZoneIds[i] = zoneIds[i];
			}
			_deleted = input.readBoolean();
			_expiryTime = input.readDouble();
			short __interServerIdClassId = input.readShort();
			// Must mirror writeExternal: component types carry a header that readComponent
			// consumes, other types are created empty and then filled by readExternal.
			if (serializationFactory.isComponent(__interServerIdClassId)) {
				_interServerId = (InterServerDataID)(object)serializationFactory.readComponent(input, __interServerIdClassId);
			}
			else {
				_interServerId = (InterServerDataID)(object)serializationFactory.instantiate(__interServerIdClassId);
			}
			((IExternalizable)_interServerId).readExternal(input);
			// These two fields are last on the wire and must stay in the same order as in
			// writeExternal.
			_lockedForPlayerId = input.readInt();
			_markedForDelete = input.readBoolean();
		}
		
		public override string toString() 
		{
			return "InterServerDataVO [super=" + base.toString() + ", changeListenerZoneIds=" + _changeListenerZoneIds + ", deleted=" + _deleted + ", expiryTime=" + _expiryTime + ", interServerId=" + _interServerId + ", lockedForPlayerId=" + _lockedForPlayerId + ", markedForDelete=" + _markedForDelete + "]";
		}
		
		public override bool equals(object obj) 
		{
			return Equals(obj);
		}
		
		public override bool Equals(object obj) 
		{
			// The superclass is compared first, then the exact runtime type, so two subclasses
			// with equal fields are still not equal.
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
			BaseInterServerDataVO other = obj as BaseInterServerDataVO;
			if (_changeListenerZoneIds == null) {
				if (other._changeListenerZoneIds != null) {
					return false;
				}
			}
			else if (!com.alvoria.anno.serialization.SerializationUtils.ListElementEquals(_changeListenerZoneIds, other._changeListenerZoneIds)) {
				return false;
			}
			if (_deleted != other._deleted) {
				return false;
			}
			if (_expiryTime != other._expiryTime) {
				return false;
			}
			if (_interServerId == null) {
				if (other._interServerId != null) {
					return false;
				}
			}
			else if (!_interServerId.Equals(other._interServerId)) {
				return false;
			}
			if (_lockedForPlayerId != other._lockedForPlayerId) {
				return false;
			}
			if (_markedForDelete != other._markedForDelete) {
				return false;
			}
			return true;
		}
		
		public override int GetHashCode() 
		{
			return base.GetHashCode();
		}
		
		
		/// <summary>
		/// Writes a value that may be null to the wire.
		/// </summary>
		/// <param name="value"> the value to be checked and written out to the wire. </param>
		/// <param name="output"> -- the raw output representation on which all serialized data are written
		///   out. </param>
		protected bool writeNullableObject(object value, FluorineFx.AMF3.IDataOutput output) {
			return com.alvoria.anno.serialization.SerializationUtils.writeNullableObject(value, output);
		}
		
		/// <summary>
		/// Reads a value that may be null from the wire.
		/// </summary>
		/// <param name="input"> -- the raw input representation from which all serialized data are read. </param>
		protected bool readNullableObject(FluorineFx.AMF3.IDataInput input) {
			return com.alvoria.anno.serialization.SerializationUtils.readNullableObject(input);
		}
		
		
		/// <summary>
		/// Dynamic objects are used for types dependent on application implementation.
		/// The serialization utilities serialize and deserialize all dynamic VO objects.
		/// </summary>
		/// <param name="value"> the value to write, allowed to be null. </param>
		/// <param name="output"> stream into which the value shall be written. </param>
		protected void writeDynamicObject(VODynamicType value, FluorineFx.AMF3.IDataOutput output) {
			com.alvoria.anno.serialization.SerializationUtils.writeDynamicObject(value, output);
		}
		
		/// <summary>
		/// Dynamic objects are used for types dependent on application implementation.
		/// The serialization utilities serialize and deserialize all dynamic VO objects.
		/// </summary>
		/// <param name="input"> stream from which the value shall be read. </param>
		protected VODynamicType readDynamicObject(FluorineFx.AMF3.IDataInput input) {
			return com.alvoria.anno.serialization.SerializationUtils.readDynamicObject(input);
		}
		
		
		/// <summary>
		/// Always creates the InterServerDataVO type, whatever the runtime type of this object.
		/// Marking it as duplicated first lets setters on other records treat it as a new instance.
		/// </summary>
		public override VODynamicType duplicate() 
		{
			InterServerDataVO duplicate = (InterServerDataVO)(object)InstantiationUtil.Instantiate(typeof(InterServerDataVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}
		
		/// <summary>
		/// Copies the properties defined in this class, bypassing the setters
		/// and dirty flags. Array variables are copied element by element (deep copy),
		/// other value objects are copied through their <code>duplicate()</code> method.
		/// 
		/// @param duplicate The duplicated object to copy values to.
		/// </summary>
		protected void duplicateValues(InterServerDataVO duplicate) {
			base.duplicateValues(duplicate);
			// A null list stays null in the copy; otherwise the elements are copied into a new
			// vector so the two records never share one.
			if (_changeListenerZoneIds != null) {
				int length = _changeListenerZoneIds.length;
				flash.Vector<int> __arrayDuplicate__ = new flash.Vector<int>(length);
				for (int i = 0; i < length; i++) {
					int _changeListenerZoneIdsDuplicate = _changeListenerZoneIds[i];
					__arrayDuplicate__[i] = _changeListenerZoneIdsDuplicate;
				}
				duplicate._changeListenerZoneIds = __arrayDuplicate__;
			}
			duplicate._deleted = _deleted;
			duplicate._expiryTime = _expiryTime;
			if (_interServerId != null) {
				// The id is duplicated so the copy can be changed without affecting this record.
				duplicate._interServerId = (InterServerDataID)(object)_interServerId.duplicate();
			}
			duplicate._lockedForPlayerId = _lockedForPlayerId;
			duplicate._markedForDelete = _markedForDelete;
		}
		
		/// <summary>
		/// This method is called by <code>duplicate()</code> before the values are copied.
		/// It should not be called separately.
		/// 
		/// @param duplicate The duplicated object to copy values to. </summary>
		protected void initializeDuplicate(InterServerDataVO duplicate) {
		}
		
		/// <summary>
		/// This method is called by <code>duplicate()</code> AFTER all the other duplicating initialisation of variables
		/// in this super-class has been performed.
		/// </summary>
		protected virtual void duplicateSubclassValues(InterServerDataVO duplicate) {
		}
		
		/// @see com.alvoria.anno.component.ComponentVO#serializationType()
		public override System.Type serializationType() 
		{
			return typeof(InterServerDataVO);
		}
		
		/// @see Duplicable#isDuplicated
		public override bool isDuplicated() {
			return duplicated;
		}
	}
}
