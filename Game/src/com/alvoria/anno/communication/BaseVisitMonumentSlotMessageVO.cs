/*
 * Carries a message about visiting a monument slot: an effect duration, island, zone, slot entity
 * and monument definition numbers, and one required item. The item is the only field that can be
 * null in memory, and both setItem and writeExternal refuse null, so the item must be set before
 * the message is written. writeExternal and readExternal keep the same fixed field order, with no
 * presence marker for the item. duplicate produces a VisitMonumentSlotMessageVO holding its own
 * duplicated item. Equals includes the item, but GetHashCode does not.
 */
using System;
using FluorineFx.AMF3;
using com.alvoria.anno.component;
using com.alvoria.anno.consumption;
using com.alvoria.anno.item;
using com.alvoria.anno.serialization;
using flash;
using com.alvoria.anno.communication;

namespace com.alvoria.anno.communication
{
	public abstract class BaseVisitMonumentSlotMessageVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Builds a VisitMonumentSlotMessageVO, flags it as duplicated, copies the base fields,
		/// then runs the subclass hook last.
		/// </summary>
		public virtual VODynamicType duplicate ()
		{
			var duplicate = (VisitMonumentSlotMessageVO) InstantiationUtil.Instantiate (typeof(VisitMonumentSlotMessageVO));
			duplicate.duplicated = true;
			initializeDuplicate (duplicate);
			duplicateValues (duplicate);
			duplicateSubclassValues (duplicate);
			return duplicate;
		}

		/// <summary>
		/// The item is copied through its own duplicate, so the two messages do not hold the same
		/// item object. All other fields are values and are assigned directly.
		/// </summary>
		protected void duplicateValues (VisitMonumentSlotMessageVO duplicate)
		{
			duplicate._effectDuration = _effectDuration;
			duplicate._islandId = _islandId;
			if (_item != null) {
				duplicate._item = (ItemVO)_item.duplicate ();
			}
			duplicate._monumentDefinitionId = _monumentDefinitionId;
			duplicate._slotEntityId = _slotEntityId;
			duplicate._zoneId = _zoneId;
		}

