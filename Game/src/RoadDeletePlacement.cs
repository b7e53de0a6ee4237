/*
 * Runs road deletion with two handles. The master collects the streets between its grid cell and
 * its slave's into a list that both handles share. It previews those streets in red and, on
 * confirm, erases them through Street, closing once erasing finishes. Costs are never computed,
 * and the placement counts as blocked until at least one street has been collected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using com.alvoria.anno.cost;
using com.alvoria.anno.go;
using AOT.Render;

public class RoadDeletePlacement : RoadPlacement
{
    public RoadDeletePlacement(BuildingHandle handle, IslandRender islandRender, BuildingPlacementBase slave) : base(handle, islandRender, slave, false)
    {}

    public override BlockingMode blockingMode
    {
        get
        {
            if (road == null || road.Count < 1)
            {
                return BlockingMode.BLOCKED;
            }
            return BlockingMode.NOT_BLOCKED;
        }
    }

    public override bool needsUpdateCosts()
    {
        return false;
    }

    public override List<CostEntryVO> getCosts(string metaname)
    {
        return null;
    }

    public override void update()
    {
        updateShowGrid();
        // Only the master rebuilds the preview, and only when the slave's change flag is set; its
        // own flag is reset every frame regardless.
        if (isMaster && ((RoadDeletePlacement)slave).mWasChanged)
        {
            createDeletionPreview();
        }
        mWasChanged = false;
    }

    public override bool rotate(string buildingMetaName, Vector2 screenCoordinates, float zoom)
    {
        return true;
    }

    protected override bool shouldPreventUnselect()
    {
        return true;
    }

    public override bool confirm()
    {
        islandRender.highlight.clear();
        // Placement stops and the street list is refreshed just before erasing, so the erased
        // streets match the final handle positions.
        stopPlacement();
        slave.handle.fadeOut(null);
        getRoadBetweenHandles();
        Street.eraseRoad(road, onDoneEraseRoad);
        return true;
    }

    public override bool shouldEnableRubberBanding()
    {
        return !isValidPosition();
    }

    public override void updateBuilding()
    {
        createDeletionPreview();
        setTintBlocked(blockingMode);
    }

    private void getRoadBetweenHandles()
    {
        // The list is created once and handed to the slave, so both handles read the same streets.
        if (road == null) {
            road = new List<Street>();
            ((RoadDeletePlacement)slave).road = road;
        }
        Vector2 blockingOffset = islandRender.getBuildingOffset();
        // The island's building offset is negated before it is passed along with both grid
        // indices.
        Street.getStreetsBetween(gridIndex, slave.gridIndex, road, -(int)blockingOffset.x, -(int)blockingOffset.y);
    }

    private void createDeletionPreview()
    {
        if (slave != null)
        {
            getRoadBetweenHandles();
            PlacementLayer highlight = IslandRender.instance.highlight;
            highlight.setStreetDeletePreview(road);
            highlight.setTint(Color.red);

            grid.updateBlockedAreas(Street.blockVisualizer.toBuffer());
            grid.setTint(0.5f, 0.5f, 0.5f, 0.5f);
        }
    }

    private void onDoneEraseRoad()
    {
        islandRender.highlight.clear();
        islandRender.updateIsoDataMap(true);
        close();
    }

    public override void showGrid()
    {
        grid.show();
    }

    public override void hideGrid()
    {
        grid.dontShow();
    }
}
