/*
 * Shared base for building placement. It holds the handle, the island renderer and the placed
 * object, converts between handle, screen, canvas and grid coordinates, and tracks the current
 * grid cell. setBuildingPosition turns a handle position into a grid cell and calls the subclass's
 * updateBuilding only when the cell changes or on force. Grid visibility goes through a request
 * flag that update applies, and setTintBlocked colours the placement layer by blocking mode.
 * Subclasses supply creation, blocking, rotation, confirming and costs.
 */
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
using flash.events;
using com.alvoria.anno.gameobjects;
using RalroTix;
using com.alvoria.anno;
using UnityEngine;

public abstract class BuildingPlacementBase
{
   /// <summary>
   /// Values match the bit flags subclasses build: 1 means blocked, 2 unaffordable, and 3 both.
   /// </summary>
   public enum BlockingMode
   {
      NOT_BLOCKED,
      BLOCKED,
      NOT_AFFORDABLE,
      NOT_AFFORDABLE_AND_BLOCKED
   }
   private static readonly Color TINT_BLOCKED = new Color(0.9f, 0.2f, 0.2f, 1f);
   private static readonly Color TINT_VACANT = new Color(1.4f, 1.4f, 1.4f, 0.6f);
   private static readonly Color TINT_NOTAFFORD = new Color(1f, 0.6f, 0.1f, 1f);
   protected bool mBuildingIsAffordable;
   private readonly BuildingHandle mHandle;
   private readonly IslandRender mIslandRender;
   protected GO mPlacement;
   protected bool mIsLocked;
      /// <summary>
      /// Pending grid visibility, applied by updateShowGrid; mShowGrid holds the state last
      /// applied.
      /// </summary>
      private bool mShowGridRequest;
      protected bool mShowGrid;
      protected int mGridPosX;
      protected int mGridPosY;
   /// <summary>
   /// Holds int.MinValue until the first position is set.
   /// </summary>
   public int gridIndex { get; protected set; }

   public IslandRender islandRender
   {
      get
      {
         return this.mIslandRender;
      }
   }

   public BuildingHandle handle
   {
      get
      {
         return this.mHandle;
      }
   }

   public BuildingPlacementBase slave { get; protected set; }

   public bool rotatable { get; set; }

   /// <summary>
   /// A placement counts as master only when it has a slave; subclasses may override this.
   /// </summary>
   public virtual bool isMaster{get {return slave != null;}}
   
   protected Grid grid
   {
      get
      {
         return this.mIslandRender.grid;
      }
   }

   protected PlacementLayer placementLayer
   {
      get
      {
         return this.mIslandRender.placement;
      }
   }

   protected static bool isStickyBuildingMode
   {
      get
      {
         return UiStateController.isEnabled(RalroTix.Gui.UiButton.STICKY_BUILDING_MODE);
      }
   }

   public bool hasCosts { get; protected set; }

   public bool showCostsAlways { get; protected set; }

   public bool gridValidationCheck { private get; set; }

   public bool isLocked
   {
      get
     {
        return this.mIsLocked;
     }
      set
     {
        this.mIsLocked = value;
     }
   }

   protected RalroTix.Coordinate gridCoordinate
   {
      get
      {
        RalroTix.Coordinate result = Calculations.convertGridIndexToCursorPos(this.mGridPosX, this.mGridPosY);
        result.y += 21;
        return result;
      }
   }
   
   protected BuildingPlacementBase(BuildingHandle handle, IslandRender islandRender)
   {
      this.mHandle = handle;
      this.mIslandRender = islandRender;
      this.gridIndex = int.MinValue;
      this.mBuildingIsAffordable = true;
      this.slave = null;
      this.hasCosts = false;
      this.gridValidationCheck = true;
   }

