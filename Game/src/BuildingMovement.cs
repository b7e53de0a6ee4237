/*
 * Specializes building placement for moving an existing building. It remembers the building's
 * entity number, an optional name that overrides the computed unrotated name, and the grid cell it
 * started from. The start cell counts as blocked until the building is moved by handle coordinates
 * or rotated, and confirming calls moveTo with the entity number. Moves never continue placing,
 * never update costs and prevent unselecting.
 */
using com.alvoria.anno.blocking;
using com.alvoria.anno.enums;
using UnityEngine;

using AnnoGame = com.alvoria.anno.@global;

public class BuildingMovement : BuildingPlacement
{
    private readonly int mBuildingEntityNr;
    private readonly string mMovingBuildingName;
    private int mStartGridIndex;

    public BuildingMovement(BuildingHandle handle, IslandRender islandRender, BuildingHandle.SetMode mode,
        int buildingEntityNr, string movingBuildingName, int gridIndex)
        : base(handle, islandRender, mode, false)
    {
        mBuildingEntityNr = buildingEntityNr;
        mMovingBuildingName = movingBuildingName;
        // The start index is stored before the initial positioning at that cell.
        mStartGridIndex = gridIndex;
        setBuildingPosition(gridIndex, true);
    }

    public override BlockingMode blockingMode
    {
        get
        {
            var blocking = BlockingMode.NOT_BLOCKED;
            if (building != null)
            {
                var valid = Blocking.checkBuildingBlocking(AnnoGame.ui, building, gridIndex);

                // The position is blocked on any failed blocking check, on an index below 768, or
                // while the building is still on its start cell.
                if (valid != CURSOR_VALID.OK || gridIndex < 768
                    || gridIndex == mStartGridIndex)
                {
                    blocking = BlockingMode.BLOCKED;
                }
            }
            return blocking;
        }
    }

    public override bool setBuildingPosition(Vector2 handleCoordinates, float zoom, bool force)
    {
        bool didSetBuildingPosition = base.setBuildingPosition(handleCoordinates, zoom, force);
        if (didSetBuildingPosition)
        {
            // -1 means there is no start cell, so any successful repositioning lifts the
            // start-cell block.
            mStartGridIndex = -1;
        }
        return didSetBuildingPosition;
    }

    public override void prepareExternalStateForBuildingPlacement()
    {
        base.prepareExternalStateForBuildingPlacement();
        // The uncapped external efficiency is read before the influence areas are marked for an
        // erased building, and written back afterwards, so the marking does not leave it changed.
        var storedExternalEfficiency = building.getExternalResourceEfficiencyNotCapped();
        if (AnnoGame.ui.mBuildingController.mCurrentMovingBuilding != null)
        {
            storedExternalEfficiency = building.getExternalResourceEfficiencyNotCapped();
        }
        AnnoGame.ui.mMarkInfluences.markAllInfluencedLandscapesSetOrEraseBuilding(building, INFLUENCEAREA_MODE.PLAYER_HAS_ERASED_A_BUILDING);
        building.setExternalResourceEfficiencyNotCapped(storedExternalEfficiency);
    }

    protected override bool doBuildingConfirm()
    {
        return building.moveTo(mBuildingEntityNr, gridIndex);
    }

    public bool isBuildingEntityNrSame(int entityNr)
    {
        return mBuildingEntityNr == entityNr;
    }

    public override bool isBuildingContinuesPlacingType()
    {
        return false;
    }

    protected override bool shouldPreventUnselect()
    {
        return true;
    }

    protected override void handleBuildingSnapping()
    {
        building.snapMoveTo(gridIndex);
    }

    protected override string getRealBuildingName(string metaName, bool rotated)
    {
        // Unrotated, the given moving name wins; once rotated, or when no name was given, the base
        // lookup decides.
        if (!rotated && mMovingBuildingName != null)
            return mMovingBuildingName;
        return base.getRealBuildingName(metaName, rotated);
    }

    public override bool needsUpdateCosts()
    {
        return false;
    }

    public override bool rotate(string buildingMetaName, Vector2 screenCoordinates, float zoom)
    {
        // Rotating clears the start cell, so the rotated building may be confirmed where it
        // stands.
        mStartGridIndex = -1;
        return base.rotate(buildingMetaName, screenCoordinates, zoom);
    }
}
