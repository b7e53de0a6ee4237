/*
 * Converts finger positions into island grid indices and decides what a tap or long press selects
 * there. A tap tries the on-grid pickers in priority order, runs the first action found, then
 * tries lighthouses and ships; if nothing is hit, the current building is unselected. The
 * long-press entry points tint a movable building while the press builds up, reset it on stop, and
 * start moving it when the press completes. Every entry point first passes canPick, and the state
 * it reads lives in the global ui and the facade's proxies.
 */
using System;
using com.alvoria.anno;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.wally;
using com.alvoria.anno.clientlogic;
using RalroTix.Util;
using com.alvoria.anno.deposit;
using com.alvoria.anno.map.submaps;
using com.alvoria.anno.map;
using com.alvoria.anno.go;
using UnityEngine;

public class InputGameInterface {
	public static bool enablePicking = true;
	
	public static bool enableZoom = false;
	
	public static bool enableIslandScreen = true;
	
	/// <summary>
	/// Each picker returns the action to run for the index, or null; array order sets priority, so
	/// a wally beats a sector, building or deposit on the same tile.
	/// </summary>
	private static readonly Func<int, Action<int>>[] PICK_FUNCTIONS = new Func<int, Action<int>>[] {pickWally, pickSector, pickBuilding, pickDeposit};
	
	
	/// <summary>
	/// These select directly and return true on a hit; pickShip also clears the active ship on a
	/// miss.
	/// </summary>
	private static readonly Func<int, Boolean>[] PICK_FUNCTIONS_OFF_GRID = new Func<int, Boolean>[] {pickLightHouse, pickShip};
	
	

	public static int firstGridIndex = Int32.MinValue;

	private static ServerZoneController serverZoneController {
		get {
			return @global.ui.mServerZoneController;
		}
	}

	private static com.alvoria.anno.map.Cursor currentCursor {
		get {
			return @global.ui.mCurrentCursor;
		}		
	}

	private static IsoDataMap isoDataMap {
		get {
			return @ui == null ? null : ui.mIsoDataMap;
		}
	}

	private static ShipController shipController {
		get {
			return @global.ui.mShipController;
		}
	}
	
	private static RealtimeBlockingPreview realtimeBlockingPreview {
		get {
			return @ui == null ? null : ui.mRealtimeBlockingPreview;
		}
	}

	private static GeneralInterface @ui {
		get {
			return @global.ui;
		}
	}

	/// <summary>
	/// Both lookups run for every pickable tap, so one tap can select a building and also a
	/// lighthouse or ship.
	/// </summary>
	public static void pickGameObject(Vector2 fingerPosition, GameInputState gameInputState) {
		if (canPick()) {
			//for buildings and wallys
			var gridIndex = gridIndexFromFingerPosition(fingerPosition, gameInputState);
			var picked = pickGameObject(gridIndex);
						
			//only for ships and lighthouses
			var gridIndexofBorders = gridIndexFromFingerPositionNoBorders(fingerPosition, gameInputState);			
			var pickedOfBorders = pickGameObjectOffGrid(gridIndexofBorders);
			
			if (!picked && !pickedOfBorders) {
				unselectCurrentBuilding();
			}
		}
	}

	/// <summary>
	/// Sends the currently selected building with the notification before clearing the selection
	/// and resetting the blocking preview.
	/// </summary>
	private static void unselectCurrentBuilding() {
		ApplicationFacade.sendNotification("NOTHING_SELECTED", ui.mCurrentlySelectededBuilding);
		unselectBuilding();
	}

	public static void longPressGameObject(Vector2 fingerPosition, GameInputState gameInputState) {
		if (canPick()) {
			var gridIndex = gridIndexFromFingerPosition(fingerPosition, gameInputState);
			longPressBuilding(gridIndex);
		}
	}
	
	public static void possibleHoldGameObject(Vector2 fingerPosition, float amountLeftForPress, GameInputState gameInputState) {
		if (canPick()) {
			var gridIndex = gridIndexFromFingerPosition(fingerPosition, gameInputState);
			longPressStartBuilding(gridIndex, amountLeftForPress);
		}
	}
	
	public static void possibleHoldStopGameObject(Vector2 fingerPosition, GameInputState gameInputState) {
		if (canPick()) {
			var gridIndex = gridIndexFromFingerPosition(fingerPosition, gameInputState);
			longPressStopBuilding(gridIndex);
		}
	}
	
	/// <summary>
	/// Picking needs the flag on, the iso map and blocking preview present, the zone proxy
	/// reporting the player's own zone, and a visible island id of at least 1.
	/// </summary>
	private static bool canPick() {
		return enablePicking
			&& isoDataMap != null
			&& realtimeBlockingPreview != null
			&& @global.ui != null
			&& ZoneProxy.getInstance() != null
			&& ZoneProxy.getInstance().isOwnZone()
			&& !(@global.ui.mVisibleIslandId < 1);
	}

