using System.Collections.Generic;
using com.alvoria.anno.blocking;
using com.alvoria.anno.building;
using com.alvoria.anno.communication;
using com.alvoria.anno.enums;
using com.alvoria.anno.go;
using com.alvoria.anno.influencearea;
using com.alvoria.anno.item;
using com.alvoria.anno.map;
using com.alvoria.anno.map.submaps;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// The buildings of the island shown: creates them from the server's building components,
	/// finds them by entity number, places and moves them on the map and asks the server to do the
	/// same, and keeps the player's selection of buildings.
	/// A building the player places stands on the map at once with the entity number -1; when the
	/// server's building component for it arrives it becomes that building (handleSetBuilding
	/// AfterServerAnswered); when the server refuses, ClientMessagesII takes it off the map again.
	/// </summary>
	public class BuildingController : flash.Object
	{
		private GeneralInterface mGeneralInterface;
		private readonly Dictionary<int, Building> mBuildingsByEntityNr = new Dictionary<int, Building>();
		/// <summary>
		/// Buildings placed by the player that the server has not confirmed yet, by grid cell.
		/// </summary>
		private readonly Dictionary<int, Building> mPendingBuildings = new Dictionary<int, Building>();
		/// <summary>
		/// The buildings selected together (same type or same area), by entity number.
		/// </summary>
		private flash.utils.Dictionary mMultiSelectedBuildings = new flash.utils.Dictionary();

		/// <summary>
		/// The building the player is moving, while a move is going on.
		/// </summary>
		public Building mCurrentMovingBuilding;

		public BuildingController(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		private static BuildingController instance
		{
			get { return @global.ui.mBuildingController; }
		}

		#region buildings from the server

		/// <summary>
		/// Creates the building of the component and sets it on the map at its cell; null when its
		/// graphics are unknown.
		/// </summary>
		public static Building createBuildingFromBuildingVO(BuildingVO _buildingVO)
		{
			if (_buildingVO == null || _buildingVO.buildingDefinition == null)
			{
				return null;
			}
			Building building = Building.createFromString(@global.buildingGroup, _buildingVO.getBuildingName());
			if (building == null)
			{
				building = Building.createFromString(@global.buildingGroup, _buildingVO.buildingDefinition.name);
			}
			if (building == null)
			{
				return null;
			}
			building.setBuildingVO(_buildingVO);
			// Its production comes as a child component of the building.
			building.setProductionVO(instance.mGeneralInterface.mComponentController.getChild(com.alvoria.anno.components.ComponentTypes.PRODUCTION, _buildingVO.entityNr) as com.alvoria.anno.production.ProductionVO);
			instance.addBuilding(building, _buildingVO.gridPos);
			return building;
		}

		/// <summary>
		/// Puts a building the server knows onto the map at the cell and registers it under its
		/// entity number.
		/// </summary>
		public virtual void addBuilding(Building _building, int _grid)
		{
			mGeneralInterface.mIsoDataMap.setGoAtGridPosition(_building, LevelEnumObjectType.BUILDING, _grid);
			if (_building.mEntityNr >= 0)
			{
				mBuildingsByEntityNr[_building.mEntityNr] = _building;
			}
		}

		public static Building getBuildingFromComponent(BuildingVO _buildingVO)
		{
			return _buildingVO == null ? null : getBuildingFromEntityId(_buildingVO.entityNr);
		}

		public static Building getBuildingFromEntityId(int _entityNr)
		{
			Building building;
			instance.mBuildingsByEntityNr.TryGetValue(_entityNr, out building);
			return building;
		}

		/// <summary>
		/// Takes the server's new data about a building: a building the player placed gets its
		/// entity number and data, a known one its new data, and an unknown one is created.
		/// </summary>
		public static void updateBuilding(BuildingVO _buildingVO)
		{
			if (_buildingVO == null)
			{
				return;
			}
			BuildingController controller = instance;
			Building building = getBuildingFromEntityId(_buildingVO.entityNr);
			Building pending;
			if (building == null && controller.mPendingBuildings.TryGetValue(_buildingVO.gridPos, out pending))
			{
				controller.mPendingBuildings.Remove(_buildingVO.gridPos);
				if (controller.mGeneralInterface.mIsoDataMap.isAtGridPosition(LevelEnumObjectType.BUILDING, _buildingVO.gridPos) == pending)
				{
					pending.setBuildingVO(_buildingVO);
					controller.mBuildingsByEntityNr[_buildingVO.entityNr] = pending;
					return;
				}
			}
			if (building == null)
			{
				createBuildingFromBuildingVO(_buildingVO);
				return;
			}
			int oldGrid = building.getBuildingGrid();
			building.setBuildingVO(_buildingVO);
			if (oldGrid != _buildingVO.gridPos)
			{
				controller.moveOnMap(building, oldGrid, _buildingVO.gridPos);
			}
		}

		/// <summary>
		/// Shows that an item works on the building with the entity number.
		/// </summary>
		public static void markBuildingAsBuffed(int _entityNr)
		{
			Building building = getBuildingFromEntityId(_entityNr);
			if (building != null)
			{
				building.buffHilight = true;
			}
		}

		/// <summary>
		/// True when a cell of the footprint placed at _targetGrid lies within _radius cells of
		/// _sourceGrid; with _includeFootprint false only the target cell itself counts.
		/// </summary>
		public static bool checkBuildingDistanceDirect(int _sourceGrid, int _targetGrid, flash.Vector<BlockVO> _targetBlocking, int _radius, bool _includeFootprint)
		{
			if (!Calculations.isGridInsideMap(_sourceGrid) || !Calculations.isGridInsideMap(_targetGrid))
			{
				return false;
			}
			if (Calculations.getGridDistance(_sourceGrid, _targetGrid) <= _radius)
			{
				return true;
			}
			if (_includeFootprint)
			{
				foreach (int cell in Blocking.getBlockedGridIndices(_targetBlocking, _targetGrid))
				{
					if (cell != Calculations.INVALID_GRID && Calculations.getGridDistance(_sourceGrid, cell) <= _radius)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Forgets a building the server removed: it leaves the register and the selection (the
		/// caller, ComponentEventExecutor, frees its footprint and takes it off the map).
		/// </summary>
		public virtual void handleDeleteBuildingAfterServerAnswered(BuildingVO _buildingVO)
		{
			Building building = getBuildingFromComponent(_buildingVO);
			if (building == null)
			{
				return;
			}
			mBuildingsByEntityNr.Remove(_buildingVO.entityNr);
			mMultiSelectedBuildings.getInternalDict().Remove(_buildingVO.entityNr);
			if (mGeneralInterface.mCurrentlySelectededBuilding == building)
			{
				mGeneralInterface.unselectBuilding();
			}
			if (mCurrentMovingBuilding == building)
			{
				mCurrentMovingBuilding = null;
			}
		}

		/// <summary>
		/// The server has built or moved the building: it is no longer a building in waiting.
		/// </summary>
		public virtual void handleSetBuildingAfterServerAnswered(COMMAND _command, Building _building)
		{
			mPendingBuildings.Remove(_building.getBuildingGrid());
			if (_command == COMMAND.MOVE_BUILDING && mCurrentMovingBuilding == _building)
			{
				mCurrentMovingBuilding = null;
			}
			_building.mRenderMode = Building.RENDER_MODE_NORMAL;
		}

		#endregion

		#region placing and moving

		/// <summary>
		/// CURSOR_VALID.OK when the object carried by the cursor, a building, may be placed at the
		/// cell.
		/// </summary>
		public virtual int isBuildingPlacableGridPosition(GO _cursorObject, int _grid)
		{
			Building building = _cursorObject as Building;
			if (building == null)
			{
				return CURSOR_VALID.ILLEGAL_POS;
			}
			return Blocking.checkBuildingBlocking(mGeneralInterface, building, _grid);
		}

		/// <summary>
		/// Places a new building at the cell when its footprint fits there: it stands on the map at
		/// once, its footprint is blocked, and the server is asked to build it. False when the cell
		/// is refused.
		/// </summary>
		public virtual bool placeBuilding(Building _building, int _grid, BuildingHandle.SetMode _mode)
		{
			if (isBuildingPlacableGridPosition(_building, _grid) != CURSOR_VALID.OK)
			{
				return false;
			}
			IsoDataMap map = mGeneralInterface.mIsoDataMap;
			if (!map.setGoAtGridPosition(_building, LevelEnumObjectType.BUILDING, _grid))
			{
				return false;
			}
			map.removeObstaclesForBuilding(_building, _grid, Table.L1_OBSTACLE);
			mPendingBuildings[_grid] = _building;

			SetBuildingMessageVO message = new SetBuildingMessageVO();
			message.buildingGrid = _grid;
			GOSpriteLibContainer container = _building.getContainerSafe();
			message.spriteContainerId = container == null ? -1 : container.mGfxResourceListNr;
			message.type = toSetBuildingType(_mode);
			message.itemEntityId = -1;
			message.parentBuildingEntityId = -1;
			ItemVO item = mGeneralInterface.mCurrentCursor.mData as ItemVO;
			if (_mode == BuildingHandle.SetMode.SET_FROM_ITEM && item != null)
			{
				message.itemEntityId = item.entityNr;
			}
			if (_mode == BuildingHandle.SetMode.SET_PRODUCTION_FIELD && mGeneralInterface.mCurrentlySelectededBuilding != null)
			{
				message.parentBuildingEntityId = mGeneralInterface.mCurrentlySelectededBuilding.mEntityNr;
			}
			mGeneralInterface.mClientMessages.sendMessage(COMMAND.SET_BUILDING, message);
			return true;
		}

		private static SetBuildingType toSetBuildingType(BuildingHandle.SetMode _mode)
		{
			if (_mode == BuildingHandle.SetMode.SET_FROM_ITEM)
			{
				return SetBuildingType.BUILDING_FROM_ITEM;
			}
			if (_mode == BuildingHandle.SetMode.SET_PRODUCTION_FIELD)
			{
				return SetBuildingType.PRODUCTION_FIELD;
			}
			return SetBuildingType.BUILDING;
		}

		/// <summary>
		/// Moves the placed building with the entity number to the cell when its footprint fits
		/// there (its own old footprint counts as free), and asks the server to move it.
		/// </summary>
		public virtual bool moveBuilding(int _entityNr, Building _preview, int _grid)
		{
			Building building = getBuildingFromEntityId(_entityNr);
			if (building == null)
			{
				return false;
			}
			if (Blocking.checkBuildingBlocking(mGeneralInterface, building, _grid) != CURSOR_VALID.OK)
			{
				return false;
			}
			int oldGrid = building.getBuildingGrid();
			moveOnMap(building, oldGrid, _grid);
			mCurrentMovingBuilding = building;

			MoveBuildingMessageVO message = new MoveBuildingMessageVO();
			message.buildingEntityId = _entityNr;
			message.buildingGrid = _grid;
			message.variationAndAutoMergeID = building.mBuildingVO == null ? 0 : building.mBuildingVO.variationAndAutoMerge;
			mGeneralInterface.mClientMessages.sendMessage(COMMAND.MOVE_BUILDING, message);
			return true;
		}

		private void moveOnMap(Building _building, int _oldGrid, int _newGrid)
		{
			IsoDataMap map = mGeneralInterface.mIsoDataMap;
			map.setBlockingForBuildingOnIsoElement(_oldGrid, false);
			map.removeAtGridPosition(LevelEnumObjectType.BUILDING, _oldGrid);
			map.setGoAtGridPosition(_building, LevelEnumObjectType.BUILDING, _newGrid);
		}

		/// <summary>
		/// A click on the map while an item is to be used: the item is used on the building at the
		/// cursor.
		/// </summary>
		public virtual void mouseClickOnMap(bool _ctrlKey)
		{
			Cursor cursor = mGeneralInterface.mCurrentCursor;
			if (cursor.getEditMode() != EditMode.ANNO_APPLY_ITEM)
			{
				return;
			}
			ItemVO item = cursor.mData as ItemVO;
			Building building = mGeneralInterface.mIsoDataMap.searchNearestBuildingAtGridIndex(cursor.getGridPosition());
			if (item == null || building == null || building.mBuildingVO == null)
			{
				return;
			}
			com.alvoria.anno.gui.model.ZoneProxy.applyItemOnEntity(item, mGeneralInterface.mVisibleZoneId, mGeneralInterface.mVisibleIslandId, building.mEntityNr);
		}

		/// <summary>
		/// Ends a move or a placement that is going on.
		/// </summary>
		public virtual void cancelAction()
		{
			if (mCurrentMovingBuilding != null)
			{
				mCurrentMovingBuilding.mRenderMode = Building.RENDER_MODE_NORMAL;
				mCurrentMovingBuilding = null;
			}
		}

		/// <summary>
		/// The people a residence brings, by civilization level, for the preview while it is placed.
		/// </summary>
		public virtual flash.Vector<int> getPeopleCount(Building _building)
		{
			flash.Vector<int> result = new flash.Vector<int>();
			if (_building == null)
			{
				return result;
			}
			int level = System.Math.Max(0, _building.getCivilizationLevel());
			while (result.Length < level)
			{
				result.push(0);
			}
			result.push(_building.mBuildingVO == null ? 0 : _building.mBuildingVO.baseCitizenValue);
			return result;
		}

		public virtual void clear()
		{
			mBuildingsByEntityNr.Clear();
			mPendingBuildings.Clear();
			mMultiSelectedBuildings = new flash.utils.Dictionary();
			mCurrentMovingBuilding = null;
		}

		#endregion

		#region selection

		public virtual void selectBuilding(Building _building)
		{
			_building.mRenderMode = Building.RENDER_MODE_HIGHLIGHTED;
		}

		public virtual void unselectBuilding(Building _building)
		{
			_building.mRenderMode = Building.RENDER_MODE_NORMAL;
		}

		/// <summary>
		/// Adds the building to the selection, or with _toggle takes it out again when it is in it;
		/// with _clearOthers the selection holds only it afterwards.
		/// </summary>
		public virtual void multiSelectBuilding(Building _building, bool _toggle, bool _clearOthers)
		{
			if (_building == null)
			{
				return;
			}
			if (_clearOthers)
			{
				unselectMultiSelectBuildings();
			}
			if (_toggle && mMultiSelectedBuildings[_building.mEntityNr] != null)
			{
				mMultiSelectedBuildings.getInternalDict().Remove(_building.mEntityNr);
				_building.mRenderMode = Building.RENDER_MODE_NORMAL;
				return;
			}
			mMultiSelectedBuildings[_building.mEntityNr] = _building;
			_building.mRenderMode = Building.RENDER_MODE_HIGHLIGHTED;
		}

		/// <summary>
		/// Selects every building of the same kind as the given one.
		/// </summary>
		public virtual void multiSelectBuildingType(Building _building)
		{
			unselectMultiSelectBuildings();
			if (_building == null)
			{
				return;
			}
			foreach (Building building in mGeneralInterface.mIsoDataMap.getBuildingsForName(_building.getMetaName()))
			{
				multiSelectBuilding(building, false, false);
			}
		}

		/// <summary>
		/// Selects every building whose area is of the given definition; false when there is none.
		/// </summary>
		public virtual bool multiSelectBuildingsByArea(AreaDefinitionVO _areaDefinition)
		{
			unselectMultiSelectBuildings();
			bool found = false;
			if (_areaDefinition == null)
			{
				return false;
			}
			foreach (Building building in mGeneralInterface.mIsoDataMap.getBuildings_vector())
			{
				if (building.mBuildingVO != null && building.mBuildingVO.areaDefinitionId == _areaDefinition.areaId)
				{
					multiSelectBuilding(building, false, false);
					found = true;
				}
			}
			return found;
		}

		public virtual void unselectMultiSelectBuildings()
		{
			foreach (object value in mMultiSelectedBuildings.Values)
			{
				Building building = value as Building;
				if (building != null)
				{
					building.mRenderMode = Building.RENDER_MODE_NORMAL;
				}
			}
			mMultiSelectedBuildings = new flash.utils.Dictionary();
		}

		public virtual flash.utils.Dictionary getMultiSelectCtrlBuildingsList()
		{
			return mMultiSelectedBuildings;
		}

		/// <summary>
		/// How many buildings the player has selected: the multi-selection, or else the one
		/// selected building.
		/// </summary>
		public virtual int getNofUserSelectedBuildings()
		{
			int count = mMultiSelectedBuildings.Length;
			if (count == 0 && mGeneralInterface.mCurrentlySelectededBuilding != null)
			{
				count = 1;
			}
			return count;
		}

		#endregion
	}
}
