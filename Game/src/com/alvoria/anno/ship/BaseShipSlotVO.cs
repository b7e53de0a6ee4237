/*
 * Adds ship slot placement to ComponentVO: a slot type, an evade direction, a pier index and an
 * x/y position. Every setter stores a value only when it differs and then calls
 * setDirtyFlagFor_MODIFIED, so writing the same value again leaves the flag alone. Serialization
 * writes the ComponentVO data first and these five fields after it, and reading follows the same
 * order. Equality adds these fields to ComponentVO's own comparison, while hashing is left
 * entirely to ComponentVO.
 */
using System;
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using Duplicable = com.alvoria.anno.Duplicable;
using FluorineFx.AMF3;


namespace com.alvoria.anno.ship{
	public abstract class BaseShipSlotVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{

		protected BaseShipSlotVO()
		{
		}


		/// <summary>
		/// Set to true only on instances built by duplicate().
		/// </summary>
		protected bool duplicated = false;

		private ShipSlotType _shipSlot;
		private com.alvoria.anno.island.IslandDirection _evade;
		/// <summary>
		/// Starts at -1 rather than 0, so a slot whose pier index was never set serializes and
		/// compares as -1.
		/// </summary>
		private int _pierIndex = -1;
		private int _positionX;
		private int _positionY;


		/// <summary>
		/// Null throws before anything changes. Both the first non-null value and any later unequal
		/// value mark the component modified.
		/// </summary>
		public ShipSlotVO setShipSlot(ShipSlotType _ShipSlot)
		{
			if(_ShipSlot == null)
			{
				throw new System.ArgumentException("ShipSlot cannot be null");
			}

			bool dirty = false;

			if(_shipSlot == null)
			{
				if(_ShipSlot != null)
				{
					_shipSlot = _ShipSlot;
						setDirtyFlagFor_MODIFIED();
				}
			}
			else if(dirty || !(_shipSlot.Equals(_ShipSlot)))
			{
				_shipSlot = _ShipSlot;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipSlotVO) this;
		}
		public ShipSlotType shipSlot
		{
			get
			{
				return _shipSlot;
			}
			set
			{
				 setShipSlot(value);
			}
		}

		/// <summary>
		/// Same rule as setShipSlot: null throws, and only a different direction raises the
		/// modified flag.
		/// </summary>
		public ShipSlotVO setEvade(com.alvoria.anno.island.IslandDirection _evade)
		{
			if(_evade == null)
			{
				throw new System.ArgumentException("evade cannot be null");
			}

			bool dirty = false;

			if(this._evade == null)
			{
				if(_evade != null)
				{
					this._evade = _evade;
						setDirtyFlagFor_MODIFIED();
				}
			}
			else if(dirty || !(this._evade.Equals(_evade)))
			{
				this._evade = _evade;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipSlotVO) this;
		}
		public com.alvoria.anno.island.IslandDirection evade
		{
			get
			{
				return _evade;
			}
			set
			{
				 setEvade(value);
			}
		}

		/// <summary>
		/// Accepts any int, including -1; only an actual change raises the modified flag.
		/// </summary>
		public ShipSlotVO setPierIndex(int _pierIndex)
		{
			bool dirty = false;

			if(!(this._pierIndex == _pierIndex))
			{
				this._pierIndex = _pierIndex;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipSlotVO) this;
		}
		public int pierIndex
		{
			get
			{
				return _pierIndex;
			}
			set
			{
				 setPierIndex(value);
			}
		}

		public ShipSlotVO setPositionX(int _positionX)
		{
			bool dirty = false;

			if(!(this._positionX == _positionX))
			{
				this._positionX = _positionX;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipSlotVO) this;
		}
		public int positionX
		{
			get
			{
				return _positionX;
			}
			set
			{
				 setPositionX(value);
			}
		}

		public ShipSlotVO setPositionY(int _positionY)
		{
			bool dirty = false;

			if(!(this._positionY == _positionY))
			{
				this._positionY = _positionY;
					setDirtyFlagFor_MODIFIED();
			}

			return (ShipSlotVO) this;
		}
		public int positionY
		{
			get
			{
				return _positionY;
			}
			set
			{
				 setPositionY(value);
			}
		}

