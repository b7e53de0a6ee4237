/*
 * Drives interactive placement of one building: it builds a preview game object from a meta name,
 * resolves its variant and rotation, follows the handle across the island grid and tints the
 * preview by blocking and affordability. Each position change runs updateBuilding, which snaps the
 * object, pushes it into the placement layer and refreshes the blocking preview and tint. confirm
 * places the building only while locked and not blocked. In continuous mode it then records the
 * next grid index in a stored direction, and prepareContinuousBuild later starts a fresh preview
 * there. Cost checks are skipped in production-field mode, so only blocking can stop those
 * placements.
 */
using System;
using System.Collections.Generic;
using AOT.Gui;
using com.alvoria.anno.building;
using com.alvoria.anno.cost;
using com.alvoria.anno.go;
using com.alvoria.anno.production;
using AOT.Render;
using com.alvoria.anno.blocking;
using com.alvoria.anno.enums;
using flash;
using com.alvoria.anno.gameobjects;
using RalroTix;
using RalroTix.Gui;
using com.alvoria.anno;
using UnityEngine;

public class BuildingPlacement : BuildingPlacementBase
{
   /// <summary>
   /// Target cell for the next continuous placement, set by confirm and read by
   /// prepareContinuousBuild; -1 means none is pending.
   /// </summary>
   public int nextgridIndex = -1;
   /// <summary>
   /// Direction used for each continuous step. It is copied from gridIndexDirection only while
   /// still -1, so later handle moves don't change it.
   /// </summary>
   public int nextGridIndexDirection = -1;
   /// <summary>
   /// Quadrant of the last handle position, 0 to 3, computed in setBuildingPosition.
   /// </summary>
   public int gridIndexDirection = -1;
   private BuildingHandle.SetMode mMode;
  
   public BuildingPlacement(BuildingHandle handle, IslandRender islandRender, BuildingHandle.SetMode mode, bool hasCosts) : base(handle, islandRender)
   {
      // Starts affordable until updateBuildingAffordable says otherwise, so a fresh preview is not
      // tinted as unaffordable.
      this.mBuildingIsAffordable = true;
      this.hasCosts = hasCosts;
      this.mMode = mode;
      
   }
   public Building building
   {
      get
      {
        return (Building) this.mPlacement;
      }
   }

   /// <summary>
   /// Always true here, unlike the base, which requires a slave.
   /// </summary>
   public override bool isMaster
   {
      get
      {
         return true;
      }
   }

   public BuildingHandle.SetMode setMode
   {
      get
      {
         return this.mMode;
      }
   }

   public override BuildingPlacementBase.BlockingMode blockingMode
   {
      get
      {
         // Builds the enum value as bit flags: 1 for blocked and 2 for unaffordable, so both
         // together give 3, NOT_AFFORDABLE_AND_BLOCKED. With no building the result stays 0,
         // NOT_BLOCKED.
         int blockingFlags = 0;
         if (this.building != null)
         {
            // A cell outside the grid bounds, a cell rejected by the blocking check, or a grid
            // index below 768 each count as blocked.
            if (this.isValidPosition() == false || Blocking.checkBuildingBlocking(@global.ui, this.building, this.gridIndex) != CURSOR_VALID.OK || this.gridIndex < 768)
            {
               blockingFlags |= 1;
            }
            // Affordability only counts when costs apply; in production-field mode
            // needsUpdateCosts is false, so this bit is never set.
            if (this.needsUpdateCosts() && !this.mBuildingIsAffordable)
            {
               blockingFlags |= 2;
            }
         }
         return (BuildingPlacementBase.BlockingMode) blockingFlags;
      }
   }

   public override bool shouldEnableRubberBanding()
   {
      return true;
   }

   public override bool startPlacement(string buildingMetaName)
   {
      bool isCreated = false;
      if (this.createBuilding(buildingMetaName, false))
      {
         // Only a request; updateShowGrid shows the grid on the next update.
         this.setShowGridRequest(true);
         isCreated = true;
      }
      // For residences the rotatable check uses the residence name for the building's civilization
      // level, not the meta name passed in.
      if (this.building != null && this.building.mBuildingDefinition.type == BuildingType.Residence)
      {
         buildingMetaName = GameSettingsVO.getResidenceName(this.building.getCivilizationLevel());
      }
      // A failed creation leaves the placement non-rotatable.
      this.rotatable = (isCreated && @global.buildingGroup.isBuildingRotatable(buildingMetaName));
      return isCreated;
   }

