/*
 * Places an item onto a building or ship under the drag handle, instead of placing a new building.
 * updateBuilding tracks the nearest building and ship at the current grid index, moves their buff
 * highlight, and tints the handle yellow when the item applies and the target is not the last one
 * buffed. confirm applies the item through cursor and controller clicks. For buildings it also
 * records nextgridIndex, which prepareContinuousBuild later uses to move on and then resets to -1.
 * Costs, rotation and grid display are not used in this mode.
 */
using UnityEngine;
using System.Collections.Generic;
using com.alvoria.anno;
using com.alvoria.anno.nlib;
using com.alvoria.anno.item;
using com.alvoria.anno.cost;
using com.alvoria.anno.go;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view.game.vo;

public class DragPlacement : BuildingPlacementBase
{

    #region Variables

    /// <summary>
    /// Last buffed target, set and cleared through setLastBuffedTarget and resetLastBuffedTarget;
    /// it is used to drop the yellow tint on a target that was already buffed.
    /// </summary>
    private Building mLastBuffedBuilding = null;
    private Building mCurrentBuilding;

    private Ship mLastBuffedShip = null;
    private Ship mCurrentShip;
    /// <summary>
    /// Grid index to continue at after a building confirm; -1 means none.
    /// </summary>
    public int nextgridIndex = -1;
    /// <summary>
    /// Direction used for the next grid index; -1 means not yet chosen, in which case confirm
    /// copies gridIndexDirection into it.
    /// </summary>
    public int nextGridIndexDirection = -1;

    public int gridIndexDirection = -1;

    #endregion

    #region Constructor

    public DragPlacement(BuildingHandle handle, IslandRender islandRender, ItemVO item)
        : base(handle, islandRender)
    {
        this.mItem = item;
        // Grid validation is switched off for this placement.
        this.gridValidationCheck = false;
    }

    #endregion

    #region Properties

    public ItemVO mItem { get; private set; }
    private static ShipController shipController { get { return com.alvoria.anno.@global.ui.mShipController;} }

    /// <summary>
    /// Placement is blocked only when the item cannot be applied to the hovered building or ship.
    /// </summary>
    public override BuildingPlacementBase.BlockingMode blockingMode { get { return isBuffApplicableForCurrentTarget() ? BlockingMode.NOT_BLOCKED : BlockingMode.BLOCKED; } }

    public override bool isMaster { get { return true; } }

    /// <summary>
    /// A building and a ship can both be hovered at once; then neither isShip nor isBuilding holds.
    /// </summary>
    public bool isShip { get { return (mCurrentShip != null) && (mCurrentBuilding == null); } }

    public bool isBuilding { get { return (mCurrentShip == null) && (mCurrentBuilding != null); } }

    #endregion

    #region Main Methods

    public override bool startPlacement(string buildingMetaName)
    {
        return true;
    }

    public override List<CostEntryVO> getCosts(string metaname)
    {
        return null;
    }

    public override bool shouldEnableRubberBanding()
    {
        return true;
    }

    public override void updateBuilding()
    {
        var oldBuilding = mCurrentBuilding;
        mCurrentBuilding = com.alvoria.anno.@global.ui.mIsoDataMap.searchNearestBuildingAtGridIndex(gridIndex);
        // Clears the highlight on a building no longer hovered, so only the current target stays
        // lit.
        if (oldBuilding != null && oldBuilding != mCurrentBuilding)
        {
            oldBuilding.buffHilight = false;
        }
        if (mCurrentBuilding != null) 
        {
            mCurrentBuilding.buffHilight = true;
        }

        var oldShip = mCurrentShip;
        mCurrentShip = shipController.searchNearestShipAtGridIndex(gridIndex);
        if (oldShip != null && oldShip != mCurrentShip)
        {
            oldShip.buffHilight = false;
        }
        if (mCurrentShip != null) 
        {
            mCurrentShip.buffHilight = true;
        }

        // The tint is yellow when the item applies here and this target differs from the last
        // buffed one, and white otherwise.
        handle.handleBackground.color = isBuffApplicableForCurrentTarget() && !currentBuffedTarget() ? new Color(1, 1, 0) : new Color(1, 1, 1);
    }

    public void setLastBuffedTarget()
    {
        mLastBuffedBuilding = this.mCurrentBuilding;
        mLastBuffedShip = this.mCurrentShip;
    }
    public void resetLastBuffedTarget()
    {
        mLastBuffedBuilding = null;
        mLastBuffedShip = null;
    }

    public bool currentBuffedTarget()
    {
        return (mLastBuffedBuilding != null && mLastBuffedBuilding == mCurrentBuilding) || (mLastBuffedShip != null && mLastBuffedShip == mCurrentShip);
    }

    public override bool rotate(string buildingMetaName, Vector2 screenCoordinates, float zoom)
    {
        return false;
    }

