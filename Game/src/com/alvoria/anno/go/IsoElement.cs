/*
 * Stores the state of one isometric map cell, packing several small values into shared bytes
 * behind properties. A cell holds either a street or a building in one slot, plus free landscape
 * objects, a deposit, sector ids and fog data. Methods that change what the cell shows set its
 * dirty flag and the map's needsUpdate flag, but only while dirty is still false. Queries such as
 * isBlocked, isDiscovered and isSuitableForPedestrianSpawn read the packed field type, fog and
 * sector data together with global UI state.
 */
using System.Collections.Generic;
using com.alvoria.anno.building;
using com.alvoria.anno.island;
using com.alvoria.anno.map;
using com.alvoria.anno.map.submaps;

namespace com.alvoria.anno.go
{
    public sealed class IsoElement
    {
        /// <summary>
        /// The constructor casts positions to short, keeping only their low 16 bits.
        /// </summary>
        public readonly short mPosX;
        public readonly short mPosY;
        /// <summary>
        /// Shared slot behind mStreet and mBuilding.
        /// </summary>
        private GO mStreetOrBuilding;
        /// <summary>
        /// Index into the map's cell list of the cell whose building this street connects to;
        /// isSuitableForPedestrianSpawn treats 0 as no connection.
        /// </summary>
        public ushort mStreetConnectionBuildingGrid;
        /// <summary>
        /// Bits 0-5 fog border, bits 6-7 fog frame.
        /// </summary>
        private byte mFogBorderAndFrameInternal;
        /// <summary>
        /// Bits 0-5 previous fog border, bit 7 dirty flag.
        /// </summary>
        private byte mOldFogBorderAndDirty;
        /// <summary>
        /// Bits 5-7 field type ordinal, bits 0-4 render mod tag plus one, where 0 means no tag.
        /// </summary>
        private byte mFieldTypeOrdinalAndRenderModTagValue;
        private byte mBlockingPreviewInternal;
        /// <summary>
        /// Holds only negative ids; 0 means mSectorBorderId falls back to mSectorId.
        /// </summary>
        private sbyte mSectorBorderIdInternal;
        public sbyte mSectorId;
        public int mExternalResourceUsageCounter;
        public int mExternalResourceTyp;
        public Building mBuildingRenderPosition;
        public FreeObjectContainer mFreeObjectContainer;
        public Deposit mDeposit;
        /// <summary>
        /// Set by any cell whose render mod tag changes; nothing here resets it.
        /// </summary>
        public static bool mRenderModTagChanged = false;

        public IsoElement(int posX, int posY, byte fieldTypeOrdinal)
        {
            this.mPosX = (short)posX;
            this.mPosY = (short)posY;
            this.setFieldTypeByOrdinalValue(fieldTypeOrdinal);
        }

        /// <summary>
        /// While the slot holds a building, the getter returns null and the setter does nothing, so
        /// a street never replaces a building.
        /// </summary>
        public Street mStreet
        {
            get
            {
                if (this.mStreetOrBuilding is Building)
                {
                    return null;
                }
                return this.mStreetOrBuilding as Street;
            }
            set
            {
                if (this.mStreetOrBuilding == null || this.mStreetOrBuilding is Street)
                {
                    this.mStreetOrBuilding = value;
                }
            }
        }

        /// <summary>
        /// While the slot holds a street, the getter returns null and the setter does nothing, so a
        /// building never replaces a street.
        /// </summary>
        public Building mBuilding
        {
            get
            {
                if (this.mStreetOrBuilding is Street)
                {
                    return null;
                }
                return this.mStreetOrBuilding as Building;
            }
            set
            {
                if (this.mStreetOrBuilding == null || this.mStreetOrBuilding is Building)
                {
                    this.mStreetOrBuilding = value;
                }
            }
        }

