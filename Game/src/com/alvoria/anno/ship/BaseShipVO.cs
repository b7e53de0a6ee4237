/*
 * Holds a ship's persistent state on top of InfoLayerHolderVO: cargo goods; island, queue, slot
 * and zone ids; an optional recurring item; a state enum; and a nested visual ship. Setters mark
 * the object modified only on a real change. Cargo is compared element by element, and a freshly
 * duplicated visual ship always counts as a change. writeExternal and readExternal share one fixed
 * layout: the base data comes first, and nested objects appear as a type id, an optional component
 * header and their own body. duplicate deep-copies the cargo goods and the visual ship, while the
 * other fields are copied as values or shared references.
 */
using System;
using flash;
using com.alvoria.anno.component;
using com.alvoria.anno.map;
using com.alvoria.anno.good;
using com.alvoria.anno.serialization;
using Duplicable = com.alvoria.anno.Duplicable;
using FluorineFx.AMF3;


namespace com.alvoria.anno.ship{
	public abstract class BaseShipVO : InfoLayerHolderVO, IExternalizable, Duplicable, VODynamicType
	{

		protected BaseShipVO()
		{
		}


		/// <summary>
		/// May be null. writeExternal sends null as a count of 0, so after a round trip the field
		/// holds an empty vector instead.
		/// </summary>
		private Vector<GoodVO> _cargo;
		private int _homeIslandId;
		private int _islandId;
		private int _queuePos;
		private string _recurringItem;
		private int _slotId;
		/// <summary>
		/// New ships start as WAITING_AT_HOME_PORT, and setState refuses null.
		/// </summary>
		private ShipState _state = ShipState.WAITING_AT_HOME_PORT;
		/// <summary>
		/// Each ship starts with its own VisualShipVO, so writeExternal's non-null check passes
		/// even if setVisualShip was never called.
		/// </summary>
		private VisualShipVO _visualShip = new VisualShipVO();
		private int _zoneId;


		/// <summary>
		/// Compares the incoming vector with the current one through ListElementEquals, so a new
		/// vector holding equal goods is not a change. When it differs, the given vector itself is
		/// stored, not a copy.
		/// </summary>
		public ShipVO setCargo(Vector<GoodVO> _cargo)
		{
			bool dirty = false;

			if(this._cargo == null)
			{
				if(_cargo != null)
				{
					this._cargo = _cargo;
						setDirtyFlagFor_MODIFIED();
				}
			}
			else if(dirty || !(SerializationUtils.ListElementEquals<GoodVO>(this._cargo, _cargo)))
			{
				this._cargo = _cargo;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipVO) this;
		}
		public Vector<GoodVO> cargo
		{
			get
			{
				return _cargo;
			}
			set
			{
				 setCargo(value);
			}
		}

		public ShipVO setHomeIslandId(int _homeIslandId)
		{
			bool dirty = false;

			if(!(this._homeIslandId == _homeIslandId))
			{
				this._homeIslandId = _homeIslandId;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipVO) this;
		}
		public int homeIslandId
		{
			get
			{
				return _homeIslandId;
			}
			set
			{
				 setHomeIslandId(value);
			}
		}

		public ShipVO setIslandId(int _islandId)
		{
			bool dirty = false;

			if(!(this._islandId == _islandId))
			{
				this._islandId = _islandId;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipVO) this;
		}
		public int islandId
		{
			get
			{
				return _islandId;
			}
			set
			{
				 setIslandId(value);
			}
		}

		public ShipVO setQueuePos(int _queuePos)
		{
			bool dirty = false;

			if(!(this._queuePos == _queuePos))
			{
				this._queuePos = _queuePos;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipVO) this;
		}
		public int queuePos
		{
			get
			{
				return _queuePos;
			}
			set
			{
				 setQueuePos(value);
			}
		}

