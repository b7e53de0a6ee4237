/*
 * Holds one island's summary values: counts, deposit types, fertility bitmaps, inhabitants, name,
 * size, hubs and a nested economic statistics object. These values move through AMF3
 * externalization, equality checks and copying. Each setter compares the new value with the stored
 * one and calls setDirtyFlagFor_MODIFIED only on a difference, then returns this cast to
 * IslandOverviewVO for chaining, so calling a setter on any other subclass fails the cast.
 * writeExternal and readExternal walk the fields in one fixed order after the base class's data,
 * so they must always change together. duplicate builds a fresh IslandOverviewVO, flags it as a
 * copy and fills it through duplicateValues and the duplicateSubclassValues hook.
 */
using System;
using System.Collections.Generic;

using FluorineFx.AMF3;

using com.alvoria.anno.component;
using com.alvoria.anno.serialization;
using com.alvoria.anno.zone;

namespace com.alvoria.anno.island
{
    public abstract class BaseIslandOverviewVO : ComponentVO, IExternalizable, Duplicable, VODynamicType
    {
        public const int HOTKEY_COUNT = 4;

        /// <summary>
        /// True only on copies made by duplicate(); isDuplicated reports it, and nothing in this
        /// class resets it.
        /// </summary>
        protected bool duplicated;

        private int _buildingCount;
		/// <summary>
		/// Starts as an empty vector, so depositsTypes is non-null on a new instance. By contrast,
		/// _economicStatisticsVO, _inhabitants, _islandName and _islandSize stay null until set or
		/// read, and writeExternal throws while any of them is null.
		/// </summary>
		private flash.Vector<string> _depositsTypes = new flash.Vector<string>();
		private EconomicStatisticsVO _economicStatisticsVO;
		private int _fertilityBitmap;
		private flash.Vector<int> _inhabitants;
		private int _islandID;
		private string _islandName;
		private IslandSize _islandSize;
		private int _maxAvailableFertilities;
		private int _modifiedFertilityBitmap;
		private int _tradeHubs;
		private int _transferHubs;
	
		protected BaseIslandOverviewVO()
		{
		}
		
