/*
 * Static helpers for moving and demolishing buildings; they read the building controller, cursor
 * and iso map from the global ui object on every access. Moving unselects the building, switches
 * the cursor to move mode, marks the building as the controller's moving building and opens the
 * building handle view with its data. Demolishing goes through the iso map and then hides the
 * building tab.
 */
using com.alvoria.anno.clientlogic;
using PureMVC.Core;
using com.alvoria.anno.map;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.building;
using AOT.Gui;
using AOT.Mediators;
using UnityEngine;
using PureMVC.Interfaces;
using com.alvoria.anno.go;
using RalroTix.Gui;
using RalroTix.Localization;
using RalroTix.Resources;
using ulogv2 = RalroTix.Logging.Log;
using com.alvoria.util;
using RalroTix;

public class BuildingManipulation {
	public static ZoneProxy zoneProxy {
		get { return PureMVCUtil.retrieveZoneProxy(); }
	}	



	/// <summary>
	/// The building is unselected and the cursor switched before the building is recorded as the
	/// controller's moving building and the handle view is requested.
	/// </summary>
	public static void startBuildingMovement(Building building, Transform transform, BuildingHandle.PositionMode positionMode) {
		global::com.alvoria.anno.@global.ui.unselectBuilding();

		currentCursor.setCursorEditMode (com.alvoria.anno.clientlogic.EditMode.MOVE_BUILDING_CHOOSE);

		building.prepareExternalStateForBuildingPlacement ();

		buildingController.mCurrentMovingBuilding = building;
		spawnBuildingMoveHandle(building, transform, positionMode);
	}

	private static void spawnBuildingMoveHandle(Building building, Transform position, BuildingHandle.PositionMode positionMode) {
		// For a field, the building whose entity matches the field's parentEntityNr is selected
		// before the handle opens.
		if (building.mBuildingDefinition.type == BuildingType.Field) {
			com.alvoria.anno.component.ComponentVO parentComponent = global::com.alvoria.anno.@global.ui.mComponentController.getComponentDataForEntityNr(building.mBuildingVO.parentEntityNr);
			if (parentComponent != null) {
				Building parentBuilding = BuildingController.getBuildingFromComponent(parentComponent as BuildingVO);
				global::com.alvoria.anno.@global.ui.SelectBuilding(parentBuilding);
			}
		}

		BuildingHandle.BuildingMoveParams buildingMoveParams = new BuildingHandle.BuildingMoveParams(position.position, building.mEntityNr, building.getMetaName(), building.getBuildingName_string(), building.getBuildingGrid(), AOT.Gui.IconFinder.getIconNameByBuilding(building), AotGlobals.generalInputReader, BuildingHandle.SetMode.SET_FROM_ITEM, positionMode );
		AOT.Gui.UiViewExtensions.requestShow(UiView.BUILDING_HANDLE, buildingMoveParams);
	}

	public static void demolishBuilding(Building building) {
		global::com.alvoria.anno.@global.ui.unselectBuilding();

		// The building demolished is whichever one the iso map holds at this building's grid
		// position, and only if that cell has one; the building tab is hidden either way.
		IsoElement isoElement = isoDataMap.getIsoElementFromGridPosition(building.getBuildingGrid());
		if(isoElement != null && isoElement.mBuilding != null) {
			isoElement.mBuilding.demolish();
		}

		AOT.Gui.UiViewExtensions.requestHide(UiView.BUILDING_TAB, null);
	}

	private static com.alvoria.anno.clientlogic.BuildingController buildingController {
		get { return global::com.alvoria.anno.@global.ui.mBuildingController; }
	}

	private static com.alvoria.anno.map.Cursor currentCursor {
		get { return global::com.alvoria.anno.@global.ui.mCurrentCursor; }
	}

	private static com.alvoria.anno.map.submaps.IsoDataMap isoDataMap {
		get { return global::com.alvoria.anno.@global.ui.mIsoDataMap; }
	}
}