        /// <summary>
        /// Non-negative values are stored as 0, so the getter falls back to mSectorId: setting -3
        /// reads back -3, setting 4 reads back mSectorId.
        /// </summary>
        public int mSectorBorderId
        {
            get
            {
                return this.mSectorBorderIdInternal == 0 ? this.mSectorId : this.mSectorBorderIdInternal;
            }
            set
            {
                if (value >= 0)
                {
                    this.mSectorBorderIdInternal = 0;
                }
                else
                {
                    this.mSectorBorderIdInternal = (sbyte)value;
                }
            }
        }

        public int mFogBorder
        {
            get
            {
                return this.mFogBorderAndFrameInternal & 63;
            }
            set
            {
                // Only the low six bits are kept, e.g. border 70 stores 6; the frame bits are
                // preserved.
                this.mFogBorderAndFrameInternal = (byte)(value & 63 | this.mFogBorderAndFrameInternal & 192);
            }
        }

        public int mFogFrame
        {
            get
            {
                return this.mFogBorderAndFrameInternal >> 6;
            }
            set
            {
                // Only two bits are kept, e.g. frame 5 stores 1; border 5 with frame 2 packs to
                // 2<<6 | 5 = 133.
                this.mFogBorderAndFrameInternal = (byte)((value & 3) << 6 | this.mFogBorderAndFrameInternal & 63);
            }
        }

        public int mOldFogBorder
        {
            get
            {
                return this.mOldFogBorderAndDirty & 63;
            }
            set
            {
                this.mOldFogBorderAndDirty = (byte)(value & 63 | this.mOldFogBorderAndDirty & 192);
            }
        }

        public bool dirty
        {
            get
            {
                return (this.mOldFogBorderAndDirty & 128) != 0;
            }
            set
            {
                // Keeps the old fog border in bits 0-5, sets or clears bit 7, and also clears bit
                // 6.
                this.mOldFogBorderAndDirty = (byte)(this.mOldFogBorderAndDirty & 63 | (value ? 128 : 0));
            }
        }

        public int mBlockingPreview
        {
            get
            {
                return this.mBlockingPreviewInternal;
            }
            set
            {
                // The byte cast keeps the low 8 bits, e.g. 300 stores 44.
                this.mBlockingPreviewInternal = (byte)value;
            }
        }

        public int mRenderModTag
        {
            get
            {
                // Returns 0 both for tag 0 and for no tag; mRenderModTagUsed tells them apart.
                int renderModTag = (this.mFieldTypeOrdinalAndRenderModTagValue & 31) - 1;
                if (renderModTag < 0)
                {
                    return 0;
                }
                return renderModTag;
            }
            set
            {
                int renderModTag = (this.mFieldTypeOrdinalAndRenderModTagValue & 31) - 1;
                // Compares against the raw stored value, so assigning 0 to an unused tag marks it
                // used. Tags 0 to 30 fit, and -1 stores 0, meaning unused. Example: ordinal 3 and
                // tag 4 give 3<<5 | 5 = 101.
                if (renderModTag != value)
                {
                    this.mFieldTypeOrdinalAndRenderModTagValue = (byte)(this.mFieldTypeOrdinalAndRenderModTagValue & 224 | value + 1 & 31);
                    mRenderModTagChanged = true;
                }
            }
        }

        public bool mRenderModTagUsed
        {
            get
            {
                int renderModTag = (this.mFieldTypeOrdinalAndRenderModTagValue & 31) - 1;
                return renderModTag >= 0;
            }
            set
            {
                int renderModTag = (this.mFieldTypeOrdinalAndRenderModTagValue & 31) - 1;
                // True on an unused tag sets tag 0 and leaves an existing tag alone; false clears
                // it. Neither path sets mRenderModTagChanged.
                if (value)
                {
                    if (renderModTag < 0)
                    {
                        this.mFieldTypeOrdinalAndRenderModTagValue = (byte)((this.mFieldTypeOrdinalAndRenderModTagValue & 224) + 1);
                    }
                }
                else
                {
                    this.mFieldTypeOrdinalAndRenderModTagValue = (byte)(this.mFieldTypeOrdinalAndRenderModTagValue & 224);
                }
            }
        }