		/// <summary>
		/// A plain value setter: passing the value already held leaves the dirty flag untouched, so
		/// repeating a call with the same count marks nothing.
		/// </summary>
		public IslandOverviewVO setBuildingCount(int _buildingCount)
		{
			bool valueChanged = false;
			if (this._buildingCount != _buildingCount)
			{
				this._buildingCount = _buildingCount;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public int buildingCount
		{
			get { return _buildingCount; }
			set { setBuildingCount(value); }
		}
		
		/// <summary>
		/// Null is rejected before any comparison. Otherwise the vectors are compared element by
		/// element with ListElementEquals, and only on a difference is the caller's vector itself
		/// stored, not a copy. Later edits made through that same vector bypass the dirty flag.
		/// </summary>
		public IslandOverviewVO setDepositsTypes(flash.Vector<string> _depositsTypes)
		{
			if (_depositsTypes == null)
			{
				throw new System.ArgumentException("depositsTypes cannot be null");
			}
			bool valueChanged = false;
			if (this._depositsTypes == null)
			{
				if (_depositsTypes != null)
				{
					this._depositsTypes = _depositsTypes;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueChanged || !SerializationUtils.ListElementEquals(this._depositsTypes, _depositsTypes))
			{
				this._depositsTypes = _depositsTypes;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public flash.Vector<string> depositsTypes
		{
			get { return _depositsTypes; }
			set { setDepositsTypes(value); }
		}
		
		public IslandOverviewVO setEconomicStatisticsVO(EconomicStatisticsVO _economicStatisticsVO)
		{
			if (_economicStatisticsVO == null)
			{
				throw new System.ArgumentException("economicStatisticsVO cannot be null");
			}
			bool valueChanged = false;
			// A copied statistics object that is not the instance already held counts as a change
			// even when Equals reports it equal. So swapping in a duplicate always marks this
			// object modified, while passing the same instance again does not.
			valueChanged = _economicStatisticsVO.isDuplicated() && !ReferenceEquals(_economicStatisticsVO, this._economicStatisticsVO);
			if (this._economicStatisticsVO == null)
			{
				if (_economicStatisticsVO != null)
				{
					this._economicStatisticsVO = _economicStatisticsVO;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueChanged || !this._economicStatisticsVO.Equals(_economicStatisticsVO))
			{
				this._economicStatisticsVO = _economicStatisticsVO;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public EconomicStatisticsVO economicStatisticsVO
		{
			get { return _economicStatisticsVO; }
			set { setEconomicStatisticsVO(value); }
		}
		
		/// <summary>
		/// Kept here as a full int, but writeExternal writes only its low 16 bits.
		/// </summary>
		public IslandOverviewVO setFertilityBitmap(int _fertilityBitmap)
		{
			bool valueChanged = false;
			if (this._fertilityBitmap != _fertilityBitmap)
			{
				this._fertilityBitmap = _fertilityBitmap;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public int fertilityBitmap
		{
			get { return _fertilityBitmap; }
			set { setFertilityBitmap(value); }
		}
		
		/// <summary>
		/// Unlike the other reference setters, there is no separate branch for a null current
		/// vector; ArrayElementEquals alone decides, and a differing vector is stored by reference.
		/// </summary>
		public IslandOverviewVO setInhabitants(flash.Vector<int> _inhabitants)
		{
			if (_inhabitants == null)
			{
				throw new System.ArgumentException("inhabitants cannot be null");
			}
			bool valueChanged = false;
			if (valueChanged || !SerializationUtils.ArrayElementEquals(this._inhabitants, _inhabitants))
			{
				this._inhabitants = _inhabitants;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public flash.Vector<int> inhabitants
		{
			get { return _inhabitants; }
			set { setInhabitants(value); }
		}
		
		public IslandOverviewVO setIslandID(int _islandID)
		{
			bool valueChanged = false;
			if (this._islandID != _islandID)
			{
				this._islandID = _islandID;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public int islandID
		{
			get { return _islandID; }
			set { setIslandID(value); }
		}
		
		/// <summary>
		/// String.Equals compares ordinally and case-sensitively, so "Isle" and "isle" count as
		/// different names and mark the object modified.
		/// </summary>
		public IslandOverviewVO setIslandName(string _islandName)
		{
			if (_islandName == null)
			{
				throw new System.ArgumentException("islandName cannot be null");
			}
			bool valueChanged = false;
			if (this._islandName == null)
			{
				if (_islandName != null)
				{
					this._islandName = _islandName;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueChanged || !this._islandName.Equals(_islandName))
			{
				this._islandName = _islandName;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public string islandName
		{
			get { return _islandName; }
			set { setIslandName(value); }
		}
		
		/// <summary>
		/// Equality goes through IslandSize.Equals. The size is later written by its ordinal, so it
		/// must be one that IslandSize.byOrdinal can map back.
		/// </summary>
		public IslandOverviewVO setIslandSize(IslandSize _islandSize)
		{
			if (_islandSize == null)
			{
				throw new System.ArgumentException("islandSize cannot be null");
			}
			bool valueChanged = false;
			if (this._islandSize == null)
			{
				if (_islandSize != null)
				{
					this._islandSize = _islandSize;
					setDirtyFlagFor_MODIFIED();
				}
			}
			else if (valueChanged || !this._islandSize.Equals(_islandSize))
			{
				this._islandSize = _islandSize;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public IslandSize islandSize
		{
			get { return _islandSize; }
			set { setIslandSize(value); }
		}
		
		/// <summary>
		/// Kept as an int here but serialized as a single byte by writeExternal.
		/// </summary>
		public IslandOverviewVO setMaxAvailableFertilities(int _maxAvailableFertilities)
		{
			bool valueChanged = false;
			if (this._maxAvailableFertilities != _maxAvailableFertilities)
			{
				this._maxAvailableFertilities = _maxAvailableFertilities;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public int maxAvailableFertilities
		{
			get { return _maxAvailableFertilities; }
			set { setMaxAvailableFertilities(value); }
		}
		
		public IslandOverviewVO setModifiedFertilityBitmap(int _modifiedFertilityBitmap)
		{
			bool valueChanged = false;
			if (this._modifiedFertilityBitmap != _modifiedFertilityBitmap)
			{
				this._modifiedFertilityBitmap = _modifiedFertilityBitmap;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public int modifiedFertilityBitmap
		{
			get { return _modifiedFertilityBitmap; }
			set { setModifiedFertilityBitmap(value); }
		}
		
		public IslandOverviewVO setTradeHubs(int _tradeHubs)
		{
			bool valueChanged = false;
			if (this._tradeHubs != _tradeHubs)
			{
				this._tradeHubs = _tradeHubs;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public int tradeHubs
		{
			get { return _tradeHubs; }
			set { setTradeHubs(value); }
		}
		
		public IslandOverviewVO setTransferHubs(int _transferHubs)
		{
			bool valueChanged = false;
			if (this._transferHubs != _transferHubs)
			{
				this._transferHubs = _transferHubs;
				setDirtyFlagFor_MODIFIED();
			}
			return (IslandOverviewVO) this;
		}

		public int transferHubs
		{
			get { return _transferHubs; }
			set { setTransferHubs(value); }
		}

		/// <summary>
		/// All five null checks run before anything is written, so a failure throws with nothing
		/// from this object on the output yet.
		/// </summary>
		public override void writeExternal(IDataOutput output)
		{
			if (_depositsTypes == null)
			{
				throw new System.ArgumentException("depositsTypes cannot be null");
			}
			if (_economicStatisticsVO == null)
			{
				throw new System.ArgumentException("economicStatisticsVO cannot be null");
			}
			if (_inhabitants == null)
			{
				throw new System.ArgumentException("inhabitants cannot be null");
			}
			if (_islandName == null)
			{
				throw new System.ArgumentException("islandName cannot be null");
			}
			if (_islandSize == null)
			{
				throw new System.ArgumentException("islandSize cannot be null");
			}
			// Base-class data comes first. readExternal reads in exactly this order, so any field
			// added, removed or reordered here needs the same change there.
			base.writeExternal(output);
			output.writeInt(_buildingCount);
			// Layout: an int count, then for each element the marker from writeNullableObject,
			// followed by the UTF string only when that call returns true. For example, ["a",
			// null] writes 2, a marker plus "a", then a lone marker.
			output.writeInt(_depositsTypes == null ? 0 : _depositsTypes.length);
			if (_depositsTypes != null)
			{
				foreach (string element in _depositsTypes)
				{
					if (writeNullableObject(element, output))
					{
						output.writeUTF(element);
					}
				}
			}
			// The nested object is written as a short class identifier, then a component header
			// only when the factory treats that identifier as a component, then its own fields.
			// readExternal mirrors the same choice.
			short type = ComponentVO.serializationFactory.getClassIdentifier(_economicStatisticsVO);
				output.writeShort(type);
			if ( ComponentVO.serializationFactory.isComponent(type) )
				{
					_economicStatisticsVO.writeComponentHeader(output);
				}
				_economicStatisticsVO.writeExternal(output);
			// Only the low 16 bits survive the cast, and readShort sign-extends on read, so a
			// bitmap with bit 15 set, such as 0x8000, comes back as -32768.
			output.writeShort((short) _fertilityBitmap);
			// A length-prefixed list: the count as an int, then each value as an int.
			output.writeInt(_inhabitants.length);
			for (int i = 0; i < _inhabitants.length; i++)
				output.writeInt(_inhabitants[i]);
			output.writeInt(_islandID);
			output.writeUTF(_islandName);
			// The size is stored as its ordinal, not by name.
			output.writeInt(_islandSize.ordinal);
			// The cast keeps only the low 8 bits, and readExternal reads the byte back as signed.
			// Only values 0 to 127 return unchanged; for example, 200 comes back as -56.
			output.writeByte((byte) _maxAvailableFertilities);
			output.writeShort((short) _modifiedFertilityBitmap);
			output.writeInt(_tradeHubs);
			output.writeInt(_transferHubs);
		}

		public override void readExternal(IDataInput input)
		{
			base.readExternal(input);
			_buildingCount = input.readInt();
			// A negative count throws ArgumentException before any element is read, and a count of
			// zero yields an empty vector.
			int depositsTypes_size = input.readInt();
			if (depositsTypes_size < 0)
			{
				throw new System.ArgumentException("depositsTypes size cannot be negative");
			}
			// Elements are gathered in a List, then copied into a Vector created with exactly that
			// count. Entries whose marker said null stay null.
			var depositsTypes_read = new List<string>();
			for (int i = 0; i < depositsTypes_size; i++)
			{
				string depositsTypesvalue = null;
				if (readNullableObject(input))
				{
					depositsTypesvalue = input.readUTF();
				}
				depositsTypes_read.Add(depositsTypesvalue);
			}
			_depositsTypes = new flash.Vector<string>(depositsTypes_read.Count);
			for (int i = 0; i < depositsTypes_read.Count; i++)
			{
				_depositsTypes[i] = depositsTypes_read[i];
			}
				// The class identifier picks the path: component types are built by readComponent
				// from the stream, and all others by instantiate. In both cases readExternal then
				// fills the fields, matching what writeExternal emitted.
				short type = input.readShort();
				if ( ComponentVO.serializationFactory.isComponent(type) )
				{
					_economicStatisticsVO = (EconomicStatisticsVO)(object) ComponentVO.serializationFactory.readComponent( input, type );
				}
				else
				{
					_economicStatisticsVO = (EconomicStatisticsVO) ComponentVO.serializationFactory.instantiate( type );
				}
				_economicStatisticsVO.readExternal(input);
			_fertilityBitmap = input.readShort();
			int inhabitants_size = input.readInt();
			if (inhabitants_size < 0)
			{
				throw new System.ArgumentException("inhabitants size cannot be negative");
			}
			var inhabitants_read = new List<int>();
			for (int i = 0; i < inhabitants_size; i++)
				inhabitants_read.Add(input.readInt());
			_inhabitants = new flash.Vector<int>(inhabitants_read.Count);
			for (int i = 0; i < inhabitants_read.Count; i++)
				_inhabitants[i] = inhabitants_read[i];
			_islandID = input.readInt();
			_islandName = input.readUTF();
			// Turns the stored ordinal back into an IslandSize through byOrdinal.
			_islandSize = IslandSize.byOrdinal(input.readInt());
			// Masking with 0xFF and then casting to sbyte gives a value from -128 to 127.
			_maxAvailableFertilities = (sbyte) (input.readByte() & 0xFF);
			_modifiedFertilityBitmap = input.readShort();
			_tradeHubs = input.readInt();
			_transferHubs = input.readInt();
		}

		/// <summary>
		/// Deposit types are appended as the vector object itself, while inhabitants go through
		/// ToElementString to list their elements.
		/// </summary>
		public override System.String toString()
		{
			return "IslandOverviewVO [super=" + base.toString()
					+ ", buildingCount=" + this._buildingCount + ", depositsTypes=" + this._depositsTypes
					+ ", economicStatisticsVO=" + this._economicStatisticsVO + ", fertilityBitmap="
					+ this._fertilityBitmap + ", inhabitants=" + SerializationUtils.ToElementString(_inhabitants)
					+ ", islandID=" + this._islandID + ", islandName=" + this._islandName + ", islandSize="
					+ this._islandSize + ", maxAvailableFertilities=" + this._maxAvailableFertilities
					+ ", modifiedFertilityBitmap=" + this._modifiedFertilityBitmap + ", tradeHubs="
					+ this._tradeHubs + ", transferHubs=" + this._transferHubs + "]";
		}

		public override bool equals(System.Object obj)
		{
			return Equals(obj);
		}

		/// <summary>
		/// The reference check and base.Equals run before the exact runtime type check, so a
		/// subclass instance never equals an object of a different type even with identical fields.
		/// After that, every field is compared, with lists compared element by element.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			if (this == obj)
			{
				return true;
			}
			if (obj == null)
			{
				return false;
			}
			if (!base.Equals(obj))
			{
				return false;
			}
			if (GetType() != obj.GetType())
			{
				return false;
			}
			BaseIslandOverviewVO other = (BaseIslandOverviewVO) obj;
			if (_buildingCount != other._buildingCount)
			{
				return false;
			}
			if (_depositsTypes == null)
			{
				if (other._depositsTypes != null) { return false; }
			}
			else if (!SerializationUtils.ListElementEquals(_depositsTypes, other._depositsTypes)) { return false; }
			if (_economicStatisticsVO == null)
			{
				if (other._economicStatisticsVO != null) { return false; }
			}
			else if (!_economicStatisticsVO.Equals(other._economicStatisticsVO)) { return false; }
			if (_fertilityBitmap != other._fertilityBitmap)
			{
				return false;
			}
			if (!SerializationUtils.ArrayElementEquals(_inhabitants, other._inhabitants)) { return false; }
			if (_islandID != other._islandID)
			{
				return false;
			}
			if (_islandName == null)
			{
				if (other._islandName != null) { return false; }
			}
			else if (!_islandName.Equals(other._islandName)) { return false; }
			if (_islandSize == null)
			{
				if (other._islandSize != null) { return false; }
			}
			else if (!_islandSize.Equals(other._islandSize)) { return false; }
			if (_maxAvailableFertilities != other._maxAvailableFertilities)
			{
				return false;
			}
			if (_modifiedFertilityBitmap != other._modifiedFertilityBitmap)
			{
				return false;
			}
			if (_tradeHubs != other._tradeHubs)
			{
				return false;
			}
			if (_transferHubs != other._transferHubs)
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Only the base class contributes, so two overviews that differ only in their island
		/// fields get the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Thin wrappers that let subclasses reach the SerializationUtils helpers without naming
		/// that class.
		/// </summary>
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
		/// This duplicate implementation additionally calls "duplicateSubclassValues( Duplicate duplicate )",   
		/// in order to allow sub-classes to add duplication functionality before it is returned and used.     
		/// </summary>
		public override VODynamicType duplicate()
		{
			// The copy is always built as IslandOverviewVO, whatever the runtime subclass. The
			// flag is set before any hook runs, and initializeDuplicate, duplicateValues and
			// duplicateSubclassValues run in that order, so subclass code sees fields that are
			// already copied.
			var duplicate = (IslandOverviewVO) InstantiationUtil.Instantiate(typeof(IslandOverviewVO));
			duplicate.duplicated = true;
			initializeDuplicate(duplicate);
			duplicateValues(duplicate);
			duplicateSubclassValues(duplicate);
			return duplicate;
		}

		protected void duplicateValues(IslandOverviewVO duplicate)
		{
			base.duplicateValues(duplicate);
			duplicate._buildingCount = _buildingCount;
			// The vector gets new storage with each element copied, so edits to the copy's vector
			// leave the original alone, while the strings themselves are shared. If the source is
			// null, the copy keeps its own initial empty vector.
			if (_depositsTypes != null)
			{
				var depositsTypes_length = _depositsTypes.length;
				var depositsTypescopy = new flash.Vector<string>(depositsTypes_length);
				for (int i = 0; i < depositsTypes_length; i++)
				{
					string depositsTypesitem = _depositsTypes[i];
					depositsTypescopy[i] = depositsTypesitem;
				}
				duplicate._depositsTypes = depositsTypescopy;
			}
			if (_economicStatisticsVO != null)
			{
				// Copied through its own duplicate() instead of sharing the reference with the
				// original.
				duplicate._economicStatisticsVO = (EconomicStatisticsVO) _economicStatisticsVO.duplicate();
			}
			duplicate._fertilityBitmap = _fertilityBitmap;
			// When the source has no inhabitants vector, the copy's field stays null, since this
			// field has no initializer.
			if (_inhabitants != null)
			{
				var inhabitants_length = _inhabitants.length;
				var inhabitantscopy = new flash.Vector<int>(inhabitants_length);
				for (int i = 0; i < inhabitants_length; i++)
				{
					int inhabitantsitem = _inhabitants[i];
					inhabitantscopy[i] = inhabitantsitem;
				}
				duplicate._inhabitants = inhabitantscopy;
			}
			duplicate._islandID = _islandID;
			// Name and size are shared by reference rather than copied.
			duplicate._islandName = _islandName;
			duplicate._islandSize = _islandSize;
			duplicate._maxAvailableFertilities = _maxAvailableFertilities;
			duplicate._modifiedFertilityBitmap = _modifiedFertilityBitmap;
			duplicate._tradeHubs = _tradeHubs;
			duplicate._transferHubs = _transferHubs;
		}

		/// <summary>
		/// An empty hook that duplicate() runs before any values are copied.
		/// </summary>
		protected void initializeDuplicate(IslandOverviewVO duplicate)
		{
		}

		/// <summary>
		/// This method allows to add own functionality to the duplication of an object.
		/// Insted of overwriting the "duplicate()" method, "duplicateSubclassValues( Duplicate duplicate )"
		/// can be used, since it will be called by "duplicate()".
		/// </summary>
		protected virtual void duplicateSubclassValues(IslandOverviewVO duplicate)
		{
		}

		/// <summary>
		/// Reports IslandOverviewVO for every subclass, the same type that duplicate() creates.
		/// </summary>
		public override System.Type serializationType()
		{
			return typeof(IslandOverviewVO);
		}

		/// <summary>
		/// True only for instances produced by duplicate().
		/// </summary>
		public override bool isDuplicated()
		{
			return duplicated;
		}
	}
}
