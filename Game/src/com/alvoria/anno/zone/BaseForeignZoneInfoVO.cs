/*
 * Carries another player's zone as a PlayerInfoVO plus a Vector of ForeignSlotInfoVO entries.
 * writeExternal sends the player as a short class id, an optional component header and its own
 * data, then an int count and each slot behind a null marker with the same id, header and data
 * layout. readExternal reverses this and asks SerializationFactory, for each id, whether to call
 * readComponent or instantiate before the object reads its own fields. Setters reject null and
 * replace a stored value only when it differs, and duplicate deep-copies the player and every slot
 * into a fresh ForeignZoneInfoVO.
 */
using com.alvoria.anno.serialization;
using com.alvoria.anno.trade;
using FluorineFx.AMF3;
using flash;

namespace com.alvoria.anno.zone
{
	
	
	
	/// <summary>
	/// Abstract base for another player's zone: the owner's info plus an ordered list of slots,
	/// some of which may be null.
	/// </summary>
	public abstract class BaseForeignZoneInfoVO : IExternalizable, Duplicable, VODynamicType
	{
		/// <summary>
		/// Every class id written or resolved in this class goes through this singleton, so the
		/// writer and the reader need the same id mapping.
		/// </summary>
		protected static SerializationFactory serializationFactory {
			get { return SerializationFactory.INSTANCE; }
		}
		
		
		
		
		/// <summary>
		/// True only on objects built by duplicate; setPlayerInfo reads the same flag on the
		/// PlayerInfoVO it is given.
		/// </summary>
		protected bool duplicated;
		
		private PlayerInfoVO _playerInfo;
		/// <summary>
		/// Starts as an empty Vector, so a new zone writes a slot count of 0 without any setSlots
		/// call, while playerInfo has no default and must be set before writeExternal.
		/// </summary>
		private Vector<ForeignSlotInfoVO> _slots = new Vector<ForeignSlotInfoVO>();
	
		protected BaseForeignZoneInfoVO()
		{
		}


		
		public ForeignZoneInfoVO setPlayerInfo(PlayerInfoVO _playerInfo)		
		{
			if (_playerInfo == null) {
				throw new global::System.ArgumentException("playerInfo cannot be null");
			}
			bool changed = false;
			// A different instance that is itself a copy always replaces the stored one, even if
			// it compares equal.
			changed |= (_playerInfo != null) && (_playerInfo.isDuplicated() && (_playerInfo != this._playerInfo));
			// Reached only with a non-null argument; when nothing is stored yet it is taken
			// directly, without any equality check.
			if (this._playerInfo == null) 
			{
				if (_playerInfo != null) 
				{
					this._playerInfo = _playerInfo;					
				}
			} 
			else if ((changed || (!this._playerInfo.Equals(_playerInfo)))) 
			{
				this._playerInfo = _playerInfo;				
			}
			return (ForeignZoneInfoVO)this;
		}
		public PlayerInfoVO playerInfo
		{
			get { return _playerInfo; }
			set { setPlayerInfo(value); }
		}
		public ForeignZoneInfoVO setSlots(Vector<ForeignSlotInfoVO> _slots)		
		{
			if (_slots == null) {
				throw new global::System.ArgumentException("slots cannot be null");
			}
			bool changed = false;
			// ListElementEquals compares element by element, so passing an equal list keeps the
			// old Vector reference; an unequal list is stored by reference, not copied, and later
			// edits to it show through this object.
			if (this._slots == null) 
			{
				if (_slots != null) 
				{
					this._slots = _slots;					
				}
			} 
			else if ((changed || (!SerializationUtils.ListElementEquals<ForeignSlotInfoVO>(this._slots, _slots)))) 
			{
				this._slots = _slots;				
			}
			return (ForeignZoneInfoVO)this;
		}
		public Vector<ForeignSlotInfoVO> slots
		{
			get { return _slots; }
			set { setSlots(value); }
		}
		
		
		