   public override bool setBuildingPosition(UnityEngine.Vector2 handleCoordinates, float zoom, bool force)
   {
      bool result = base.setBuildingPosition(handleCoordinates, zoom, force);
      // Encodes the handle's quadrant: x below 0 adds 1, and y at 0 or above adds 2. For example,
      // x = -5 and y = 3 give 1 + 2 = 3, while x = 4 and y = -2 give 0. It is recorded even when
      // the base call reports no cell change.
      this.gridIndexDirection = ((handleCoordinates.x < 0f) ? 1 : 0) + ((handleCoordinates.y < 0f) ? 0 : 2);
      return result;
   }

   public override void prepareExternalStateForBuildingPlacement()
   {
      this.building.prepareExternalStateForBuildingPlacement();
   }

   public override int getResourceEfficiency()
   {
      int result;
      // Returns -1 without a building, the same as the base default.
      if (this.building != null)
      {
         result = this.building.getExternalResourceEfficiency();
      }
      else
      {
         result = -1;
      }
      return result;
   }

   public override Vector<int> getAttractionInfluence()
   {
      Vector<int> result;
       if (this.building != null
          && ((this.building.getBuildingType() == BuildingType.Residence) || (this.building.mBuildingDefinition.areaHasBonusInhabitants())))
      {
         // While an existing building is being moved, the people count comes from that building
         // rather than from the preview object.
         Building buildingToBeMoved = @global.ui.mBuildingController.mCurrentMovingBuilding;
         if (buildingToBeMoved == null)
         {
            buildingToBeMoved = this.building;
         }
         result = @global.ui.mBuildingController.getPeopleCount(buildingToBeMoved);
      }
      else
      {
         result = null;
      }
      return result;
   }

   /// <summary>
   /// Rebuilds the preview through createBuilding with rotated set, which resolves the real name
   /// and stores the new variant and rotation indices.
   /// </summary>
   private bool rotate(string buildingMetaName)
   {
      @global.buildingGroup.getVariationAndDirectionFromMetaName(buildingMetaName, true, false);
      return this.createBuilding(buildingMetaName, true);
   }

   public override void updateBuildingAffordable(bool isAffordable)
   {
      mBuildingIsAffordable = isAffordable;
   }

   /// <summary>
   /// Passed to placeAt as its failure callback. It unlocks the placement, re-enables picking, and
   /// hides the wheel view when a continuous step was pending.
   /// </summary>
   public void buildingPlacedFail()
   {
      if (this.nextgridIndex != -1)
      {
         UiViewExtensions.requestHide(UiView.WHEEL_VIEW, null);
      }
      this.isLocked = false;
      InputGameInterface.enablePicking = true;
   }

   /// <summary>
   /// Subclasses can replace the actual placement call; its return value decides whether confirm
   /// treats the building as placed.
   /// </summary>
   protected virtual bool doBuildingConfirm()
   {
      return building.placeAt(gridIndex, mMode, buildingPlacedFail);
   }

   public override bool confirm()
   {
      bool isFinished = false;
      // An unlocked placement is ignored and reports not finished.
      if (this.isLocked)
      {
         // Evaluated before placing, so the field-count check sees the state from before this
         // placement.
         bool isContinuous = this.isBuildingContinuesPlacingType();
         bool isPlaced = false;
         // Any set flag, blocked or unaffordable, skips placement.
         if (blockingMode == BlockingMode.NOT_BLOCKED)
         {
            isPlaced = doBuildingConfirm();
            if (isPlaced)
            {
               // Continuous field placement leaves out the placement logic step; every other
               // placed building runs it.
               if (!isContinuous || this.building.mBuildingDefinition.type != BuildingType.Field)
               {
                  this.building.placementLogicDone(this.gridIndex);
               }
            }
         }
         // After a continuous placement, the next cell is computed, picking is re-enabled, and
         // false is returned so the placement stays active. Any other outcome, including a blocked
         // or failed attempt, finishes it.
         if (isPlaced && isContinuous)
         {
            if (this.nextGridIndexDirection == -1)
            {
               this.nextGridIndexDirection = this.gridIndexDirection;
            }
            this.nextgridIndex = this.getNextGridIndex(nextGridIndexDirection);
            InputGameInterface.enablePicking = true;
         }
         else
         {
            isFinished = true;
         }
      }
      return isFinished;
   }

   /// <summary>
   /// stopPlacement runs first, then the lock is released.
   /// </summary>
   public override void cancel()
   {
      this.stopPlacement();
      this.isLocked = false;
   }
   
