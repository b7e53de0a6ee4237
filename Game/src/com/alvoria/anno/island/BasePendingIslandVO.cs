/*
 * Models a pending island as a ComponentVO: a ship id, a deposit slot, a list of deposit entries,
 * two ticks, a fertility bitmap, a river flag, names, a size and an optional recurring item. Each
 * setter writes its field and calls setDirtyFlagFor_MODIFIED only when the value really changes,
 * then returns this as PendingIslandVO for chaining; readExternal and duplicate write fields
 * directly and mark nothing. writeExternal appends these fields after the base ComponentVO data,
 * and readExternal must read them in the same order. duplicate deep-copies the deposit list and
 * assigns the other fields directly.
 */
using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using flash;
using FluorineFx.AMF3;
using System;
namespace com.alvoria.anno.island
{
	public abstract class BasePendingIslandVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
	{
		protected bool duplicated;

		/// <summary>
		/// Starts at -1 rather than 0, so a new instance writes -1 if no id is ever set.
		/// </summary>
		private int _colonizingShipEntityId = -1;

		private int _depositSlot;

		/// <summary>
		/// Starts as an empty vector, so a new instance passes the non-null check in writeExternal
		/// and writes a count of 0.
		/// </summary>
		private Vector<PendingIslandDepositVO> _deposits = new Vector<PendingIslandDepositVO>();

		private double _expirationTick;

		private double _explorationTick;

		private int _fertilityBitmap;

		private bool _hasRiver;

		private string _islandName;

		private IslandSize _islandSize;

		private string _mapName;

		private string _recurringItem;

		protected BasePendingIslandVO()
		{
		}