		public virtual void writeExternal(IDataOutput output)
		{
			if (_playerInfo == null) {
				throw new global::System.ArgumentException("playerInfo cannot be null");
			}
			if (_slots == null) {
				throw new global::System.ArgumentException("slots cannot be null");
			}

			// The owner has no null marker, unlike the slots, so the reader always expects an id
			// followed by player data.
			int identifier = serializationFactory.getClassIdentifier(_playerInfo);
			// The id is cast to short, so only ids within -32768..32767 survive; readShort on the
			// other side gives back the same value.
			output.writeShort(((short)(identifier)));
			// For component ids a header is written before the object's fields; the read side
			// sends such ids to readComponent instead of instantiate.
			if (serializationFactory.isComponent(identifier)) {
				((global::com.alvoria.anno.component.ComponentVO)(object)_playerInfo).writeComponentHeader (output);
			}
			_playerInfo.writeExternal(output);
			// Writes the count even when elements are null; each element then carries its own null
			// marker.
			output.writeInt((_slots == null) ? 0 : _slots.length);
			if (_slots != null) {
				foreach (ForeignSlotInfoVO _slotsValue in _slots) {
				// writeNullableObject returns whether the slot is present; when it returns false
				// only the marker is written and the loop moves on.
				if (writeNullableObject(_slotsValue, output)) {
					int identifierValue = serializationFactory.getClassIdentifier(_slotsValue);
					output.writeShort(((short)(identifierValue)));
					if (serializationFactory.isComponent(identifierValue)) {
						((global::com.alvoria.anno.component.ComponentVO)(object)_slotsValue).writeComponentHeader (output);
					}
					_slotsValue.writeExternal(output);
				}
				}
			}
		}

		public virtual void readExternal(IDataInput input)
		{

			// No null marker is read first, matching writeExternal, which always writes a player.
			int identifier  = input.readShort();

            if (serializationFactory.isComponent(identifier))
            {
                _playerInfo = (PlayerInfoVO)serializationFactory.readComponent(input, identifier);
            }
            else
            {
                _playerInfo = (PlayerInfoVO)serializationFactory.instantiate(identifier);
            }
			// The factory returns an unfilled object that reads its own fields next, so its
			// readExternal must consume exactly what its writeExternal produced or every later
			// slot is misread.
			_playerInfo.readExternal(input);
			int _slotsLength = input.readInt();			
			// A negative count from the stream is rejected before any slot is read.
			if (_slotsLength < 0) {
				throw new global::System.ArgumentException("slots length cannot be negative");
			}
			// Slots are collected first and then copied into a Vector sized to the final count.
			global::System.Collections.Generic.List<ForeignSlotInfoVO> _slotsRead = new global::System.Collections.Generic.List<ForeignSlotInfoVO>();
			// With a count of 0 the loop is skipped and slots ends up as an empty Vector, not
			// null.
			for (int _slotsIndex = 0; _slotsIndex < _slotsLength; _slotsIndex++) {
				ForeignSlotInfoVO _slotsValue = null;
				if (readNullableObject (input)) {
					int identifierValue  = input.readShort();

                    if (serializationFactory.isComponent(identifierValue))
                    {
                        _slotsValue = (ForeignSlotInfoVO)serializationFactory.readComponent(input, identifierValue);
                    }
                    else
                    {
                        _slotsValue = (ForeignSlotInfoVO)serializationFactory.instantiate(identifierValue);
                    }
					_slotsValue.readExternal(input);
				}
				// Null entries are kept, so slot positions in the list match the stream order.
				_slotsRead.Add(_slotsValue);
			}
			// The Vector is created with the final count, so indexed assignment fills positions 0
			// to count - 1; for example, a count of 3 whose middle marker is absent yields slot,
			// null, slot.
			_slots = new Vector<ForeignSlotInfoVO>(_slotsRead.Count);
			for (int _slotsIndex = 0; _slotsIndex < _slotsRead.Count; _slotsIndex++) {
				_slots[_slotsIndex] =(_slotsRead[_slotsIndex]);
			}
		}

