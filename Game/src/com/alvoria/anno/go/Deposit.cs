/*
 * Map object for a resource deposit. It stores its grid cell index, deposit type and a GO set list
 * name. Setting the type chooses which info-layer icon mInfoLayerGO shows, but only in the game UI
 * and only for viewers with the SEE_DETAILS island right. Both render paths look up the iso map
 * cell at mGridIdx and draw nothing while a building stands there. The highlight path also draws
 * the localised deposit name, except while the cursor is placing a building on this same cell.
 */
namespace com.alvoria.anno.go
{
    using System.Runtime.CompilerServices;
    using com.alvoria.anno.deposit;
    using com.alvoria.anno.enums;
    using com.alvoria.anno.nlib;
    using com.alvoria.anno.go;
    using com.alvoria.anno.island;
    using com.alvoria.anno.gui.model;
    using com.alvoria.anno.zone;
    using com.alvoria.anno.gui.view;

    public class Deposit : GO
    {
        public const int ALIGN_YPOS = -50;
        /// <summary>
        /// Matches the -20 text offset that renderHighlight writes out as a literal.
        /// </summary>
        public const int ALIGN_YPOS_TEXT = -20;
        private global::com.alvoria.anno.deposit.DepositType mDepositType;
        private string mGOSetListName_string;
        public InfoLayerGO mInfoLayerGO = new InfoLayerGO();
        /// <summary>
        /// -1 until setGridIdx is called. render and renderHighlight index mIsoMap_list with it, so
        /// the index must be set before the first draw.
        /// </summary>
        private int mGridIdx = -1;

        public virtual int getGridIdx() => 
            this.mGridIdx;

        /// <summary>
        /// Stores the cell index cast to int and always returns true.
        /// </summary>
        public virtual bool setGridIdx(uint _idx)
        {
            this.mGridIdx = (int) _idx;
            return true;
        }

        public virtual com.alvoria.anno.deposit.DepositType getDepositType() => 
            this.mDepositType;

        /// <summary>
        /// The type is stored first in every case. The info layer changes only when the access
        /// check and the GAME UI check both pass and the type is one of the ten listed. Otherwise
        /// mInfoLayerGO keeps whatever layer it had.
        /// </summary>
        public virtual void setDepositType(com.alvoria.anno.deposit.DepositType _type)
        {
            this.mDepositType = _type;
            // Both conditions are checked on every call, so calling this again after the rights
            // change re-applies the layer.
            if (ZoneProxy.checkIslandAccessRight(com.alvoria.anno.island.IslandAccessRights.SEE_DETAILS))
            {
                if (@global.ui.mEnumUIType == UITYPE.GAME)
                {
                    if (this.mDepositType == com.alvoria.anno.deposit.DepositType.Coal)
                    {
                        this.mInfoLayerGO.setInfoLayer(com.alvoria.anno.zone.InfoLayerType.CoalDeposit, false);
                    }
                    else if (this.mDepositType == com.alvoria.anno.deposit.DepositType.Stone)
                    {
                        this.mInfoLayerGO.setInfoLayer(com.alvoria.anno.zone.InfoLayerType.StoneDeposit, false);
                    }
                    else if (this.mDepositType == com.alvoria.anno.deposit.DepositType.IronOre)
                    {
                        this.mInfoLayerGO.setInfoLayer(com.alvoria.anno.zone.InfoLayerType.IronOreDeposit, false);
                    }
                    else if (this.mDepositType == com.alvoria.anno.deposit.DepositType.Salt)
                    {
                        this.mInfoLayerGO.setInfoLayer(com.alvoria.anno.zone.InfoLayerType.SaltDeposit, false);
                    }
                    else if (this.mDepositType == com.alvoria.anno.deposit.DepositType.CopperOre)
                    {
                        this.mInfoLayerGO.setInfoLayer(com.alvoria.anno.zone.InfoLayerType.CopperOreDeposit, false);
                    }
                    else if (this.mDepositType == com.alvoria.anno.deposit.DepositType.Quartz)
                    {
                        this.mInfoLayerGO.setInfoLayer(com.alvoria.anno.zone.InfoLayerType.QuartzDeposit, false);
                    }
                    else if (this.mDepositType == com.alvoria.anno.deposit.DepositType.GoldOre)
                    {
                        this.mInfoLayerGO.setInfoLayer(com.alvoria.anno.zone.InfoLayerType.GoldOreDeposit, false);
                    }
                    else if (this.mDepositType == com.alvoria.anno.deposit.DepositType.Furs)
                    {
                        this.mInfoLayerGO.setInfoLayer(com.alvoria.anno.zone.InfoLayerType.FursDeposit, false);
                    }
                    else if (this.mDepositType == com.alvoria.anno.deposit.DepositType.Water)
                    {
                        this.mInfoLayerGO.setInfoLayer(com.alvoria.anno.zone.InfoLayerType.WaterDeposit, false);
                    }
                    else if (this.mDepositType == com.alvoria.anno.deposit.DepositType.Free)
                    {
                        this.mInfoLayerGO.setInfoLayer(com.alvoria.anno.zone.InfoLayerType.FreeDeposit, false);
                    }
                }
            }
        }

        public virtual bool setGOSetListName_string(string _string_string)
        {
            this.mGOSetListName_string = _string_string;
            return true;
        }

        public virtual string getGOSetListName() => 
            this.mGOSetListName_string;

        /// <summary>
        /// Resolves the level name in the given group and initialises from that number. It sets
        /// object type 8, OBJECTTYPE.DEPOSIT, then starts animation. The deposit type and grid
        /// index are not set here.
        /// </summary>
        public static Deposit createFromString(GOGroup _goGroup, string _levelObject_string)
        {
            int nr = _goGroup.getNrFromName(_levelObject_string);
            Deposit deposit = new Deposit();
            deposit.initFromNr(_goGroup, nr);
            deposit.setLevelEnumObjectType(8);
            deposit.setAnimation();
            return deposit;
        }

        /// <summary>
        /// Only the info layer is drawn, with highlight false. A building on the cell hides the
        /// deposit marker.
        /// </summary>
        public override void render()
        {
            if (@global.ui.mIsoDataMap.mIsoMap_list[this.mGridIdx].mBuilding == null)
            {
                this.mInfoLayerGO.renderInfoLayers(this.mX, this.mY, false);
            }
        }

        /// <summary>
        /// Draws the info layer highlighted, then the deposit name centred 20 pixels above mY. The
        /// name is looked up with getText("RES", type name, null).
        /// </summary>
        public virtual void renderHighlight()
        {
            if (@global.ui.mIsoDataMap.mIsoMap_list[this.mGridIdx].mBuilding == null)
            {
                global::com.alvoria.anno.go.Building building = @global.ui.mCurrentCursor.getCurrentSetBuilding();
                if (building != null)
                {
                    // When the building held by the cursor sits on this deposit's cell, the
                    // highlight and label are skipped entirely.
                    if (building.getBuildingGrid() == this.mGridIdx)
                    {
                        return;
                    }
                }
                this.mInfoLayerGO.renderInfoLayers(this.mX, this.mY, true);
                // mDepositType must already be set here, because its name is read without a null
                // check.
                string depositName = this.mDepositType.name;
                string depositLabel = LocaManager.getInstance().getText("RES", depositName, null);
                @global.ui.renderTextCenter(Backbuffer.mBackBuffer, depositLabel, this.mX, this.mY - 20);
            }
        }
    }
}