        public FieldType mFieldType
        {
            get
            {
                return FieldType.byOrdinal(this.mFieldTypeOrdinalAndRenderModTagValue >> 5);
            }
            set
            {
                this.setFieldTypeByOrdinalValue(value.ordinal);
            }
        }

        private void setFieldTypeByOrdinalValue(int fieldTypeOrdinal)
        {
            // Ordinals above 7 lose their high bits; the tag bits are preserved.
            this.mFieldTypeOrdinalAndRenderModTagValue = (byte)((fieldTypeOrdinal & 7) << 5 | this.mFieldTypeOrdinalAndRenderModTagValue & 31);
        }

        public bool isDiscovered()
        {
            List<SectorStatus> sectorState = getSectorState();
            // Sector ids of 0 or below, or beyond the status list, count as discovered.
            return this.mSectorId <= 0 || this.mSectorId >= sectorState.Count || sectorState[this.mSectorId] == SectorStatus.DISCOVERED;
        }

        private static List<SectorStatus> getSectorState()
        {
            return @global.ui.mSectorState.getInternalList();
        }

        public bool isBlocked()
        {
            // Only Undefined, Sand or a null field type count as open ground.
            return this.mFieldType != null && this.mFieldType != FieldType.Undefined && this.mFieldType != FieldType.Sand;
        }

        /// <summary>
        /// A container that is visible (mHidden 0) marks the cell dirty; a hidden one changes
        /// without redraw marking.
        /// </summary>
        public void freeObjectContainerAddToGOList(IsoDataMap idm, FreeLandscape _freeLandscape)
        {
            if (this.mFreeObjectContainer != null)
            {
                this.mFreeObjectContainer.addToGOList(_freeLandscape);
                if (this.mFreeObjectContainer.mHidden == 0 && !this.dirty)
                {
                    idm.needsUpdate = true;
                    this.dirty = true;
                }
            }
        }

        public bool freeObjectContainerRemoveFromGOList(IsoDataMap idm, FreeLandscape _freeLandscape)
        {
            bool removed = false;
            if (this.mFreeObjectContainer != null)
            {
                removed = this.mFreeObjectContainer.removeFromGOList(_freeLandscape);
                if (this.mFreeObjectContainer.mHidden == 0 && !this.dirty)
                {
                    idm.needsUpdate = true;
                    this.dirty = true;
                }
            }
            return removed;
        }

        public void freeObjectContainerSetHidden(IsoDataMap idm, int newValue)
        {
            if (this.mFreeObjectContainer != null)
            {
                // Only a change between hidden and visible marks the cell dirty; changing which
                // hidden bits are set does not.
                if (this.mFreeObjectContainer.mHidden == 0 && newValue != 0 || this.mFreeObjectContainer.mHidden != 0 && newValue == 0)
                {
                    if (!this.dirty)
                    {
                        idm.needsUpdate = true;
                        this.dirty = true;
                    }
                }
                this.mFreeObjectContainer.mHidden = newValue;
            }
        }

        /// <summary>
        /// Returns true only when the bit was set and is now cleared; the cell is marked dirty only
        /// if this makes the container visible.
        /// </summary>
        public bool freeObjectContainerRemoveHiddenBits(IsoDataMap idm, int _hiddenBit)
        {
            bool changed = false;
            if (this.mFreeObjectContainer != null)
            {
                int oldHidden = this.mFreeObjectContainer.mHidden;
                if ((this.mFreeObjectContainer.mHidden & _hiddenBit) != 0)
                {
                    this.mFreeObjectContainer.mHidden = this.mFreeObjectContainer.mHidden & ~_hiddenBit;
                    changed = true;
                    if (this.mFreeObjectContainer.mHidden == 0 && oldHidden != 0 || this.mFreeObjectContainer.mHidden != 0 && oldHidden == 0)
                    {
                        if (!this.dirty)
                        {
                            idm.needsUpdate = true;
                            this.dirty = true;
                        }
                    }
                }
            }
            return changed;
        }