   public override bool isBuildingContinuesPlacingType()
   {
      // Continuous placement needs the sticky-building toggle on; without it the answer is always
      // false.
      if(!isStickyBuildingMode)
      {
         return false;
      }

      bool result = false;
      // Buildings without a blocking definition never continue.
      if (building.mBlockingDefinition != null)
      {
         if(mMode == BuildingHandle.SetMode.SET_FROM_ITEM)
         {
            return false;
         }
         // Names containing "advanced" are excluded by a case-sensitive substring match.
         if(building.getBuildingName_string().Contains("advanced"))
         {
            return false;
         }
         
         if (building.mBuildingDefinition.type == BuildingType.Workyard)
         {
            ProductionDefinitionVO productionDefinitionSafe = building.getProductionDefinitionSafe();
            // Workyards continue unless their production input type is 2 or 4.
            result = (productionDefinitionSafe.inputType != 2 && productionDefinitionSafe.inputType != 4);
         }
         else if (building.mBuildingDefinition.type == BuildingType.Residence)
         {
            result = true;
         }
         else if (building.mBuildingDefinition.type == BuildingType.Field)
         {
            // Fields continue only while the selected building is a field-input producer with room
            // left. Example: fieldCount 2 and farmFieldAmount 4 give 3 < 4, so true; fieldCount 3
            // gives 4 < 4, so false.
            Building currentlySelectededBuilding = @global.ui.mCurrentlySelectededBuilding;
            if (currentlySelectededBuilding != null)
            {
               ProductionVO productionVO = currentlySelectededBuilding.getProductionVO();
               if (productionVO != null && productionVO.productionDefinitionVO.inputType == InputType.FIELD)
               {
                  int fieldCount = productionVO.fieldCount;
                  fieldCount++;
                  int farmFieldAmount = currentlySelectededBuilding.mBuildingDefinition.farmFieldAmount;
                  if (fieldCount < farmFieldAmount)
                  {
                     result = true;
                  }
               }
            }
         }
      }
      return result;
   }

   public override bool rotate(string buildingMetaName, Vector2 screenCoordinates, float zoom)
   {
      bool buildingRotated = false;
      // On success the handle position is re-applied with force, so the rebuilt object gets
      // updateBuilding at the current spot, and the blocking preview is set up for it.
      if (this.rotate(buildingMetaName))
      {
         this.setBuildingPosition(screenCoordinates, zoom, true);
         BlockingPreview.initFor(this.building);
         buildingRotated = true;
      }
      return buildingRotated;
   }
   
   /// <summary>
   /// Expects nextgridIndex set by confirm. Clearing mShowGrid first makes the request set in
   /// startPlacement differ, so the next updateShowGrid shows the grid again. The grid-index
   /// overload of setBuildingPosition doesn't call updateBuilding, hence the explicit call. The
   /// pending index is cleared last.
   /// </summary>
   public void prepareContinuousBuild(string buildingMetaName)
   {
      this.mShowGrid = false;
      this.startPlacement(buildingMetaName);
      this.setBuildingPosition(nextgridIndex, true);
      this.updateBuilding();
      this.prepareExternalStateForBuildingPlacement();
      this.nextgridIndex = -1;
   }

   public void cancelContinuousBuild()
   {
      this.nextgridIndex = -1;
      this.mShowGrid = false;
   }

   /// <summary>
   /// Delegates to the building, starting from the current grid index.
   /// </summary>
   public override int getNextGridIndex(int direction)
   {
      return (this.building.getNextGridIndex(gridIndex, direction));
   }

   /// <summary>
   /// True, so stopPlacement resets the preview and cancels the action, except in production-field
   /// mode while a building is selected.
   /// </summary>
   protected override bool shouldPreventUnselect()
   {
      return mMode != BuildingHandle.SetMode.SET_PRODUCTION_FIELD || @global.ui.mCurrentlySelectededBuilding == null;
   }

   public override void update()
   {
      // The base update applies pending grid visibility before map markers are computed and
      // rendered.
      base.update();
      @global.ui.mMapMarkerManager.renderCompute();
      @global.ui.mMapMarkerManager.render();
   }

   public override void updateBuilding()
   {
      
      building.setPosition(0.0, 0.0);
      handleBuildingSnapping();
      // When the graphics were modified, the placement layer is forced to take the object and the
      // flag is cleared, so the forced path runs once per change; otherwise the object is set
      // normally.
      if (building.hasModifiedGraphics)
      {
         placementLayer.forceSingleClientGO(building, gridCoordinate);
         building.hasModifiedGraphics = false;
      }
      else
      {
         placementLayer.setSingleClientGO(building, gridCoordinate);
      }
      // The tint is applied last, after the building and blocking preview reflect the new grid
      // index.
      building.updateExternalPlacementState(gridIndex);
      building.setBuildingGrid(gridIndex);
      BlockingPreview.updateBuilding(grid, gridIndex);
      setTintBlocked(blockingMode);
   }