        /// <summary>
        /// Both enum fields are checked before base.writeExternal runs, so a missing value aborts
        /// before the stream gets any bytes. After the base data come five ints: slot ordinal,
        /// evade ordinal, pierIndex, positionX and positionY.
        /// </summary>
        public override void writeExternal(IDataOutput output)
        {
				if(_shipSlot == null)
				{
					throw new System.ArgumentException("ShipSlot cannot be null");
				}
				if(_evade == null)
				{
					throw new System.ArgumentException("evade cannot be null");
				}

				base.writeExternal(output);
				output.writeInt(_shipSlot.ordinal);
				output.writeInt(_evade.ordinal);
				output.writeInt(_pierIndex);
				output.writeInt(_positionX);
				output.writeInt(_positionY);
        }

        /// <summary>
        /// Fields are assigned directly, bypassing the setters, so this method raises no modified
        /// flag for them.
        /// </summary>
        public override void readExternal(IDataInput input)
        {
				base.readExternal(input);
				_shipSlot = ShipSlotType.byOrdinal(input.readInt());
				_evade = com.alvoria.anno.island.IslandDirection.byOrdinal(input.readInt());
				_pierIndex = input.readInt();
				_positionX = input.readInt();
				_positionY = input.readInt();
        }


		public override string toString()
		{
			return "ShipSlotVO [" +  "super=" + base.toString() + ", " +  "ShipSlot=" + _shipSlot + ", " +  "evade=" + _evade + ", " +  "pierIndex=" + _pierIndex + ", " +  "positionX=" + _positionX + ", " +  "positionY=" + _positionY + "]";
		}

		public override bool equals(object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// ComponentVO's comparison runs before the type check. Both must pass before the slot
		/// fields are compared one by one.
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
			BaseShipSlotVO other = (BaseShipSlotVO) obj;
			if (_shipSlot == null)
			{
				if (other._shipSlot != null)
					return false;
			}
			else if (!_shipSlot.Equals(other._shipSlot))
				return false;
			if (_evade == null)
			{
				if (other._evade != null)
					return false;
			}
			else if (!_evade.Equals(other._evade))
				return false;
			if (_pierIndex != other._pierIndex)
				return false;
			if (_positionX != other._positionX)
				return false;
			if (_positionY != other._positionY)
				return false;
			return true;
		}

		/// <summary>
		/// Returns ComponentVO's hash alone; the slot fields do not contribute to it.
		/// </summary>
		public  override int GetHashCode()
		{
			return base.GetHashCode();
		}


		protected bool writeNullableObject(object value, IDataOutput output)
		{
			return SerializationUtils.writeNullableObject(value, output);
		}

		protected bool readNullableObject(IDataInput input)
		{
			return SerializationUtils.readNullableObject(input);
		}

		protected void writeDynamicObject(VODynamicType value, IDataOutput output)
		{
			SerializationUtils.writeDynamicObject(value, output);
		}

		protected VODynamicType readDynamicObject(IDataInput input)
		{
			return SerializationUtils.readDynamicObject(input);
		}


		/// <summary>
		/// Builds a ShipSlotVO, flags it duplicated, copies the fields and then calls the subclass
		/// hook.
		/// </summary>
		public override VODynamicType duplicate()
		{
			ShipSlotVO vo = (ShipSlotVO) InstantiationUtil.Instantiate(typeof(ShipSlotVO));
			vo.duplicated = true;
			initializeDuplicate(vo);
			duplicateValues(vo);
			duplicateSubclassValues(vo);
			return vo;
		}

		/// <summary>
		/// The ComponentVO copy runs before the slot fields. The enum references are shared with
		/// the original.
		/// </summary>
		protected void duplicateValues(ShipSlotVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._shipSlot = _shipSlot;
			duplicate._evade = _evade;
			duplicate._pierIndex = _pierIndex;
			duplicate._positionX = _positionX;
			duplicate._positionY = _positionY;
		}

		protected void initializeDuplicate(ShipSlotVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(ShipSlotVO duplicate)
		{
		}

		public override Type serializationType()
		{
			return typeof(ShipSlotVO);
		}

		public override bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