		public virtual string toString()
		{
			// Concatenates the Vector itself, so the slot text depends on Vector's own string
			// conversion.
			return (
				"ForeignZoneInfoVO [playerInfo="
				 + _playerInfo + ", slots="
				 + _slots + "]"
			);
		}
		
		public virtual bool equals(object obj) {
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
			// After the exact type check, the player is compared with Equals and the slots element
			// by element with ListElementEquals.
			if (this.GetType() != obj.GetType()) {
				return false;
			}
			BaseForeignZoneInfoVO other = (BaseForeignZoneInfoVO)obj;

			if (_playerInfo == null) {
				if (other._playerInfo != null) {
					return false;
				}
			} else if (!_playerInfo.Equals(other._playerInfo)) {
				return false;
			}
			
			if (_slots == null) {
				if (other._slots != null) {
					return false;
				}
			} else if (!SerializationUtils.ListElementEquals<ForeignSlotInfoVO>(_slots, other._slots)) {
				return false;
			}


			return true;
		}
		
		/// <summary>
		/// Hashes only the runtime type, so all zones of one class share a bucket; this stays
		/// consistent with Equals, which also requires equal types, and setters never change it.
		/// </summary>
		public override int GetHashCode() {
			return GetType().GetHashCode();
		}


		
		/// <summary>
		/// Thin wrappers so subclasses can call the SerializationUtils helpers directly.
		/// </summary>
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
		
		public virtual VODynamicType duplicate()
		{
			// The copy is always a ForeignZoneInfoVO and is flagged as duplicated before any value
			// is copied.
			ForeignZoneInfoVO duplicate = (ForeignZoneInfoVO)InstantiationUtil.Instantiate(typeof(ForeignZoneInfoVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			
			return duplicate;
		}
		
		protected void duplicateValues(ForeignZoneInfoVO duplicate)
		{

			if (_playerInfo != null)
			{
                // The copied player is itself flagged duplicated, so handing it to setPlayerInfo
                // on a zone that holds a different instance replaces that player even when the two
                // compare equal.
                duplicate._playerInfo = (PlayerInfoVO)_playerInfo.duplicate();
			}
			if (_slots != null) {
				int _slotsLength = this._slots.length;
				// A new Vector whose slots are each copied; null entries stay null so indices line
				// up with the source.
				Vector<ForeignSlotInfoVO> slotsCopy = new Vector<ForeignSlotInfoVO>(_slotsLength);				
				for (int _slotsIndex = 0; _slotsIndex < _slotsLength; _slotsIndex++) {
					ForeignSlotInfoVO _slotsValue = this._slots[_slotsIndex];
					if (_slotsValue != null) {
						_slotsValue = (ForeignSlotInfoVO) _slotsValue.duplicate();
					}
					slotsCopy[_slotsIndex] = _slotsValue;
				}
				duplicate._slots = slotsCopy;
			}
		}
		
		/// <summary>
		/// Empty and not virtual, so a subclass can only hide it, and duplicate still calls this
		/// version.
		/// </summary>
		protected void initializeDuplicate (ForeignZoneInfoVO duplicate)
		{
		}
		
		/// <summary>
		/// Virtual hook called last, where a subclass copies its own fields onto the duplicate.
		/// </summary>
		protected virtual void duplicateSubclassValues (ForeignZoneInfoVO duplicate)
		{
		}
		
		public virtual global::System.Type serializationType()
		{
			// Reports ForeignZoneInfoVO for serialization whatever the runtime subclass is.
			return typeof (ForeignZoneInfoVO);
		}
		
		public virtual bool isDuplicated(){
			return duplicated;
		}

	}
}
