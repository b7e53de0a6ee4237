/*
 * Places a road between two grid points, one per handle; the master placement builds the preview
 * and shares it with its slave. When both ends are on land, createRoadPreview asks
 * StreetController for a path between the last free grid indices of the two ends. It stores the
 * same street list on both placements, checks affordability and passes the preview to the
 * placement layer. Otherwise it clears the preview and drops the grid request. confirm places the
 * road and closes the building info view, while cancel only stops placement; both fade out the
 * slave's handle.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using AOT.Gui;
using AOT.Render;

using static com.alvoria.anno.@global;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.cost;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.island;
using flash;
using PureMVC.Interfaces;

public class RoadPlacement : BuildingPlacementBase
{
    /// <summary>
    /// Current preview path, shared by reference between master and slave after a successful
    /// preview, and emptied in removeRoadPreview.
    /// </summary>
    public List<Street> road;

    private bool mUnaffordable = false;
    protected bool mWasChanged = false;
    /// <summary>
    /// Last grid index at which this end was free; Int32.MinValue means none yet, so the first
    /// index seen is taken whatever its field type.
    /// </summary>
    private int mLastValidGridIndex = Int32.MinValue;

    public RoadPlacement(BuildingHandle handle, IslandRender islandRender, BuildingPlacementBase _slave, bool hasCosts)
        : base(handle, islandRender)
    {
        slave = _slave;
        this.hasCosts = hasCosts;
        showCostsAlways = hasCosts ? true : false;
    }

    protected InfoLayerStreetConnectionPoints streetConnectionPoints
    {
        get { return islandRender.streetConnectionPoints; }
    }

    public override BlockingMode blockingMode
    {
        get
        {
            // Flags are OR-ed, so a road can be BLOCKED and NOT_AFFORDABLE at once. It is blocked
            // when this end's position is invalid, either end's cell blocks streets, or the path
            // itself is blocked.
            int result = (int)BlockingMode.NOT_BLOCKED;

            if (!isValidPosition() || placementLayer.isStreetPlacementBlocked(gridIndex) ||
                (slave != null && placementLayer.isStreetPlacementBlocked(slave.gridIndex)) || placementLayer.isRoadPlacementBlocked(road))
            {
                result = result | (int)BlockingMode.BLOCKED;
            }

            if (mUnaffordable)
            {
                result = result | (int)BlockingMode.NOT_AFFORDABLE;
            }

            return (BlockingMode)result;
        }
    }

    public override bool setBuildingPosition(Vector2 handleCoordinates, float zoom, bool force)
    {
        // Remembers whether the position moved, so the master's next update refreshes the blocking
        // preview.
        mWasChanged = base.setBuildingPosition(handleCoordinates, zoom, force);
        return mWasChanged;
    }

    public override bool startPlacement(string buildingMetaName)
    {
        setShowGridRequest(true);
        return true;
    }

    public override bool shouldEnableRubberBanding()
    {
        if (!isValidPosition())
        {
            return true;
        }

        return !isOnLand();
    }

    public override void update()
    {
        updateShowGrid();

        // Only the master consumes mWasChanged.
        if (mWasChanged && isMaster)
        {
            BlockingPreview.updateStreet(grid, gridIndex);
        }

        if (isMaster)
        {
            mWasChanged = false;
        }

        // Map markers are computed and rendered on every update, for master and slave alike.
        ui.mMapMarkerManager.renderCompute();
        ui.mMapMarkerManager.render();
    }

    public override List<CostEntryVO> getCosts(string metaname)
    {
        // The cost list comes from GoodsProxy's current build cost container; when that list is
        // empty, a street affordability check runs first.
        CostContainerVO costContainerVO = (ApplicationFacade.getInstance().retrieveProxy("GoodsProxy") as GoodsProxy).getBuildCostContainerVO();

        if (costContainerVO.list == null || costContainerVO.list.Length < 1)
        {
            ui.mStreetController.doCheckCurrentStreetAffordability();
        }

        return costContainerVO.list.getInternalList();
    }

    public override bool rotate(string buildingMetaName, Vector2 screenCoordinates, float zoom)
    {
        // Each rotate flips the cost matrix's alternative-way flag before the preview is rebuilt.
        ui.mCostMatrixController.mAlternativeWay = !ui.mCostMatrixController.mAlternativeWay;
        updateBuilding();

        return true;
    }

    public override bool confirm()
    {
        // Order: clear the highlight, fade the slave's handle, place the shared road, stop
        // placement, then drop the grid and hide the building info view.
        islandRender.highlight.clear();
        if (slave != null && slave.handle != null)
        {
            slave.handle.fadeOut(null);
        }

        placementLayer.placeRoad(road);
        stopPlacement();
        close();
        return true;
    }

    /// <summary>
    /// Unlike confirm, places nothing and leaves the building info view open; it only turns the
    /// grid request off.
    /// </summary>
    public override void cancel()
    {
        if (slave != null && slave.handle != null)
        {
            slave.handle.fadeOut(null);
        }

        islandRender.highlight.clear();
        stopPlacement();
        setShowGridRequest(false);
    }

    /// <summary>
    /// The grid and the street connection points are shown and hidden together.
    /// </summary>
    public override void showGrid()
    {
        grid.show();
        streetConnectionPoints.hide = false;
    }
    public override void hideGrid()
    {
        grid.dontShow();
        streetConnectionPoints.hide = true;
    }

    protected override bool shouldPreventUnselect()
    {
        return true;
    }

    public override bool needsUpdateCosts()
    {
        return hasCosts;
    }

    /// <summary>
    /// Only the master rebuilds the preview, but each placement tints itself from its own
    /// blockingMode.
    /// </summary>
    public override void updateBuilding()
    {
        if (isMaster)
        {
            createRoadPreview();
        }

        setTintBlocked(blockingMode);
    }

    /// <summary>
    /// Empties the road list in place, which the slave also references, and disables rotation on
    /// both placements.
    /// </summary>
    private void removeRoadPreview()
    {
        var islandRender = IslandRender.instance;
        islandRender.placement.clear();

        if (road != null)
        {
            road.Clear();
        }

        setRoadRotateable(false);
    }

    /// <summary>
    /// A cell counts as land only when the position is valid, the index lies inside the iso map,
    /// and the cell is neither fogged nor water.
    /// </summary>
    private bool isOnLand()
    {
        bool result = false;

        if (isValidPosition() && gridIndex >= 0 && gridIndex < ui.mIsoDataMap.mIsoMap_list.Length)
        {
            result = !(ui.mIsoDataMap.isFogAtGridPosition(gridIndex)
                || ui.mIsoDataMap.mIsoMap_list[gridIndex].mFieldType == FieldType.Water);
        }

        return result;
    }

    /// <summary>
    /// Stricter than isOnLand: only Undefined or Sand fields count as free.
    /// </summary>
    private bool isFree()
    {
        bool result = false;

        if (isValidPosition() && gridIndex >= 0 && gridIndex < ui.mIsoDataMap.mIsoMap_list.Length && !ui.mIsoDataMap.isFogAtGridPosition(gridIndex))
        {
            var fieldType = ui.mIsoDataMap.mIsoMap_list[gridIndex].mFieldType;
            result = fieldType == FieldType.Undefined || fieldType == FieldType.Sand;
        }

        return result;
    }

    /// <summary>
    /// Keeps the previous free index when the handle moves onto a non-free cell, so the path ends
    /// at the last free cell; dragging from free index 120 onto a non-free cell keeps 120.
    /// </summary>
    private void updateValidGridIndex()
    {
        if (isFree() || mLastValidGridIndex == Int32.MinValue)
        {
            mLastValidGridIndex = gridIndex;
        }
    }

    private void createRoadPreview()
    {

        RoadPlacement roadPlacementSlave = (RoadPlacement)slave;
        // The cast assumes the slave is a RoadPlacement; a preview needs both ends on land.
        bool canBuild = isOnLand() && roadPlacementSlave.isOnLand();

        if (canBuild)
        {
            // Every road preview toggles the grid on, no matter what.
            if (!mShowGrid)
            {
                setShowGridRequest(true);
            }
            updateValidGridIndex();
            roadPlacementSlave.updateValidGridIndex();

            // Path runs from the master's last free index to the slave's, with the map's minimum x
            // and y passed along.
            Vector<Street> roadPreview = StreetController.createCompleteStreetPreview(
                    handle.buildingMetaName, mLastValidGridIndex, roadPlacementSlave.mLastValidGridIndex,
                    ui.mIsoDataMap.mMapPos.minX, ui.mIsoDataMap.mMapPos.minY);

            if (roadPreview != null)
            {
                road = roadPreview.getInternalList();
                roadPlacementSlave.road = road;
                updateRoadPlacement();

                // Rotation is allowed only when blockingMode is exactly NOT_BLOCKED. Because the
                // flags are combined and mUnaffordable was just refreshed, an unaffordable road is
                // not rotatable.
                setRoadRotateable(blockingMode == BlockingMode.NOT_BLOCKED);
            }
            else
            {
                setRoadRotateable(false); // List is null if there is no path.
            }
        }
        else
        {
            removeRoadPreview();
            setShowGridRequest(false);
        }
    }

    private void setRoadRotateable(bool _rotateable)
    {
        rotatable = _rotateable;

        if (slave != null)
        {
            slave.rotatable = _rotateable;
        }
    }

    /// <summary>
    /// Refreshes obstacles from the last street, prepares each street for rendering, recomputes
    /// landscape influences, renders the preview, rechecks affordability and broadcasts the cost
    /// container, then hands the road to the placement layer. The affordability flag is copied to
    /// the slave so both ends tint alike.
    /// </summary>
    private void updateRoadPlacement()
    {
        ui.mCurrentCursor.mObstacleschanged = false;
        ui.mStreetController.setStreetObstaclesFromLastStreet();

        foreach (Street street in road)
        {
            street.prepareRender();
        }

        ui.mMarkInfluences.resetLastLandscapeGridId();
        ui.mCurrentCursor.prepareForStartPlaceRoad(road);

        if (ui.mStreetController.removeStreetPreviewObstacles(road))
        {
            ui.mCurrentCursor.mObstacleschanged = true;
        }

        ui.mMarkInfluences.calculateLandscapeInfluenceAreas();

        ui.mStreetController.renderSetStreetPreviewForce(road, true);

        mUnaffordable = !ui.mStreetController.doCheckCurrentStreetAffordability();

        if (slave != null)
        {
            ((RoadPlacement)slave).mUnaffordable = mUnaffordable;
        }

        CostContainerVO costContainerVO = (ApplicationFacade.getInstance().retrieveProxy("GoodsProxy") as GoodsProxy).getBuildCostContainerVO();
        ApplicationFacade.instance.sendNotification("BUILDING_COST_DETERMINED", costContainerVO);

        placementLayer.setStreetPreview(road);
    }

    /// <summary>
    /// Called from confirm after the road has been placed.
    /// </summary>
    protected void close()
    {
        // Remove grid
        setShowGridRequest(false);
        // Close the UI when the road is built
        AOT.Gui.UiViewExtensions.requestHide(RalroTix.Gui.UiView.BUILDING_INFO);
    }
}