		/// <summary>
		/// Null is allowed. Null over a non-null value counts as a change, because string
		/// Equals(null) is false; null over null does nothing.
		/// </summary>
		public ShipVO setRecurringItem(string _recurringItem)
		{
			bool dirty = false;

			if(this._recurringItem == null)
			{
				if(_recurringItem != null)
				{
					this._recurringItem = _recurringItem;
						setDirtyFlagFor_MODIFIED();
				}
			}
			else if(dirty || !(this._recurringItem.Equals(_recurringItem)))
			{
				this._recurringItem = _recurringItem;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipVO) this;
		}
		public string recurringItem
		{
			get
			{
				return _recurringItem;
			}
			set
			{
				 setRecurringItem(value);
			}
		}

		public ShipVO setSlotId(int _slotId)
		{
			bool dirty = false;

			if(!(this._slotId == _slotId))
			{
				this._slotId = _slotId;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipVO) this;
		}
		public int slotId
		{
			get
			{
				return _slotId;
			}
			set
			{
				 setSlotId(value);
			}
		}

		/// <summary>
		/// Throws on null before comparing; only a different state marks the ship modified.
		/// </summary>
		public ShipVO setState(ShipState _state)
		{
			if(_state == null)
			{
				throw new System.ArgumentException("state cannot be null");
			}

			bool dirty = false;

			if(this._state == null)
			{
				if(_state != null)
				{
					this._state = _state;
						setDirtyFlagFor_MODIFIED();
				}
			}
			else if(dirty || !(this._state.Equals(_state)))
			{
				this._state = _state;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipVO) this;
		}
		public ShipState state
		{
			get
			{
				return _state;
			}
			set
			{
				 setState(value);
			}
		}

		public ShipVO setVisualShip(VisualShipVO _visualShip)
		{
			if(_visualShip == null)
			{
				throw new System.ArgumentException("visualShip cannot be null");
			}

			bool dirty = false;
			// A duplicated VisualShipVO that is not the instance already held forces the update,
			// even when Equals reports the two as equal. A copy made by duplicate() therefore
			// replaces the current object and raises the modified flag.
			dirty = _visualShip.isDuplicated() && !ReferenceEquals(_visualShip, this._visualShip);
			if(this._visualShip == null)
			{
				if(_visualShip != null)
				{
					this._visualShip = _visualShip;
						setDirtyFlagFor_MODIFIED();
				}
			}
			else if(dirty || !(this._visualShip.Equals(_visualShip)))
			{
				this._visualShip = _visualShip;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipVO) this;
		}
		public VisualShipVO visualShip
		{
			get
			{
				return _visualShip;
			}
			set
			{
				 setVisualShip(value);
			}
		}

		public ShipVO setZoneId(int _zoneId)
		{
			bool dirty = false;

			if(!(this._zoneId == _zoneId))
			{
				this._zoneId = _zoneId;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipVO) this;
		}
		public int zoneId
		{
			get
			{
				return _zoneId;
			}
			set
			{
				 setZoneId(value);
			}
		}

        /// <summary>
        /// After the base data, writes the cargo count and, for each item, a null marker plus, when
        /// present, its class id short, an optional component header and its body. Then come
        /// homeIslandId, islandId, queuePos, recurringItem (marker, then UTF), slotId, state
        /// ordinal, visualShip (id, header, body) and zoneId. For cargo of one good and one null,
        /// the count is 2: the good writes marker, id and body, and the null writes only its
        /// marker.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
				if(_state == null)
				{
					throw new System.ArgumentException("state cannot be null");
				}
				if(_visualShip == null)
				{
					throw new System.ArgumentException("visualShip cannot be null");
				}