		protected void initializeDuplicate (VisitMonumentSlotMessageVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues (VisitMonumentSlotMessageVO duplicate)
		{
		}

		public virtual System.Type serializationType ()
		{
			return typeof(VisitMonumentSlotMessageVO);
		}

		public virtual bool isDuplicated ()
		{
			return duplicated;
		}

		/// <summary>
		/// Set on copies made by duplicate. setItem on another message checks it on the incoming
		/// item.
		/// </summary>
		protected bool duplicated;

		private double _effectDuration;

		private int _islandId;

		private ItemVO _item;

		private int _monumentDefinitionId;

		private int _slotEntityId;

		private int _zoneId;

		protected static SerializationFactory serializationFactory { 
			get { 
				return SerializationFactory.INSTANCE;
			}
		}

		protected BaseVisitMonumentSlotMessageVO ()
		{
		}

		public VisitMonumentSlotMessageVO setEffectDuration (double _effectDuration)
		{
			bool shouldSet = false;
			// The != test on doubles never treats NaN as equal, so a NaN argument is assigned on
			// every call. Any other equal value is skipped.
			if (this._effectDuration != _effectDuration) {
				this._effectDuration = _effectDuration;
			}
			return (VisitMonumentSlotMessageVO)this;
		}

		public double effectDuration {
			get { return _effectDuration; }
			set { setEffectDuration (value); }
		}

		public VisitMonumentSlotMessageVO setIslandId (int _islandId)
		{
			bool shouldSet = false;
			if (this._islandId != _islandId) {
				this._islandId = _islandId;
			}
			return (VisitMonumentSlotMessageVO)this;
		}

		public int islandId {
			get { return _islandId; }
			set { setIslandId (value); }
		}

		public VisitMonumentSlotMessageVO setItem (ItemVO _item)
		{
			if (_item == null) {
				throw new System.ArgumentException ("item cannot be null");
			}
			bool shouldSet = false;
			// A duplicated item that is not the held instance replaces it even when Equals says
			// they match. An item not made by duplicate replaces the held one only when Equals is
			// false. For example, while holding I1, passing a duplicate of I1 stores the
			// duplicate, but passing I1 again stores nothing new.
			shouldSet = _item.isDuplicated () && _item != this._item;
			if (this._item == null) {
				if (_item != null) {
					this._item = _item;
				}
			} else {
				if (shouldSet || !this._item.Equals (_item)) {
					this._item = _item;
				}
			}
			return (VisitMonumentSlotMessageVO)this;
		}

		public ItemVO item {
			get { return _item; }
			set { setItem (value); }
		}

		public VisitMonumentSlotMessageVO setMonumentDefinitionId (int _monumentDefinitionId)
		{
			bool shouldSet = false;
			if (this._monumentDefinitionId != _monumentDefinitionId) {
				this._monumentDefinitionId = _monumentDefinitionId;
			}
			return (VisitMonumentSlotMessageVO)this;
		}

		public int monumentDefinitionId {
			get { return _monumentDefinitionId; }
			set { setMonumentDefinitionId (value); }
		}

		public VisitMonumentSlotMessageVO setSlotEntityId (int _slotEntityId)
		{
			bool shouldSet = false;
			if (this._slotEntityId != _slotEntityId) {
				this._slotEntityId = _slotEntityId;
			}
			return (VisitMonumentSlotMessageVO)this;
		}

		public int slotEntityId {
			get { return _slotEntityId; }
			set { setSlotEntityId (value); }
		}

		public VisitMonumentSlotMessageVO setZoneId (int _zoneId)
		{
			bool shouldSet = false;
			if (this._zoneId != _zoneId) {
				this._zoneId = _zoneId;
			}
			return (VisitMonumentSlotMessageVO)this;
		}

		public int zoneId {
			get { return _zoneId; }
			set { setZoneId (value); }
		}

		/// <summary>
		/// The stream layout is a double duration, an int island, a short item class id, a
		/// component header when that id is a component, the item body, and then int monument
		/// definition, slot entity and zone ids. There is no presence marker for the item, which is
		/// why it must be non-null. readExternal reads the same sequence.
		/// </summary>
		public virtual void writeExternal (IDataOutput output)
		{
			if (_item == null) {
				throw new System.ArgumentException ("item cannot be null");
			}
			output.writeDouble (_effectDuration);
			output.writeInt (_islandId);
			var _itemClassIdentifier = serializationFactory.getClassIdentifier (_item);
			output.writeShort (_itemClassIdentifier);
			if (serializationFactory.isComponent (_itemClassIdentifier)) {
				_item.writeComponentHeader (output);
			}
			_item.writeExternal (output);
			output.writeInt (_monumentDefinitionId);
			output.writeInt (_slotEntityId);
			output.writeInt (_zoneId);
		}

		public virtual void readExternal (IDataInput input)
		{
			_effectDuration = input.readDouble ();
			_islandId = input.readInt ();
			// The item is always expected on the stream. A component id goes through readComponent
			// and any other id is instantiated. The item then reads its own body before the
			// remaining ints.
			var _itemClassIdentifier = input.readShort ();
			if (serializationFactory.isComponent (_itemClassIdentifier)) {
				_item = (ItemVO)serializationFactory.readComponent (input, _itemClassIdentifier);
			} else {
				_item = (ItemVO)serializationFactory.instantiate (_itemClassIdentifier);
			}
			((IExternalizable)_item).readExternal (input);
			_monumentDefinitionId = input.readInt ();
			_slotEntityId = input.readInt ();
			_zoneId = input.readInt ();
		}

		public virtual string toString ()
		{
			return "VisitMonumentSlotMessageVO [effectDuration=" + _effectDuration + ", islandId="
			+ _islandId + ", item=" + _item + ", monumentDefinitionId=" + _monumentDefinitionId
			+ ", slotEntityId=" + _slotEntityId + ", zoneId=" + _zoneId + "]";
		}

		public virtual bool equals (object obj)
		{
			return this.Equals (obj);
		}

		public override bool Equals (object obj)
		{
			if (this == obj) {
				return true;
			}
			if (obj == null) {
				return false;
			}
			if (this.GetType () != obj.GetType ()) {
				return false;
			}
			var other = (BaseVisitMonumentSlotMessageVO)obj;
			// Because the duration uses plain !=, two distinct messages that both hold NaN are not
			// Equal. The same instance still equals itself through the reference check above.
			if (_effectDuration != other._effectDuration) {
				return false;
			}
			if (_islandId != other._islandId) {
				return false;
			}
			if (_item == null) {
				if (other._item != null) {
					return false;
				}
			} else {
				if (!_item.Equals (other._item)) {
					return false;
				}
			}
			if (_monumentDefinitionId != other._monumentDefinitionId) {
				return false;
			}
			if (_slotEntityId != other._slotEntityId) {
				return false;
			}
			if (_zoneId != other._zoneId) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hash built from the simple fields Equals compares (not its lists or nested objects),
		/// so equal instances hash alike.
		/// </summary>
		public override int GetHashCode ()
		{
			// Example: with every field zero the result is 17*31^5 = 486695567, since 0.0 hashes
			// to 0. Unchecked lets larger inputs wrap instead of throwing.
			unchecked
			{
				int result = 17;
				result = 31 * result + _effectDuration.GetHashCode();
				result = 31 * result + _islandId;
				result = 31 * result + _monumentDefinitionId;
				result = 31 * result + _slotEntityId;
				result = 31 * result + _zoneId;
				return result;
			}
		}

		protected bool writeNullableObject (object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject (value, output);
		}

		protected bool readNullableObject (IDataInput input)
		{
			return SerializationUtils.readNullableObject (input);
		}

		protected void writeDynamicObject (VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject (value, output);
		}

		protected VODynamicType readDynamicObject (IDataInput input)
		{
			return SerializationUtils.readDynamicObject (input);
		}
	}
}