	/// <summary>
	/// Example: on a tile with no wally but fog, pickSector returns selectSector, it runs and the
	/// loop stops, so buildings and deposits there are not checked.
	/// </summary>
	private static bool pickGameObject(int gridIndex) {
		for (int i = 0; i < PICK_FUNCTIONS.Length; i++) {
			var picking = PICK_FUNCTIONS[i](gridIndex);
			if (picking != null) {
				picking(gridIndex);
				return true;
			}
		}		
		return false;
	}

	private static bool pickGameObjectOffGrid(int gridIndex) {
		for (int i = 0; i < PICK_FUNCTIONS_OFF_GRID.Length; i++) {
			if (PICK_FUNCTIONS_OFF_GRID[i](gridIndex)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Sends ShipSelected, then lets the ship select and center itself.
	/// </summary>
	private static bool pickShip(int gridIndex) {
		var nearestShip = shipController.searchNearestShipAtGridIndex(gridIndex);
		if (nearestShip != null) {
			ApplicationFacade.sendNotification("ShipSelected", nearestShip);
			nearestShip.selectAndCenter();
			return true;
		}
		unselectAnyActiveShip();
		return false;
	}

	private static void unselectAnyActiveShip() {
		// Only a ship that is actually active is cleared and announced with NOTHING_SELECTED.
		var shipProxy = ApplicationFacade.instance.retrieveProxy("ShipProxy") as ShipProxy;
		if (shipProxy != null) {
			var activeShip = shipProxy.getCurrentlyActiveShip();
			if (activeShip != null) {
				shipProxy.setCurrentlyActiveShip(null);
				ApplicationFacade.sendNotification("NOTHING_SELECTED", activeShip);
			}
		}
	}

	/// <summary>
	/// Without fog it also clears the sector status, so every tap that reaches pickBuilding or
	/// pickDeposit has already cleared it.
	/// </summary>
	private static Action<int> pickSector(int gridIndex) {
		if (isoDataMap.isFogAtGridPosition(gridIndex)) {
			return selectSector;
		}
		unselectSector();
		return null;
	}
	
	private static void unselectSector() {
		ApplicationFacade.sendNotification("SectorStatusChanged", null);
	}

	/// <summary>
	/// Moves the cursor to the tapped cell before reporting the click to the server zone
	/// controller.
	/// </summary>
	private static void selectSector(int gridIndex) {
		currentCursor.setGridPosition(gridIndex);
		serverZoneController.mouseClickOnMap();
	}

	private static Action<int> pickWally(int gridIndex) {
		WallyReferenceVO wally = WallyController.findWally(gridIndex);

		if (wally != null) {
			return selectWally;
		}
		return null;
	}

	/// <summary>
	/// Looks the wally up again from the grid index and clicks it only when its reference resolves
	/// to a wally.
	/// </summary>
	private static void selectWally(int gridIndex) {
		WallyReferenceVO wallyReference = WallyController.findWally(gridIndex);
		if (wallyReference != null) {
			ApplicationFacade.sendNotification("WALLY_SELECTED", wallyReference);
            var wally = WallyController.findWallyByReference(wallyReference);
			if (wally != null)
            	WallyController._wallyClicked(wally);
		}
	}

	private static Action<int> pickBuilding(int gridIndex) {
		var nearestBuilding = isoDataMap.searchNearestBuildingAtGridIndex(gridIndex);
		if (nearestBuilding != null) {
			return selectBuilding;
		}
		return null;
	}

	private static bool pickLightHouse(int gridIndex) {
		var nearestBuilding = shipController.searchNearestLightHouseAtGridIndex(gridIndex);
		var found = nearestBuilding != null;
		if (found) {
			nearestBuilding.select();
		}
		return found;
	}

	private static void unselectBuilding() {
		ui.unselectBuilding();
		AOT.Render.BlockingPreview.reset();
	}

	/// <summary>
	/// Deposits of type Free or Undefined are not selectable and fall through to the off-grid
	/// pickers.
	/// </summary>
	private static Action<int> pickDeposit(int gridIndex) {
		var currentDeposit = isoDataMap.searchNearestDepositAtGridIndex(gridIndex);
		if (currentDeposit != null) {
			DepositType depositType = currentDeposit.getDepositType();
			if (depositType != DepositType.Free && depositType != DepositType.Undefined) {
				return selectDeposit;
			}
		}
		return null;
	}

	private static void selectDeposit(int gridIndex) {
		var currentDeposit = isoDataMap.searchNearestDepositAtGridIndex(gridIndex);
		if (currentDeposit != null) {
			ApplicationFacade.sendNotification("DEPOSIT_SELECTED", currentDeposit);
		}
	}

	private static void selectBuilding(int gridIndex) {
		var nearestBuilding = isoDataMap.searchNearestBuildingAtGridIndex(gridIndex);
		if (nearestBuilding != null) {
			nearestBuilding.select();
		}
	}

	/// <summary>
	/// Only movable buildings react: the long-press tint is reset first, then movement starts
	/// relative to the GUI Camera with the building's grid position held under the finger.
	/// </summary>
	private static void longPressBuilding(int gridIndex) {
		var nearestBuilding = isoDataMap.searchNearestBuildingAtGridIndex(gridIndex);
		if (nearestBuilding != null) {
			
			if (BuildingDetailVisualizerBehaviour.canMove(nearestBuilding)) {
				
				AOT.Render.IslandColorTransform islandColorTransform = IslandRender.getIslandColorTransform();			
				AOT.Render.IslandGrid islandGrid = IslandRender.getIslandGrid();
				
				islandColorTransform.resetBuildingSpecialColor(islandGrid, nearestBuilding);
				
				BuildingManipulation.startBuildingMovement(nearestBuilding, GameObject.Find("GUI Camera").transform,
					BuildingHandle.PositionMode.FORCE_GRID_POSITION_UNDERNEATH_FINGER);
			}
		}
	}
	
	/// <summary>
	/// The alpha pulses with the press: f = |sin(amount·π)| is 0 at amounts 0 and 1 and 1 at 0.5,
	/// so alpha runs from 12 to 23. Example: amount 0.25 gives f ≈ 0.707, 12 + 7.78 = 19.78, and
	/// the byte cast truncates to 19.
	/// </summary>
	private static void longPressStartBuilding(int gridIndex, float amountLeftForPress) {
		var nearestBuilding = isoDataMap.searchNearestBuildingAtGridIndex(gridIndex);
		if (nearestBuilding != null) {
			
			if (BuildingDetailVisualizerBehaviour.canMove(nearestBuilding)) {
				float f = Mathf.Abs(Mathf.Sin(amountLeftForPress * Mathf.PI));
				Color32 blackingLightHouse = new Color32();
				blackingLightHouse.r = 16;
				blackingLightHouse.g = 16;
				blackingLightHouse.b = 16;
				blackingLightHouse.a = (byte) (12f + (11f)*f );
				
				AOT.Render.IslandColorTransform islandColorTransform = IslandRender.getIslandColorTransform();			
				AOT.Render.IslandGrid islandGrid = IslandRender.getIslandGrid();
				
				islandColorTransform.setBuildingSpecialColor(islandGrid, nearestBuilding, ref blackingLightHouse);			
			}
		}
	}
	
	/// <summary>
	/// Undoes the tint applied by longPressStartBuilding.
	/// </summary>
	private static void longPressStopBuilding(int gridIndex) {
		var nearestBuilding = isoDataMap.searchNearestBuildingAtGridIndex(gridIndex);
		if (nearestBuilding != null) {
			
			if (BuildingDetailVisualizerBehaviour.canMove(nearestBuilding)) {
				
				AOT.Render.IslandColorTransform islandColorTransform = IslandRender.getIslandColorTransform();			
				AOT.Render.IslandGrid islandGrid = IslandRender.getIslandGrid();
				
				islandColorTransform.resetBuildingSpecialColor(islandGrid, nearestBuilding);
			}
		}
	}

	/// <summary>
	/// The y axis is flipped from Unity's bottom-left screen origin, then both axes are scaled by
	/// adjustedHeight / Screen.height. Example: height 1536, adjusted height 768, finger (300,
	/// 1336) gives (300, 200), then (150, 100). Zoom and the camera offset are applied, and the
	/// last argument to the grid conversion is false; that argument is the only difference from
	/// gridIndexFromFingerPosition.
	/// </summary>
	private static int gridIndexFromFingerPositionNoBorders (Vector2 fingerPosition, GameInputState gameInputState)
	{
		float adjustedHeight = Calculations.getAdjustedHeight();
		
		Vector2 screenCoordinates = new Vector2 (fingerPosition.x, Screen.height - fingerPosition.y);
		Vector2 factors = new Vector2 (adjustedHeight / Screen.height, adjustedHeight / Screen.height);
		
		screenCoordinates.Scale (factors);
		
		var offset = RalroTix.Render.Configuration.render.applyDisplayScaleOffset (-gameInputState.cameraPosition);
		var position = BuildingPlacementBase.canvasCoordinatesFromScreenCoordinates(screenCoordinates, gameInputState.zoom, offset);

		return AOT.Render.Grid.gridIndexFromDisplayCanvasPosition(position.x, position.y, false);
	}

	/// <summary>
	/// Used for buildings, wallys, sectors and deposits; it passes true as the last argument to the
	/// grid conversion.
	/// </summary>
	private static int gridIndexFromFingerPosition (Vector2 fingerPosition, GameInputState gameInputState)
	{
		float adjustedHeight = Calculations.getAdjustedHeight();
		
		Vector2 screenCoordinates = new Vector2 (fingerPosition.x, Screen.height - fingerPosition.y);
		Vector2 factors = new Vector2 (adjustedHeight / Screen.height, adjustedHeight / Screen.height);
		
		screenCoordinates.Scale (factors);
		
		var offset = RalroTix.Render.Configuration.render.applyDisplayScaleOffset (-gameInputState.cameraPosition);
		var position = BuildingPlacementBase.canvasCoordinatesFromScreenCoordinates(screenCoordinates, gameInputState.zoom, offset);

		return AOT.Render.Grid.gridIndexFromDisplayCanvasPosition(position.x, position.y, true);
	}
}