				base.writeExternal(output);
				output.writeInt(_cargo == null ? 0 : _cargo.length);
				if(_cargo != null)
				{
					foreach(GoodVO _cargo_item in _cargo)
					{
						if(writeNullableObject(_cargo_item, output))
						{
							short _cargo_itemTypeId = serializationFactory.getClassIdentifier(_cargo_item);
							output.writeShort(_cargo_itemTypeId);
							// Component types carry an extra header between the id and the body;
							// readExternal mirrors this by calling readComponent for such ids
							// instead of instantiate.
							if(serializationFactory.isComponent(_cargo_itemTypeId))
							{
								((ComponentVO)(object) _cargo_item).writeComponentHeader(output);
							}
							_cargo_item.writeExternal(output);
						}
					}
				}
				output.writeInt(_homeIslandId);
				output.writeInt(_islandId);
				output.writeInt(_queuePos);
				if(writeNullableObject(_recurringItem, output))
				{
					output.writeUTF(_recurringItem);
				}
				output.writeInt(_slotId);
				output.writeInt(_state.ordinal);
				short _visualShipTypeId = serializationFactory.getClassIdentifier(_visualShip);
				output.writeShort(_visualShipTypeId);
				if(serializationFactory.isComponent(_visualShipTypeId))
				{
					((ComponentVO)(object) _visualShip).writeComponentHeader(output);
				}
				_visualShip.writeExternal(output);
				output.writeInt(_zoneId);
        }

        /// <summary>
        /// Mirrors writeExternal field for field; any difference in order or type id shifts every
        /// later read.
        /// </summary>
        public override void readExternal(IDataInput input)
        {
				base.readExternal(input);
				int _cargo_size = input.readInt();
				// writeExternal never writes a negative count, so one is rejected before any items
				// are read.
				if(_cargo_size < 0)
				{
					throw new System.ArgumentException("cargo size cannot be negative");
				}
				System.Collections.Generic.List<GoodVO> _cargo_items = new System.Collections.Generic.List<GoodVO>();
				for(int _cargo_index = 0; _cargo_index < _cargo_size; _cargo_index++)
				{
					GoodVO _cargo_item;
					if(readNullableObject(input))
					{
						short _cargo_itemTypeId = input.readShort();
						if(serializationFactory.isComponent(_cargo_itemTypeId))
						{
							_cargo_item = (GoodVO) serializationFactory.readComponent(input, _cargo_itemTypeId);
						}
						else
						{
							// Non-component ids are created empty through the factory and then
							// filled by their own readExternal below.
							_cargo_item = (GoodVO) serializationFactory.instantiate(_cargo_itemTypeId);
						}
						_cargo_item.readExternal(input);
					}
					else
					{
						_cargo_item = null;
					}
					_cargo_items.Add(_cargo_item);
				}
				// Items are first gathered in a List, then placed into a Vector sized to the final
				// count.
				_cargo = new Vector<GoodVO>(_cargo_items.Count);
				for(int _cargo_index = 0; _cargo_index < _cargo_items.Count; _cargo_index++)
				{
					_cargo[_cargo_index] = _cargo_items[_cargo_index];
				}
				_homeIslandId = input.readInt();
				_islandId = input.readInt();
				_queuePos = input.readInt();
				// The UTF string follows only when the marker reports a value.
				if(readNullableObject(input))
				{
					_recurringItem = input.readUTF();
				}
				_slotId = input.readInt();
				_state = ShipState.byOrdinal(input.readInt());
				// Unlike cargo items, the visual ship has no null marker, because writeExternal
				// refuses a null visualShip.
				short _visualShipTypeId = input.readShort();
				if(serializationFactory.isComponent(_visualShipTypeId))
				{
					_visualShip = (VisualShipVO) serializationFactory.readComponent(input, _visualShipTypeId);
				}
				else
				{
					_visualShip = (VisualShipVO) serializationFactory.instantiate(_visualShipTypeId);
				}
				_visualShip.readExternal(input);
				_zoneId = input.readInt();
        }


		public override string toString()
		{
			return "ShipVO [" +  "super=" + base.toString() + ", " +  "cargo=" + _cargo + ", " +  "homeIslandId=" + _homeIslandId + ", " +  "islandId=" + _islandId + ", " +  "queuePos=" + _queuePos + ", " +  "recurringItem=" + _recurringItem + ", " +  "slotId=" + _slotId + ", " +  "state=" + _state + ", " +  "visualShip=" + _visualShip + ", " +  "zoneId=" + _zoneId + "]";
		}