   protected virtual void handleBuildingSnapping()
   {
      building.snapPlaceAt(gridIndex);
   }

   /// <summary>
   /// Any exception while resolving the name or creating the object leaves mPlacement null and
   /// returns false. Only a created object gets the blocking preview and a first updateBuilding.
   /// Variant and rotation indices are stored before creation, so they change even if creation then
   /// fails.
   /// </summary>
   private bool createBuilding(string metaName, bool rotated = false)
   {
      try
      {
         string realBuildingName = this.getRealBuildingName(metaName, rotated);
         initializeBuildingVariantAndRotation(metaName, realBuildingName);
         mPlacement = GO.createGoFromLevelObject(4, realBuildingName);
      }
      catch (Exception)
      {
         mPlacement = null;
      }
      if (!object.ReferenceEquals(mPlacement, null))
      {
         BlockingPreview.initFor(building);
         this.updateBuilding();
      }
      return !object.ReferenceEquals(mPlacement, null);
   }
   
   protected virtual string getRealBuildingName(string metaName, bool rotated)
   {
      return @global.buildingGroup.getVariationAndDirectionFromMetaName(metaName, false, rotated);
   }

   /// <summary>
   /// Returns the variation of the first entry whose graphics resource name equals realName, or 0
   /// when none match.
   /// </summary>
   private int getBuildingVariationNumber(string metaName, string realName)
   {
      Vector<GOSpriteLibContainer> metaNameList = @global.buildingGroup.getMetaNameList(metaName);
      int result = 0;
      for (int i = 0; i < metaNameList.Length; i++)
      {
         GOSpriteLibContainer spriteLibContainer = metaNameList[i];
         if (string.Equals(spriteLibContainer.mGfxResourceListName_string, realName))
         {
            result = spriteLibContainer.mVariation;
            break;
         }
      }
      return result;
   }

   /// <summary>
   /// Keeps list order, which initializeBuildingVariantAndRotation uses as the rotation index.
   /// </summary>
   private Vector<GOSpriteLibContainer> getBuildingDirectionalVariants(string metaName, int variationNumber)
   {
      Vector<GOSpriteLibContainer> metaNameList = @global.buildingGroup.getMetaNameList(metaName);
      Vector<GOSpriteLibContainer> directionalVariants = new Vector<GOSpriteLibContainer>();
      for (int i = 0; i < metaNameList.Length; i++)
      {
         GOSpriteLibContainer spriteLibContainer = metaNameList[i];
         if (spriteLibContainer.mVariation == variationNumber)
         {
            directionalVariants.push(spriteLibContainer);
         }
      }
      return directionalVariants;
   }

   /// <summary>
   /// For rotatable buildings only, stores the variation of realName and its position among that
   /// variation's entries as the rotation. Example: variation 1 lists A, B, C in that order and
   /// realName is B, so rotation 1 is stored; if realName is absent, rotation 0 is stored.
   /// </summary>
   private void initializeBuildingVariantAndRotation(string metaName, string realName)
   {
      if (@global.buildingGroup.isBuildingRotatable(metaName))
      {
         int buildingVariationNumber = this.getBuildingVariationNumber(metaName, realName);
         @global.buildingGroup.mLastVariationNr[metaName] = buildingVariationNumber;
         Vector<GOSpriteLibContainer> buildingDirectionalVariants = this.getBuildingDirectionalVariants(metaName, buildingVariationNumber);
         for (int i = 0; i < buildingDirectionalVariants.Length; i++)
         {
            GOSpriteLibContainer spriteLibContainer = buildingDirectionalVariants[i];
            if (string.Equals(spriteLibContainer.mGfxResourceListName_string, realName))
            {
               @global.buildingGroup.mLastRotationNr[metaName] = i;
               return;
            }
         }
         @global.buildingGroup.mLastRotationNr[metaName] = 0;
      }
   }
   
   /// <summary>
   /// Returns null when the definition or its build costs are missing.
   /// </summary>
   public override List<CostEntryVO> getCosts(string metaname)
   {
      BuildingDefinitionVO buildingDefinitionVO = GameSettingsVO.getBuildingDefinitionVO(metaname);
      if (buildingDefinitionVO != null && buildingDefinitionVO.buildCosts != null)
      {
         return buildingDefinitionVO.buildCosts.list.getInternalList();
      }
      return null;
   }

   /// <summary>
   /// False only in production-field mode.
   /// </summary>
   public override bool needsUpdateCosts()
   {
      return !(this.setMode == BuildingHandle.SetMode.SET_PRODUCTION_FIELD);
   }
   
}