   public virtual bool setBuildingPosition(Vector2 handleCoordinates, float zoom, bool force)
   {
      bool positionChanged = false;
      // Handle coordinates become canvas coordinates with the renderer offset removed, then a grid
      // cell. The out parameters overwrite the stored column and row even when nothing else
      // changes.
      Vector2 coordinates = canvasCoordinatesFromHandleCoordinates(handleCoordinates, zoom, mIslandRender.offset);
      int previousGridPosX = this.mGridPosX;
      int previousGridPosY = this.mGridPosY;
      int index = Grid.gridPositionFromDisplayCanvasPosition(coordinates.x, coordinates.y, out this.mGridPosX, out this.mGridPosY);
      // Without force, moving within the same cell does nothing and returns false; gridIndex is
      // only updated in this branch.
      if (force || previousGridPosX != this.mGridPosX || previousGridPosY != this.mGridPosY)
      {
         emulateMouseMove(handleCoordinates);
         this.gridIndex = index;
         this.updateBuilding();
         positionChanged = true;
      }
      return positionChanged;
   }

   public virtual void update()
   {
      this.updateShowGrid();
   }

   protected bool isValidPosition()
   {
      // Column and row must lie in [0, COLUMNS) and [0, ROWS).
      return mGridPosX >= 0 && mGridPosX < Calculations.COLUMNS && mGridPosY >= 0 && mGridPosY < Calculations.ROWS;
   }

   public abstract bool startPlacement(string buildingMetaName);
   
   public abstract BlockingMode blockingMode { get; }

   public abstract bool rotate(string buildingMetaName, Vector2 screenCoordinates, float zoom);
   
   public abstract bool confirm();

   /// <summary>
   /// Splits the index into a column (masked low bits) and a row (shifted high bits), stores it,
   /// and returns whether the cell changed. Unlike the handle overload, it never calls
   /// updateBuilding.
   /// </summary>
   public virtual bool setBuildingPosition(int gridIdx, bool force)
      {
         int previousGridPosX = this.mGridPosX;
         int previousGridPosY = this.mGridPosY;
         this.mGridPosX = (gridIdx & defines.STREET_MAP_WIDTH_FINAL_AND);
         this.mGridPosY = gridIdx >> defines.STREET_MAP_WIDTH_FINAL_SHIFT;
         this.gridIndex = gridIdx;
         return previousGridPosX != this.mGridPosX || previousGridPosY != this.mGridPosY;
      }

   /// <summary>
   /// Maps handle coordinates onto a 2048-wide reference screen centred at handle (0, 0) with y
   /// flipped, then scales to the real screen size before sending a synthetic mouseMove to the UI.
   /// Example: handle x = 0 gives 1024, then 1024 × Screen.width / 2048, the screen's horizontal
   /// middle.
   /// </summary>
   private static void emulateMouseMove(Vector2 handleCoordinates)
   {
      float adjustedHeight = Calculations.getAdjustedHeight();
      Vector2 position = new Vector2(handleCoordinates.x + 1024f, adjustedHeight * 0.5f - handleCoordinates.y);
      position.Scale(new Vector2(Screen.width / 2048f, Screen.height / adjustedHeight));
      MouseEvent click = new MouseEvent("mouseMove", true, false, position.x, position.y);
      @global.ui.mouseMove(click);
   }

   /// <summary>
   /// Inverse of canvasCoordinatesFromHandleCoordinates. It adds the renderer offset back, scales
   /// by adjustedHeight × zoom / Screen.height, then undoes the half-width shift and the y flip.
   /// </summary>
   public Vector2 handleCoordinatesFromBuildingPosition(float zoom)
   {
      float adjustedHeight = Calculations.getAdjustedHeight();
      Vector2 canvasPosition = AOT.Render.Grid.displayCanvasPositionFromGridPosition(this.mGridPosX, this.mGridPosY) + this.mIslandRender.offset;
      float canvasToHandleScale = adjustedHeight * zoom / UnityEngine.Screen.height;
      return new Vector2(canvasPosition.x * canvasToHandleScale - adjustedHeight * 0.5f * UnityEngine.Screen.width / UnityEngine.Screen.height, adjustedHeight * 0.5f - canvasPosition.y * canvasToHandleScale);
   }