		public override bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// The base comparison and the exact runtime type must both match. Cargo is then compared
		/// by elements, and visualShip through its own Equals.
		/// </summary>
		public  override bool Equals(object obj)
		{
			if (this == obj)
				return true;
			if (obj == null)
				return false;
			if (!base.Equals(obj))
				return false;
			if (this.GetType() != obj.GetType())
				return false;
			BaseShipVO other = (BaseShipVO) obj;
			if (_cargo == null)
			{
				if (other._cargo != null)
					return false;
			}
			else if (!SerializationUtils.ListElementEquals<GoodVO>(_cargo, other._cargo))
				return false;
			if (_homeIslandId != other._homeIslandId)
				return false;
			if (_islandId != other._islandId)
				return false;
			if (_queuePos != other._queuePos)
				return false;
			if (_recurringItem == null)
			{
				if (other._recurringItem != null)
					return false;
			}
			else if (!_recurringItem.Equals(other._recurringItem))
				return false;
			if (_slotId != other._slotId)
				return false;
			if (_state == null)
			{
				if (other._state != null)
					return false;
			}
			else if (!_state.Equals(other._state))
				return false;
			if (_visualShip == null)
			{
				if (other._visualShip != null)
					return false;
			}
			else if (!_visualShip.Equals(other._visualShip))
				return false;
			if (_zoneId != other._zoneId)
				return false;
			return true;
		}

		/// <summary>
		/// Returns the base hash alone; none of the ship fields contribute to it.
		/// </summary>
		public  override int GetHashCode()
		{
			return base.GetHashCode();
		}


		/// <summary>
		/// Creates a ShipVO, sets its duplicated flag and fills it through duplicateValues, which
		/// also runs the base class's own duplicate steps.
		/// </summary>
		public override VODynamicType duplicate()
		{
			ShipVO vo = (ShipVO) InstantiationUtil.Instantiate(typeof(ShipVO));
			vo.duplicated = true;
			initializeDuplicate(vo);
			duplicateValues(vo);
			duplicateSubclassValues(vo);
			return vo;
		}

		/// <summary>
		/// Runs the base initializer, the base copy and the base subclass hook in the same order
		/// duplicate() uses.
		/// </summary>
		protected void duplicateValues(ShipVO duplicate)
		{
			base.initializeDuplicate(duplicate);
			base.duplicateValues(duplicate);
			base.duplicateSubclassValues(duplicate);
			// Deep copy: each non-null good is duplicated into a new vector of equal length, and
			// nulls stay null. A null cargo leaves the copy's cargo unset.
			if(_cargo != null)
			{
				int _cargoLength = _cargo.length;
				Vector<GoodVO> v_cargo = new Vector<GoodVO>(_cargoLength);
				for(int _cargoIndex = 0; _cargoIndex < _cargoLength; _cargoIndex++)
				{
					GoodVO _CargoValue = _cargo[_cargoIndex];
					if(_CargoValue != null)
					{
						_CargoValue = (GoodVO) _CargoValue.duplicate();
					}
					v_cargo[_cargoIndex] = _CargoValue;
				}
				duplicate._cargo = v_cargo;
			}
			duplicate._homeIslandId = _homeIslandId;
			duplicate._islandId = _islandId;
			duplicate._queuePos = _queuePos;
			duplicate._recurringItem = _recurringItem;
			duplicate._slotId = _slotId;
			duplicate._state = _state;
			// The copy gets its own duplicated visual ship. If the original's is null, the copy
			// keeps the VisualShipVO from its field initializer.
			if(_visualShip != null)
			{
				duplicate._visualShip = (VisualShipVO) _visualShip.duplicate();
			}
			duplicate._zoneId = _zoneId;
		}

		protected void initializeDuplicate(ShipVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(ShipVO duplicate)
		{
		}

		public override Type serializationType()
		{
			return typeof(ShipVO);
		}

		public override bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
