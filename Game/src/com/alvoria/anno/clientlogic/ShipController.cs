using System.Collections.Generic;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.go;
using com.alvoria.anno.integration;
using com.alvoria.anno.item;
using com.alvoria.anno.map;
using com.alvoria.anno.ship;
using com.alvoria.anno.task;
using Ship = com.alvoria.anno.go.Ship;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// The visual ships of the zone, one per ship component, kept in mShips_vector; and the root
	/// building (the harbour the ships belong to) drawn with them.
	/// </summary>
	public class ShipController : flash.Object
	{
		/// <summary>
		/// Ships whose centre lies within this many grid cells of a touch are found by it.
		/// </summary>
		private const int SEARCH_DISTANCE = 2;

		/// <summary>
		/// The item action whose "field_name" names the ship value an expert item changes.
		/// </summary>
		private const int EXPERT_FIELD_ACTION = 6;

		public flash.Vector<Ship> mShips_vector = new flash.Vector<Ship>();
		public Building mRootBuilding;

		private GeneralInterface mGeneralInterface;
		private Ship mSelectedShip;

		public ShipController(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		/// <summary>
		/// The visual ship of the component, created when there is none yet; its data is renewed.
		/// </summary>
		public virtual Ship updateVisualShip(ShipVO _shipVO)
		{
			Ship ship = getFlashShip(_shipVO);
			if (ship == null)
			{
				ship = new Ship();
				ship.initWithShipVO(_shipVO, mGeneralInterface);
				mShips_vector.push(ship);
			}
			else
			{
				ship.mShipVO = _shipVO;
				ship.mIsDirty = true;
			}
			return ship;
		}

		public virtual Ship getFlashShip(ShipVO _shipVO)
		{
			if (_shipVO == null)
			{
				return null;
			}
			foreach (Ship ship in mShips_vector)
			{
				if (ship.mEntityNummer == _shipVO.entityNr)
				{
					return ship;
				}
			}
			return null;
		}

		/// <summary>
		/// Whether a ship of the zone already carries the name.
		/// </summary>
		public virtual bool shipNameExists(string _name)
		{
			foreach (Ship ship in mShips_vector)
			{
				if (ship.mShipVO != null && ship.mShipVO.visualShip != null && ship.mShipVO.visualShip.name == _name)
				{
					return true;
				}
			}
			return false;
		}

		public virtual void removeShip(ShipVO _shipVO)
		{
			Ship ship = getFlashShip(_shipVO);
			if (ship == null)
			{
				return;
			}
			mShips_vector.getInternalList().Remove(ship);
			if (mSelectedShip == ship)
			{
				mSelectedShip = null;
			}
		}

		/// <summary>
		/// Shows the ship's state over it.
		/// </summary>
		public virtual void updateShipInfoLayer(Ship _ship, ShipState _state)
		{
			if (_ship == null)
			{
				return;
			}
			_ship.mLastState = _state;
			_ship.mInfoLayerGO.copyFromVO(_ship.mShipVO, false);
			_ship.mIsDirty = true;
		}

		/// <summary>
		/// Asks the server to sink the ship.
		/// </summary>
		public virtual void deleteShipCommand(ShipVO _shipVO)
		{
			if (_shipVO == null)
			{
				return;
			}
			IntegerVO entity = new IntegerVO();
			entity.setValue(_shipVO.entityNr);
			mGeneralInterface.mClientMessages.sendMessage(COMMAND.SINK_SHIP, entity);
		}

		public virtual void setRootBuilding(Building _building)
		{
			mRootBuilding = _building;
		}

		/// <summary>
		/// The ship nearest to the cell, when one lies within SEARCH_DISTANCE cells.
		/// </summary>
		public virtual Ship searchNearestShipAtGridIndex(int _grid)
		{
			if (!Calculations.isGridInsideMap(_grid))
			{
				return null;
			}
			Ship nearest = null;
			int nearestDistance = SEARCH_DISTANCE + 1;
			foreach (Ship ship in mShips_vector)
			{
				int shipGrid = ship.calculateGridIndex();
				if (!Calculations.isGridInsideMap(shipGrid))
				{
					continue;
				}
				int distance = Calculations.getGridDistance(_grid, shipGrid);
				if (distance < nearestDistance)
				{
					nearest = ship;
					nearestDistance = distance;
				}
			}
			return nearest;
		}

		/// <summary>
		/// The root building (lighthouse) when the cell lies on it or beside it.
		/// </summary>
		public virtual Building searchNearestLightHouseAtGridIndex(int _grid)
		{
			if (mRootBuilding == null || !Calculations.isGridInsideMap(_grid))
			{
				return null;
			}
			if (mGeneralInterface.mIsoDataMap.searchNearestBuildingAtGridIndex(_grid) == mRootBuilding)
			{
				return mRootBuilding;
			}
			int rootGrid = mRootBuilding.getBuildingGrid();
			if (Calculations.isGridInsideMap(rootGrid) && Calculations.getGridDistance(_grid, rootGrid) <= 1)
			{
				return mRootBuilding;
			}
			return null;
		}

		/// <summary>
		/// The ship under the cursor.
		/// </summary>
		public virtual Ship findShip()
		{
			return searchNearestShipAtGridIndex(mGeneralInterface.mCurrentCursor.getGridPosition());
		}

		/// <summary>
		/// A click on the map: the ship under the cursor is selected.
		/// </summary>
		public virtual void mouseClickOnMap()
		{
			Ship ship = findShip();
			if (ship == null)
			{
				return;
			}
			unselectShip();
			mSelectedShip = ship;
			mGeneralInterface.mCurrentlySelectedShip = ship;
			ship.mRenderMode = Ship.RENDER_PREPARING;
		}

		public virtual void unselectShip()
		{
			if (mSelectedShip != null)
			{
				mSelectedShip.mRenderMode = Ship.RENDER_STANDING;
				mSelectedShip = null;
			}
			mGeneralInterface.mCurrentlySelectedShip = null;
		}

		public virtual void resetAllRenderModes()
		{
			foreach (Ship ship in mShips_vector)
			{
				ship.mRenderMode = Ship.RENDER_STANDING;
				ship.buffHilight = false;
			}
		}

		/// <summary>
		/// Draws every ship shifted by the offset in the given state, and the root building.
		/// </summary>
		public virtual void renderShips(int _offsetX, int _offsetY, int _renderState)
		{
			foreach (Ship ship in mShips_vector)
			{
				int x = ship.mPositionX;
				int y = ship.mPositionY;
				ship.setPosition(x + _offsetX, y + _offsetY);
				ship.render(_renderState, 255);
				ship.setPosition(x, y);
			}
			if (mRootBuilding != null)
			{
				mRootBuilding.renderPos(mRootBuilding.mX + _offsetX, mRootBuilding.mY + _offsetY, mRootBuilding.mEntityNr);
			}
		}

		/// <summary>
		/// Ships whose voyage is over are marked for redrawing.
		/// </summary>
		public virtual void compute()
		{
			int now = mGeneralInterface.getGameTimeMSec();
			foreach (Ship ship in mShips_vector)
			{
				if (ship.duration > 0 && now - ship.startTime >= ship.duration)
				{
					ship.duration = 0;
					ship.mIsDirty = true;
				}
			}
		}

		public virtual void clear()
		{
			mShips_vector.length = 0;
			mRootBuilding = null;
			mSelectedShip = null;
		}

		/// <summary>
		/// The task the ship with the entity number is running, or null.
		/// </summary>
		public static GenericShipTaskVO getTaskForShip(int _shipEntityNr)
		{
			foreach (ComponentVO component in @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.TASK))
			{
				GenericShipTaskVO task = component as GenericShipTaskVO;
				if (task != null && task.actorId != null && task.actorId.entityNr == _shipEntityNr)
				{
					return task;
				}
			}
			return null;
		}

		/// <summary>
		/// The slot kind a ship item goes into: an expert item (one naming a ship value) a skill
		/// slot, an item of the best quality an epic slot, any other ship item a general slot; null
		/// for an item that is not for ships.
		/// </summary>
		public static ShipItemType getItemType(ItemVO _itemVO)
		{
			ItemDefinitionVO definition = _itemVO == null ? null : _itemVO.getItemDefinitionVO();
			if (definition == null || definition.tab != ItemTab.SHIP)
			{
				return null;
			}
			if (definition.quality == ItemQuality.E)
			{
				return ShipItemType.EPIC;
			}
			if (definition.actions != null)
			{
				foreach (ActionVO action in definition.actions)
				{
					if (action.actionDefinitionId == EXPERT_FIELD_ACTION)
					{
						return ShipItemType.SKILL;
					}
				}
			}
			return ShipItemType.GENERAL;
		}

		/// <summary>
		/// Whether an expert item changing the named ship value helps a ship on the task. Ship values
		/// are named after the kind of task they serve ("explore...", "trade...", "colonize...",
		/// "transfer..."); with TaskType.NONE only values serving every task count.
		/// </summary>
		public static bool isAllowed(TaskType _task, string _fieldName)
		{
			if (string.IsNullOrEmpty(_fieldName))
			{
				return false;
			}
			string field = _fieldName.ToLowerInvariant();
			string[] kinds = { "explor", "trade", "coloni", "transfer", "treasure" };
			string fieldKind = null;
			foreach (string kind in kinds)
			{
				if (field.StartsWith(kind))
				{
					fieldKind = kind;
				}
			}
			if (_task == null || _task == TaskType.NONE)
			{
				return fieldKind == null;
			}
			return fieldKind != null && _task.name.ToLowerInvariant().Contains(fieldKind);
		}
	}
}