   public static UnityEngine.Vector2 canvasCoordinatesFromHandleCoordinates(UnityEngine.Vector2 handleCoordinates, float zoom, UnityEngine.Vector2 rendererViewPortOffset)
   {
      float adjustedHeight = Calculations.getAdjustedHeight();
      // Shifts x by half the adjusted height times the aspect ratio and flips y around half the
      // adjusted height.
      UnityEngine.Vector2 screenCoordinates = new UnityEngine.Vector2(handleCoordinates.x + (adjustedHeight * 0.5f) * UnityEngine.Screen.width / UnityEngine.Screen.height, adjustedHeight * 0.5f - handleCoordinates.y);
      return canvasCoordinatesFromScreenCoordinates(screenCoordinates, zoom, rendererViewPortOffset);
   }
   
   public static UnityEngine.Vector2 canvasCoordinatesFromScreenCoordinates(UnityEngine.Vector2 screenCoordinates, float zoom, UnityEngine.Vector2 rendererViewPortOffset)
   {
      float adjustedHeight = Calculations.getAdjustedHeight();
      // A larger zoom gives a smaller scale, so the same screen distance covers fewer canvas
      // units.
      float screenToCanvasScale = UnityEngine.Screen.height / (adjustedHeight * zoom);
      screenCoordinates.x *= screenToCanvasScale;
      screenCoordinates.y *= screenToCanvasScale;
      return screenCoordinates - rendererViewPortOffset;
   }

   public virtual void showGrid()
   {
      this.grid.show();
   }

   public virtual void hideGrid()
   {
      this.grid.dontShow();
   }

   public void setShowGridRequest(bool show)
   {
      this.mShowGridRequest = show;
   }

   /// <summary>
   /// Calls showGrid or hideGrid only when the request differs from the applied state, so repeated
   /// update calls do no work.
   /// </summary>
   public void updateShowGrid()
   {
      if (this.mShowGridRequest != this.mShowGrid)
      {
         if (this.mShowGridRequest)
         {
            this.showGrid();
         }
         else
         {
            this.hideGrid();
         }
         this.mShowGrid = this.mShowGridRequest;
      }
   }

   /// <summary>
   /// Island rendering of the placement stops first. Resetting the preview, cancelling the action
   /// and clearing the moving building happen only when shouldPreventUnselect returns true.
   /// </summary>
   protected void stopPlacement()
   {
      this.mIslandRender.stopPlacement();
      if (this.shouldPreventUnselect())
      {
         BlockingPreview.reset();
         @global.ui.cancelAction();
         @global.ui.mBuildingController.mCurrentMovingBuilding = null;   
      }
   }

   protected virtual bool shouldPreventUnselect()
   {
      return false;
   }

   public void setTintBlocked(BlockingMode mode)
   {
      // Blocked takes priority over unaffordable; NOT_BLOCKED and any other value get the vacant
      // tint.
      switch (mode)
      {
         case BlockingMode.BLOCKED:
         case BlockingMode.NOT_AFFORDABLE_AND_BLOCKED:
            this.placementLayer.setTint(TINT_BLOCKED);
            break;
         case BlockingMode.NOT_AFFORDABLE:
            this.placementLayer.setTint(TINT_NOTAFFORD);
            break;
         default:
            this.placementLayer.setTint(TINT_VACANT);
            break;
      }
   }

   /// <summary>
   /// Default hooks: no cost updates, no affordability tracking, efficiency -1, no attraction data,
   /// no continuous placement and no next grid index.
   /// </summary>
   public virtual bool needsUpdateCosts()
   {
      return false;
   }

   public virtual void updateBuildingAffordable(bool isAffordable)
   {
   }

   public virtual int getResourceEfficiency()
   {
      return -1;
   }

   public virtual Vector<int> getAttractionInfluence()
   {
      return null;
   }

   public virtual void prepareExternalStateForBuildingPlacement()
   {
   }

   public virtual bool isBuildingContinuesPlacingType()
   {
      return false;
   }

   public virtual int getNextGridIndex(int direction)
   {
      return -1;
   }
   
   public abstract List<CostEntryVO> getCosts(string metaname);
   
   
   public virtual void setSlave(BuildingPlacementBase newSlave)
   {
      slave = newSlave;
   }
   
   public abstract void updateBuilding();

   public abstract bool shouldEnableRubberBanding();

   public abstract void cancel();

}