        /// <summary>
        /// Returns true only when the bit was newly set. Example: mHidden 1, adding bit 2 gives 3
        /// and returns true, but the container was already hidden, so the cell is not marked dirty.
        /// </summary>
        public bool freeObjectContainerAddHiddenBits(IsoDataMap idm, int _hiddenBit)
        {
            bool changed = false;
            if (this.mFreeObjectContainer != null)
            {
                int oldHidden = this.mFreeObjectContainer.mHidden;
                if ((this.mFreeObjectContainer.mHidden & _hiddenBit) == 0)
                {
                    this.mFreeObjectContainer.mHidden = this.mFreeObjectContainer.mHidden | _hiddenBit;
                    changed = true;
                    if (this.mFreeObjectContainer.mHidden == 0 && oldHidden != 0 || this.mFreeObjectContainer.mHidden != 0 && oldHidden == 0)
                    {
                        if (!this.dirty)
                        {
                            idm.needsUpdate = true;
                            this.dirty = true;
                        }
                    }
                }
            }
            return changed;
        }

        public void setStreet(IsoDataMap idm, Street street)
        {
            // Marks the cell dirty before the slot setter runs, even when that setter keeps a
            // building already in the slot.
            if (!this.dirty)
            {
                idm.needsUpdate = true;
                this.dirty = true;
            }
            this.mStreet = street;
        }

        public void setBuilding(IsoDataMap idm, Building building)
        {
            // Marks the cell dirty before the slot setter runs, even when that setter keeps a
            // street already in the slot.
            if (!this.dirty)
            {
                idm.needsUpdate = true;
                this.dirty = true;
            }
            this.mBuilding = building;
        }

        public void clear()
        {
            // The street is cleared before the building: with a building in the slot the mStreet
            // assignment is ignored and the mBuilding one empties it. Sector ids, render mod tag,
            // fog frame and dirty are kept, and no dirty marking happens here.
            this.mFogBorder = 0;
            this.mStreet = null;
            this.mBuilding = null;
            this.mFreeObjectContainer = null;
            this.mDeposit = null;
            this.setFieldTypeByOrdinalValue(FieldType.Undefined.ordinal);
        }

        public void setSectorId(int sectorId)
        {
            // The sbyte cast keeps only the low 8 bits, so ids outside -128 to 127 wrap.
            this.mSectorId = (sbyte)sectorId;
        }

        public bool isBlockedAny()
        {
            // Unlike isBlocked, a null field type counts as blocked, and a street blocks too.
            return this.mFieldType != FieldType.Undefined && this.mFieldType != FieldType.Sand || this.mStreet != null;
        }

        /// <summary>
        /// A spawn cell must be open ground without a fog border, carry a street and have a
        /// connection index; the connected cell's building, if there is one, must be a residence.
        /// </summary>
        public bool isSuitableForPedestrianSpawn()
        {
            int connectionIndex = 0;
            Building connectedBuilding = null;
            if (this.isBlocked())
            {
                return false;
            }
            if (this.mStreetConnectionBuildingGrid == 0)
            {
                return false;
            }
            if (this.mFogBorder != 0)
            {
                return false;
            }
            if (this.mStreet == null)
            {
                return false;
            }
            connectionIndex = this.mStreetConnectionBuildingGrid;
            connectedBuilding = @global.ui.mIsoDataMap.mIsoMap_list[connectionIndex].mBuilding;
            if (connectedBuilding != null && connectedBuilding.getGOContainer().mBuildingTyp != BuildingType.Residence.ordinal)
            {
                return false;
            }
            return true;
        }

        public void setFieldType(FieldType _value)
        {
            this.mFieldType = _value;
        }

        public FieldType getFieldType()
        {
            return this.mFieldType;
        }

        public void setDeposit(Deposit deposit)
        {
            this.mDeposit = deposit;
        }
    }
}