    public override bool confirm()
    {
        var result = false;

        if (mCurrentBuilding != null)
        {
            ItemGVO nextItem = null;
            var items = getCurrentInventoryItems();
            // Picks the first inventory item whose id differs from the current item, to apply
            // after this one.
            for (var i = 0; i < items.Count; i++)
            {
                if (mItem.entityNr != items[i].id)
                {
                    nextItem = items[i];
                    break;
                }
            }
            mCurrentBuilding.buffHilight=false;
			com.alvoria.anno.@global.ui.mCurrentCursor.prepareForBuff(mCurrentBuilding.getBuildingGrid());
            com.alvoria.anno.@global.ui.mBuildingController.mouseClickOnMap(false);
            // Once set, the direction stays fixed, so later confirms keep stepping the same way.
            if (nextGridIndexDirection == -1)
            {
                nextGridIndexDirection = gridIndexDirection;
            }
            nextgridIndex = getNextGridIndex(nextGridIndexDirection);

            // The next item becomes the cursor's data, and mItem follows it so later checks use
            // that item.
            if (nextItem != null)
            {
                this.applyItem(nextItem);
                mItem = com.alvoria.anno.@global.ui.mCurrentCursor.mData as ItemVO;
            }

            // Returns true only when no further item exists, which ends the chain; e.g. with
            // inventory ids 7 and 9 and mItem 7, item 9 is applied and the result is false.
            result =  nextItem == null;
        }
        else if (mCurrentShip != null)
        {
            com.alvoria.anno.@global.ui.mCurrentCursor.prepareForBuff(gridIndex);
            // The cursor position is the ship's tile relative to the map's minimum corner, e.g. a
            // ship at 40,25 with minimum 10,5 gives 30,20.
            com.alvoria.anno.@global.ui.mCurrentCursor.mUnclippedCursorPos = new PosInt(mCurrentShip.getXInt() - com.alvoria.anno.@global.ui.mIsoDataMap.mMapPos.minX,
                                                            mCurrentShip.getYInt() - com.alvoria.anno.@global.ui.mIsoDataMap.mMapPos.minY);

            com.alvoria.anno.@global.ui.mShipController.mouseClickOnMap();
            // A ship confirm reports true.
            result = true;
        }

		return result;
    }
    

    public override void cancel()
    {
        if(mCurrentBuilding != null)
            mCurrentBuilding.buffHilight=false;

        if(mCurrentShip != null)
            mCurrentShip.buffHilight=false;

        shipController.resetAllRenderModes();
    }

    public override int getNextGridIndex(int direction)
    {
        if (mCurrentBuilding != null)
            return mCurrentBuilding.getNextGridIndex(gridIndex, direction);

        // Without a hovered building there is no next index.
        return -1;
    }

    public void prepareContinuousBuild(string buildingMetaName)
    {
        mShowGrid = false;
        // Moves the handle to the index recorded by the last building confirm.
        setBuildingPosition(nextgridIndex, true);

        com.alvoria.anno.@global.ui.mCurrentCursor.setCursorEditMode(EditMode.ANNO_APPLY_ITEM);

        if(mCurrentBuilding != null)
            mCurrentBuilding.mRenderMode = com.alvoria.anno.go.Building.RENDER_MODE_NORMAL;

        this.updateBuilding();
        // The index is used up here, so a second call without a new confirm gets -1.
        this.nextgridIndex = -1;
    }


    public void applyItem(ItemGVO item)
    {
        var zoneProxy = ApplicationFacade.getInstance().retrieveProxy("ZoneProxy") as ZoneProxy;
        zoneProxy.applyItem(item.id);
    }

    public List<ItemGVO> getCurrentInventoryItems()
    {
        var zoneProxy = ApplicationFacade.getInstance().retrieveProxy("ZoneProxy") as ZoneProxy;
        return zoneProxy.getInventoryItemEntities(mItem.displayName);
    }

    public bool areInventoryItemEntityAvailable()
    {
        var zoneProxy = ApplicationFacade.getInstance().retrieveProxy("ZoneProxy") as ZoneProxy;
        return zoneProxy.areInventoryItemEntityAvailable(mItem.displayName);
    }

    public override void showGrid()
    {
    }

    public override void hideGrid()
    {
    }

    #endregion

    #region Private methods
    protected override bool shouldPreventUnselect()
    {
        return true;
    }

    private bool isBuffApplicableForCurrentTarget()
    {
        if (mCurrentBuilding != null)
        {
            // A building qualifies only when isAppliable reports the Building target type, and a
            // ship only for Ship; the building is checked first.
            var targetType = ItemController.isAppliable(com.alvoria.anno.@global.ui.mComponentController, mItem, mCurrentBuilding.mBuildingVO);
            if (targetType == TargetType.Building)
            {
                return true;
            }
        }
        if (mCurrentShip != null)
        {
            var targetType = ItemController.isAppliable(com.alvoria.anno.@global.ui.mComponentController, mItem, mCurrentShip.mShipVO);
            if (targetType == TargetType.Ship)
            {
                return true;
            }
        }
        return false;
    }

    #endregion

}