		/// <summary>
		/// Example: with the id at -1, setting 42 stores it and marks the instance MODIFIED;
		/// setting 42 again changes nothing and marks nothing.
		/// </summary>
		public PendingIslandVO setColonizingShipEntityId(int _colonizingShipEntityId)
		{
			if (this._colonizingShipEntityId != _colonizingShipEntityId)
			{
				this._colonizingShipEntityId = _colonizingShipEntityId;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public int colonizingShipEntityId
		{
			get
			{
				return this._colonizingShipEntityId;
			}
			set
			{
				this.setColonizingShipEntityId(value);
			}
		}

		public PendingIslandVO setDepositSlot(int _depositSlot)
		{
			if (this._depositSlot != _depositSlot)
			{
				this._depositSlot = _depositSlot;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public int depositSlot
		{
			get
			{
				return this._depositSlot;
			}
			set
			{
				this.setDepositSlot(value);
			}
		}

		/// <summary>
		/// Null is rejected. The lists are compared element by element with ListElementEquals; when
		/// they match, the existing vector stays, the argument is not stored and no MODIFIED mark
		/// is raised.
		/// </summary>
		public PendingIslandVO setDeposits(Vector<PendingIslandDepositVO> _deposits)
		{
			if (_deposits == null)
			{
				throw new ArgumentException("deposits cannot be null");
			}
			bool flag = false;
			if (this._deposits == null)
			{
				if (_deposits != null)
				{
					this._deposits = _deposits;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (flag || !SerializationUtils.ListElementEquals<PendingIslandDepositVO>(this._deposits, _deposits))
			{
				this._deposits = _deposits;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public Vector<PendingIslandDepositVO> deposits
		{
			get
			{
				return this._deposits;
			}
			set
			{
				this.setDeposits(value);
			}
		}

		/// <summary>
		/// Ticks compare with an exact !=, so any numeric change, however small, marks the instance
		/// modified.
		/// </summary>
		public PendingIslandVO setExpirationTick(double _expirationTick)
		{
			if (this._expirationTick != _expirationTick)
			{
				this._expirationTick = _expirationTick;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public double expirationTick
		{
			get
			{
				return this._expirationTick;
			}
			set
			{
				this.setExpirationTick(value);
			}
		}

		public PendingIslandVO setExplorationTick(double _explorationTick)
		{
			if (this._explorationTick != _explorationTick)
			{
				this._explorationTick = _explorationTick;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public double explorationTick
		{
			get
			{
				return this._explorationTick;
			}
			set
			{
				this.setExplorationTick(value);
			}
		}

		public PendingIslandVO setFertilityBitmap(int _fertilityBitmap)
		{
			if (this._fertilityBitmap != _fertilityBitmap)
			{
				this._fertilityBitmap = _fertilityBitmap;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public int fertilityBitmap
		{
			get
			{
				return this._fertilityBitmap;
			}
			set
			{
				this.setFertilityBitmap(value);
			}
		}

		public PendingIslandVO setHasRiver(bool _hasRiver)
		{
			if (this._hasRiver != _hasRiver)
			{
				this._hasRiver = _hasRiver;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public bool hasRiver
		{
			get
			{
				return this._hasRiver;
			}
			set
			{
				this.setHasRiver(value);
			}
		}

		/// <summary>
		/// Same contract as the other required strings: null throws, unchanged text is ignored, and
		/// only a differing value is stored and marks the instance modified.
		/// </summary>
		public PendingIslandVO setIslandName(string _islandName)
		{
			if (_islandName == null)
			{
				throw new ArgumentException("islandName cannot be null");
			}
			bool flag = false;
			if (this._islandName == null)
			{
				if (_islandName != null)
				{
					this._islandName = _islandName;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (flag || !this._islandName.Equals(_islandName))
			{
				this._islandName = _islandName;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public string islandName
		{
			get
			{
				return this._islandName;
			}
			set
			{
				this.setIslandName(value);
			}
		}

		/// <summary>
		/// IslandSize values compare with Equals; a null argument throws before any field changes.
		/// </summary>
		public PendingIslandVO setIslandSize(IslandSize _islandSize)
		{
			if (_islandSize == null)
			{
				throw new ArgumentException("islandSize cannot be null");
			}
			bool flag = false;
			if (this._islandSize == null)
			{
				if (_islandSize != null)
				{
					this._islandSize = _islandSize;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (flag || !this._islandSize.Equals(_islandSize))
			{
				this._islandSize = _islandSize;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public IslandSize islandSize
		{
			get
			{
				return this._islandSize;
			}
			set
			{
				this.setIslandSize(value);
			}
		}

		public PendingIslandVO setMapName(string _mapName)
		{
			if (_mapName == null)
			{
				throw new ArgumentException("mapName cannot be null");
			}
			bool flag = false;
			if (this._mapName == null)
			{
				if (_mapName != null)
				{
					this._mapName = _mapName;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (flag || !this._mapName.Equals(_mapName))
			{
				this._mapName = _mapName;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public string mapName
		{
			get
			{
				return this._mapName;
			}
			set
			{
				this.setMapName(value);
			}
		}

		/// <summary>
		/// This is the one optional string, so null is accepted. From a non-null value, passing
		/// null stores null and marks the instance modified, because Equals(null) is false; from
		/// null, passing null does nothing.
		/// </summary>
		public PendingIslandVO setRecurringItem(string _recurringItem)
		{
			bool flag = false;
			if (this._recurringItem == null)
			{
				if (_recurringItem != null)
				{
					this._recurringItem = _recurringItem;
					this.setDirtyFlagFor_MODIFIED();
				}
			}
			else if (flag || !this._recurringItem.Equals(_recurringItem))
			{
				this._recurringItem = _recurringItem;
				this.setDirtyFlagFor_MODIFIED();
			}
			return (PendingIslandVO)this;
		}

		public string recurringItem
		{
			get
			{
				return this._recurringItem;
			}
			set
			{
				this.setRecurringItem(value);
			}
		}

		/// <summary>
		/// All four required fields are checked before anything is written, so a missing one throws
		/// without leaving a partial record in the output.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			if (this._deposits == null)
			{
				throw new ArgumentException("deposits cannot be null");
			}
			if (this._islandName == null)
			{
				throw new ArgumentException("islandName cannot be null");
			}
			if (this._islandSize == null)
			{
				throw new ArgumentException("islandSize cannot be null");
			}
			if (this._mapName == null)
			{
				throw new ArgumentException("mapName cannot be null");
			}
			base.writeExternal(output);
			output.writeInt(this._colonizingShipEntityId);
			output.writeInt(this._depositSlot);
			// List layout: an int count, then for each entry a null marker. A present entry adds a
			// short class id, a component header when that id names a component, and then the
			// entry's own fields.
			output.writeInt((this._deposits != null) ? this._deposits.length : 0);
			if (this._deposits != null)
			{
				foreach (PendingIslandDepositVO current in this._deposits)
				{
					if (this.writeNullableObject(current, output))
					{
						// The class id lets readExternal choose what to instantiate for this
						// entry.
						short num = ComponentVO.serializationFactory.getClassIdentifier(current);
						output.writeShort(num);
						if (ComponentVO.serializationFactory.isComponent(num))
						{
							((ComponentVO)(object)current).writeComponentHeader(output);
						}
						current.writeExternal(output);
					}
				}
			}
			output.writeDouble(this._expirationTick);
			output.writeDouble(this._explorationTick);
			// Only the low 16 bits are written, and readExternal reads them back as a signed
			// short. The bitmap therefore survives a round trip only within -32768..32767; 40000
			// would come back as -25536.
			output.writeShort((short)this._fertilityBitmap);
			output.writeBoolean(this._hasRiver);
			output.writeUTF(this._islandName);
			// The size travels as its ordinal and is rebuilt with IslandSize.byOrdinal on read.
			output.writeInt(this._islandSize.ordinal);
			output.writeUTF(this._mapName);
			// The optional item is written as a null marker, followed by the UTF string only when
			// present.
			if (this.writeNullableObject(this._recurringItem, output))
			{
				output.writeUTF(this._recurringItem);
			}
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			this._colonizingShipEntityId = input.readInt();
			this._depositSlot = input.readInt();
			// The count read here sizes the new vector. Every slot is then assigned, with null for
			// an entry whose marker reports null.
			int num = input.readInt();
			this._deposits = new Vector<PendingIslandDepositVO>(num);
			for (int i = 0; i < num; i++)
			{
				PendingIslandDepositVO pendingIslandDepositVO = null;
				if (this.readNullableObject(input))
				{
					short classId = input.readShort();
					// Component ids are built by readComponent and other ids by plain
					// instantiation; in both cases the entry's fields are then read by its own
					// readExternal.
					if (ComponentVO.serializationFactory.isComponent(classId))
					{
						pendingIslandDepositVO = (PendingIslandDepositVO)ComponentVO.serializationFactory.readComponent(input, classId);
					}
					else
					{
						pendingIslandDepositVO = (PendingIslandDepositVO)ComponentVO.serializationFactory.instantiate(classId);
					}
					pendingIslandDepositVO.readExternal(input);
				}
				this._deposits[i] = pendingIslandDepositVO;
			}
			this._expirationTick = input.readDouble();
			this._explorationTick = input.readDouble();
			this._fertilityBitmap = input.readShort();
			this._hasRiver = input.readBoolean();
			this._islandName = input.readUTF();
			this._islandSize = IslandSize.byOrdinal(input.readInt());
			this._mapName = input.readUTF();
			// When the marker reports null, the field is not assigned, so it keeps the value it
			// held before the read.
			if (this.readNullableObject(input))
			{
				this._recurringItem = input.readUTF();
			}
		}

		public override string toString()
		{
			return string.Concat(new object[]
			{
				"PendingIslandVO [super=",
				base.toString(),
				", colonizingShipEntityId=",
				this._colonizingShipEntityId,
				", depositSlot=",
				this._depositSlot,
				", deposits=",
				this._deposits,
				", expirationTick=",
				this._expirationTick,
				", explorationTick=",
				this._explorationTick,
				", fertilityBitmap=",
				this._fertilityBitmap,
				", hasRiver=",
				this._hasRiver,
				", islandName=",
				this._islandName,
				", islandSize=",
				this._islandSize,
				", mapName=",
				this._mapName,
				", recurringItem=",
				this._recurringItem,
				"]"
			});
		}

		public override bool equals(object obj)
		{
			return this.Equals(obj);
		}

		public override bool Equals(object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			// ComponentVO's equality is checked first, so differing base data decides the result
			// before any field here is compared.
			if (!base.Equals(obj))
			{
				return false;
			}
			// The runtime types must match exactly.
			if (base.GetType() != obj.GetType())
			{
				return false;
			}
			BasePendingIslandVO basePendingIslandVO = (BasePendingIslandVO)obj;
			if (this._colonizingShipEntityId != basePendingIslandVO._colonizingShipEntityId)
			{
				return false;
			}
			if (this._depositSlot != basePendingIslandVO._depositSlot)
			{
				return false;
			}
			// Deposits compare element by element via ListElementEquals, not by vector identity.
			if (this._deposits == null)
			{
				if (basePendingIslandVO._deposits != null)
				{
					return false;
				}
			}
			else if (!SerializationUtils.ListElementEquals<PendingIslandDepositVO>(this._deposits, basePendingIslandVO._deposits))
			{
				return false;
			}
			if (this._expirationTick != basePendingIslandVO._expirationTick)
			{
				return false;
			}
			if (this._explorationTick != basePendingIslandVO._explorationTick)
			{
				return false;
			}
			if (this._fertilityBitmap != basePendingIslandVO._fertilityBitmap)
			{
				return false;
			}
			if (this._hasRiver != basePendingIslandVO._hasRiver)
			{
				return false;
			}
			if (this._islandName == null)
			{
				if (basePendingIslandVO._islandName != null)
				{
					return false;
				}
			}
			else if (!this._islandName.Equals(basePendingIslandVO._islandName))
			{
				return false;
			}
			if (this._islandSize == null)
			{
				if (basePendingIslandVO._islandSize != null)
				{
					return false;
				}
			}
			else if (!this._islandSize.Equals(basePendingIslandVO._islandSize))
			{
				return false;
			}
			if (this._mapName == null)
			{
				if (basePendingIslandVO._mapName != null)
				{
					return false;
				}
			}
			else if (!this._mapName.Equals(basePendingIslandVO._mapName))
			{
				return false;
			}
			if (this._recurringItem == null)
			{
				if (basePendingIslandVO._recurringItem != null)
				{
					return false;
				}
			}
			else if (!this._recurringItem.Equals(basePendingIslandVO._recurringItem))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The base hash follows the base's Equals, so equal objects hash alike.
		/// </summary>
		public override int GetHashCode()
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

		public override VODynamicType duplicate()
		{
			// Always builds a PendingIslandVO, whatever the runtime type, and sets the duplicated
			// flag before the copy steps run.
			PendingIslandVO pendingIslandVO = (PendingIslandVO)InstantiationUtil.Instantiate(typeof(PendingIslandVO));
			pendingIslandVO.duplicated = true;
			this.initializeDuplicate(pendingIslandVO);
			this.duplicateValues(pendingIslandVO);
			this.duplicateSubclassValues(pendingIslandVO);
			return pendingIslandVO;
		}

		protected void duplicateValues(PendingIslandVO duplicate)
		{
			// Base data is copied first, then this class's fields.
			base.duplicateValues(duplicate);
			duplicate._colonizingShipEntityId = this._colonizingShipEntityId;
			duplicate._depositSlot = this._depositSlot;
			// Each deposit is copied through its own duplicate, so editing a copied entry leaves
			// the source untouched; null slots stay null.
			if (this._deposits != null)
			{
				int length = this._deposits.length;
				Vector<PendingIslandDepositVO> vector = new Vector<PendingIslandDepositVO>(length);
				for (int i = 0; i < length; i++)
				{
					PendingIslandDepositVO pendingIslandDepositVO = this._deposits[i];
					if (pendingIslandDepositVO != null)
					{
						pendingIslandDepositVO = (PendingIslandDepositVO)pendingIslandDepositVO.duplicate();
					}
					vector[i] = pendingIslandDepositVO;
				}
				duplicate._deposits = vector;
			}
			duplicate._expirationTick = this._expirationTick;
			duplicate._explorationTick = this._explorationTick;
			duplicate._fertilityBitmap = this._fertilityBitmap;
			duplicate._hasRiver = this._hasRiver;
			// The strings and the IslandSize value are assigned directly, not duplicated.
			duplicate._islandName = this._islandName;
			duplicate._islandSize = this._islandSize;
			duplicate._mapName = this._mapName;
			duplicate._recurringItem = this._recurringItem;
		}

		protected void initializeDuplicate(PendingIslandVO duplicate)
		{
		}

		protected virtual void duplicateSubclassValues(PendingIslandVO duplicate)
		{
		}

		/// <summary>
		/// Reports PendingIslandVO as the serialized type regardless of subclass, unless
		/// overridden.
		/// </summary>
		public override Type serializationType()
		{
			return typeof(PendingIslandVO);
		}

		public override bool isDuplicated()
		{
			return this.duplicated;
		}
	}
}
