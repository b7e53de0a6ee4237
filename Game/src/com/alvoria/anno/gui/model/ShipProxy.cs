/*
 * Keeps a name-sorted list of ShipGVO display objects in step with ship components from the zone,
 * and turns ship actions in the UI into start-task and stop-route messages. updateShipList and
 * updateShipGVO feed ShipVO data into updateShipGVOInternal, which finds the matching entry by
 * entity number or adds a new one, then refills it from the ship definition, the ship's current
 * task, its cargo and its item components. Each update sends a "ShipChanged" notification. Other
 * methods read the same list or query the zone component controller directly. The constructor
 * stores the instance that getInstance later returns, so getInstance yields null until a ShipProxy
 * is built.
 */
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.entity;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.good;
using com.alvoria.anno.integration;
using com.alvoria.anno.item;
using com.alvoria.anno.ship;
using com.alvoria.anno.task;
using mx.collections;
using PureMVC.Patterns;

namespace com.alvoria.anno.gui.model
{
	/// <summary>
	/// PureMVC proxy registered under NAME. Its ships collection, not the ArrayList handed to the
	/// base constructor, holds the ShipGVO entries the rest of the class works on.
	/// </summary>
	public class ShipProxy : Proxy
	{
		public const string NAME = "ShipProxy";
		
		public const int SHIP_LIST_MODE_NONE = 0;
		
		public const int SHIP_LIST_MODE_SEND = 1;
		
		public const int SHIP_LIST_MODE_CLAIM = 2;
		
		private static ShipProxy mInstance;
		
		/// <summary>
		/// Only set and read through setCurrentlyActiveShip and getCurrentlyActiveShip; nothing
		/// else in this class uses it.
		/// </summary>
		private com.alvoria.anno.go.Ship currentSelectedShip = null;
		
		/// <summary>
		/// Each ShipGVO here has id equal to the ship's entity number, and that is the key
		/// findShipGVO searches by.
		/// </summary>
		public ArrayCollection _ships = new ArrayCollection(null);
		
		public ShipProxy() : base(NAME, new mx.collections.ArrayList(null))
		{
			mx.collections.ISort sort = null;
			mx.collections.ISortField sortField = null;
			// Each new instance replaces the static one, so getInstance returns the most recently
			// constructed proxy.
			mInstance = this;
			sort = new mx.collections.Sort();
			// Flex SortField with caseInsensitive true and descending false, so ships are listed A
			// to Z by name, ignoring case.
			sortField = new mx.collections.SortField("name", true, false);
			sort.fields = new flash.Array() { sortField };
			this._ships.sort = sort;
		}
		
		private static readonly LocaManager lm = LocaManager.getInstance();
		
		public static LocaManager locaManager
		{
			get
			{
				return LocaManager.getInstance();
			}
		}
		
		/// <summary>
		/// Walks every ship and reads each cargo, skill, general and epic entry in turn.
		/// </summary>
		private void doLogShipsData()
		{
			for (int n = ships.Length, i = 0; i < n; i++)
			{
				ShipGVO ship = ships.getItemAt(i) as ShipGVO;
				for (int cargocnt = 0; cargocnt < ship.cargo.Length; cargocnt++)
				{
					MarketHouseItemGVO cargoitem = ship.cargo.getItemAt(cargocnt) as MarketHouseItemGVO;
				}
				for (int skillcnt = 0; skillcnt < ship.skillSlots.Length; skillcnt++)
				{
					ItemGVO skillitem = ship.skillSlots.getItemAt(skillcnt) as ItemGVO;
				}
				for (int generalcnt = 0; generalcnt < ship.generalSlots.Length; generalcnt++)
				{
					ItemGVO generalitem = ship.generalSlots.getItemAt(generalcnt) as ItemGVO;
				}
				for (int epiccnt = 0; epiccnt < ship.epicSlots.Length; epiccnt++)
				{
					ItemGVO epicitem = ship.epicSlots.getItemAt(epiccnt) as ItemGVO;
				}
			}
		}
		
		/// <summary>
		/// The entry is looked up before the update so that its old task id can be compared
		/// afterwards. updateShipGVOInternal changes that same object in place. A ship seen for the
		/// first time has no entry yet, so none of the start notifications fire for it.
		/// </summary>
		public virtual void updateShipGVO(ShipVO ship)
		{
			ShipGVO shipGVO = findShipGVO(ship.entityNr);
			int oldTaskId = -1;
			if (shipGVO != null)
			{
				oldTaskId = shipGVO.taskId;
			}
			updateShipGVOInternal(ship);
			// Fires only when the task id changed to a real task. A ship that can both explore and
			// colonize sends both notifications for the same change, because the three checks are
			// independent.
			if (shipGVO != null && oldTaskId != shipGVO.taskId && shipGVO.taskId != -1 && shipGVO.canExplore)
			{
				ApplicationFacade.sendNotification("SHIP_ISLAND_EXPLORE_STARTED", shipGVO, null);
			}
			if (shipGVO != null && oldTaskId != shipGVO.taskId && shipGVO.taskId != -1 && shipGVO.canColonize)
			{
				ApplicationFacade.sendNotification("SHIP_ISLAND_COLONIZATION_STARTED", shipGVO, null);
			}
			if (shipGVO != null && oldTaskId != shipGVO.taskId && shipGVO.taskId != -1 && shipGVO.canTreasureHunt)
			{
				ApplicationFacade.sendNotification("SHIP_TREASUREHUNT_STARTED", shipGVO, null);
			}
		}
		
		/// <summary>
		/// Calls to this method are removed at compile time unless the LOG_SHIP_DATA_ENABLED symbol
		/// is defined.
		/// </summary>
		[System.Diagnostics.Conditional("LOG_SHIP_DATA_ENABLED")]
		public static void logShipsData()
		{
			ShipProxy proxy = ApplicationFacade.getInstance().retrieveProxy(NAME) as ShipProxy;
			if (proxy != null)
			{
				proxy.doLogShipsData();
			}
		}
		
		public static ShipProxy getInstance()
		{
			return mInstance;
		}
		
		private bool filterOwnShips(ShipGVO ship)
		{
			return ship.isOwnShip();
		}
		
		public ArrayCollection ships
		{
			get
			{
				return _ships;
			}
		}
		
		/// <summary>
		/// Linear search over the backing source array, so the result does not depend on the sort
		/// order. Returns null when no entry has that id.
		/// </summary>
		public virtual ShipGVO findShipGVO(int id)
		{
			ShipGVO ship = null;
			System.Collections.Generic.List<object>.Enumerator shipEnumerator = flash.Object.GetForEachEnumerator(ships.source);
			while (flash.Object.GetValueFromEnumerator(ref shipEnumerator, ref ship))
			{
				if (ship.id == id)
				{
					return ship;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Returns the first own ship without a task, in source-array order rather than sorted
		/// order, or null if there is none.
		/// </summary>
		public virtual ShipGVO getFirstFreeAnchoredShipGVO()
		{
			ShipGVO shipGVO = null;
			System.Collections.Generic.List<object>.Enumerator shipEnumerator = flash.Object.GetForEachEnumerator(ships.source);
			while (flash.Object.GetValueFromEnumerator(ref shipEnumerator, ref shipGVO))
			{
				if (shipGVO.anchored && shipGVO.isOwnShip())
				{
					return shipGVO;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Resets every entry bound to the finished task, not just the first one, and sends one
		/// "ShipChanged" per reset ship.
		/// </summary>
		public virtual void removeShipTask(int taskEntityId)
		{
			ShipGVO shipGVO = null;
			System.Collections.Generic.List<object>.Enumerator shipEnumerator = flash.Object.GetForEachEnumerator(ships.source);
			while (flash.Object.GetValueFromEnumerator(ref shipEnumerator, ref shipGVO))
			{
				if (shipGVO.taskId == taskEntityId)
				{
					shipGVO.taskId = -1;
					shipGVO.anchored = true;
					shipGVO.taskTime = 0d;
					ApplicationFacade.sendNotification("ShipChanged", shipGVO.id, null);
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the entry from scratch on each call. Cargo and the three slot lists are cleared
		/// and refilled, and loaded and taskTime are reset to zero before they are recomputed, so
		/// repeated updates never add up.
		/// </summary>
		public virtual void updateShipGVOInternal(ShipVO ship)
		{
			int cnt = 0;
			ItemGVO gvoItem = null;
			bool newEntryFlag = false;
			ShipGVO shipGVO = null;
			ShipDefinitionVO shipDefnVO = null;
			GenericShipTaskVO taskShipVO = null;
			TaskDefinitionVO taskDefnVO = null;
			GoodVO goods = null;
			MarketHouseItemGVO marketHouseItem = null;
			flash.Vector<ComponentVO> slots = null;
			ComponentVO component = null;
			ItemVO itemVO = null;
			ShipItemType itemType = null;
			int idx = 0;
			newEntryFlag = false;
			shipGVO = findShipGVO(ship.entityNr);
			if (shipGVO == null)
			{
				shipGVO = new ShipGVO();
				ships.addItem(shipGVO);
				newEntryFlag = true;
			}
			// The definition supplies the static values: type name, upkeep, slot counts, size and
			// good category.
			shipDefnVO = GameSettingsVO.getShipDefinition(ship.visualShip.definitionId);
			taskShipVO = ShipController.getTaskForShip(ship.entityNr);
			if (taskShipVO != null)
			{
				shipGVO.taskId = taskShipVO.entityNr;
			}
			else
			{
				shipGVO.taskId = -1;
			}
			shipGVO.id = ship.entityNr;
			// A ship with no name, or an empty one, is shown as "Ship " plus its ship counter, for
			// example "Ship 3".
			if (ship.visualShip.name == null || ship.visualShip.name.Length == 0)
			{
				shipGVO.name = getFakeShipName(ship.visualShip.shipCounter);
			}
			else
			{
				shipGVO.name = ship.visualShip.name;
			}
			shipGVO.type = shipDefnVO.name;
			// A ship counts as anchored exactly when ShipController reports no task for it.
			shipGVO.anchored = taskShipVO == null;
			// Upkeep is negated, so a definition upkeep of 20 is stored as -20.
			shipGVO.upkeep = -shipDefnVO.upkeep;
			shipGVO.travelTime = ship.visualShip.speed;
			shipGVO.speed = ship.visualShip.speed;
			shipGVO.numSkillSlots = shipDefnVO.skillSlots;
			shipGVO.numGeneralSlots = shipDefnVO.generalSlots;
			shipGVO.numEpicSlots = shipDefnVO.epicSlots;
			shipGVO.capacity = ship.visualShip.capacity;
			shipGVO.loaded = 0;
			shipGVO.taskTime = 0d;
			// The same pattern repeats for each task category. A missing definition gives can-flag
			// false, costs null and task id -1. A definition without costs still enables the task
			// but leaves its costs null.
			taskDefnVO = ship.getTaskDefinition(TaskCategory.EXPLORE);
			shipGVO.canExplore = taskDefnVO != null;
			shipGVO.exploreCosts = taskDefnVO != null && taskDefnVO.costs != null ? CostUtil.toArrayCollection(taskDefnVO.costs.list) : null;
			shipGVO.exploreTaskId = taskDefnVO != null ? taskDefnVO.id : -1;
			taskDefnVO = ship.getTaskDefinition(TaskCategory.COLONIZE);
			shipGVO.canColonize = taskDefnVO != null;
			shipGVO.colonizeCosts = taskDefnVO != null && taskDefnVO.costs != null ? CostUtil.toArrayCollection(taskDefnVO.costs.list) : null;
			shipGVO.colonizeTaskId = taskDefnVO != null ? taskDefnVO.id : -1;
			taskDefnVO = ship.getTaskDefinition(TaskCategory.TRADE);
			shipGVO.canTrade = taskDefnVO != null;
			shipGVO.tradeCosts = taskDefnVO != null && taskDefnVO.costs != null ? CostUtil.toArrayCollection(taskDefnVO.costs.list) : null;
			shipGVO.tradeTaskId = taskDefnVO != null ? taskDefnVO.id : -1;
			taskDefnVO = ship.getTaskDefinition(TaskCategory.TRANSFER);
			shipGVO.canTransport = taskDefnVO != null;
			shipGVO.transportCosts = taskDefnVO != null && taskDefnVO.costs != null ? CostUtil.toArrayCollection(taskDefnVO.costs.list) : null;
			shipGVO.transportTaskId = taskDefnVO != null ? taskDefnVO.id : -1;
			taskDefnVO = ship.getTaskDefinition(TaskCategory.EXPEDITION);
			shipGVO.canTreasureHunt = taskDefnVO != null;
			shipGVO.treasureHuntCosts = taskDefnVO != null && taskDefnVO.costs != null ? CostUtil.toArrayCollection(taskDefnVO.costs.list) : null;
			shipGVO.treasureHuntTaskId = taskDefnVO != null ? taskDefnVO.id : -1;
			// Ships flagged TEMP_COPY are marked as not the player's own, and isOwnShip callers
			// such as the send methods reject them.
			shipGVO.myOwnShip = !ship.hasFlag(ShipFlags.TEMP_COPY);
			shipGVO.size = shipDefnVO.size;
			shipGVO.goodCategory = shipDefnVO.goodCategoryId;
			if (taskShipVO != null)
			{
				shipGVO.startTime = taskShipVO.totalStartTime;
				// Task duration is end minus start, for example start 1000 and end 61000 give a
				// taskTime of 60000.
				shipGVO.taskTime = taskShipVO.totalEndTime - taskShipVO.totalStartTime;
				if (shipGVO.canColonize)
				{
					// Lets the zone proxy refresh island colonizing times whenever a
					// colonizing-capable ship has a running task.
					ZoneProxy.getInstance().updateIslandColonizingTimesByShip(shipGVO);
				}
				flash.Object.trace("updating shipGVO of entity " + ship.entityNr + "(startTime:" + shipGVO.startTime + ", taskTime:" + shipGVO.taskTime + ")");
			}
			shipGVO.cargo.removeAll();
			shipGVO.skillSlots.removeAll();
			shipGVO.generalSlots.removeAll();
			shipGVO.epicSlots.removeAll();
			System.Collections.Generic.List<GoodVO>.Enumerator goodsEnumerator = flash.Object.GetForEachEnumerator<GoodVO>(ship.cargo);
			while (flash.Object.GetValueFromEnumerator(ref goodsEnumerator, ref goods))
			{
				marketHouseItem = new MarketHouseItemGVO();
				marketHouseItem.id = goods.id;
				marketHouseItem.resource = goods.name;
				marketHouseItem.amount = goods.amount;
				shipGVO.cargo.addItem(marketHouseItem);
				// Amounts are truncated to int before they are summed into loaded.
				shipGVO.loaded += flash.Object.@int(goods.amount);
			}
			// The ship's item components are sorted into skill, general or epic slots by
			// ShipController.getItemType. An item of any other type is built but never added.
			slots = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.ITEM, ship.entityNr);
			System.Collections.Generic.List<ComponentVO>.Enumerator slotEnumerator = flash.Object.GetForEachEnumerator<ComponentVO>(slots);
			while (flash.Object.GetValueFromEnumerator(ref slotEnumerator, ref component))
			{
				itemVO = component as ItemVO;
				gvoItem = new ItemGVO(false);
				gvoItem.id = itemVO.getItemDefinitionVO().id;
				gvoItem.name = itemVO.getItemDefinitionVO().name;
				gvoItem.displayName = itemVO.getDisplayName();
				gvoItem.displayIcon = itemVO.getDisplayIcon();
				gvoItem.content = ItemController.creatContentString(itemVO.data);
				itemType = ShipController.getItemType(itemVO);
				if (itemType == ShipItemType.SKILL)
				{
					shipGVO.skillSlots.addItem(gvoItem);
				}
				else if (itemType == ShipItemType.GENERAL)
				{
					shipGVO.generalSlots.addItem(gvoItem);
				}
				else if (itemType == ShipItemType.EPIC)
				{
					shipGVO.epicSlots.addItem(gvoItem);
				}
			}
			// Pads each slot list with empty placeholders up to the definition's count. For
			// example, 3 skill slots and 1 equipped skill item add 2 empty entries. If there are
			// already as many or more items than slots, nothing is added.
			for (cnt = shipGVO.skillSlots.Length; cnt < shipGVO.numSkillSlots; cnt++)
			{
				gvoItem = new ItemGVO(false);
				gvoItem.empty = true;
				shipGVO.skillSlots.addItem(gvoItem);
			}
			for (cnt = shipGVO.generalSlots.Length; cnt < shipGVO.numGeneralSlots; cnt++)
			{
				gvoItem = new ItemGVO(false);
				gvoItem.empty = true;
				shipGVO.generalSlots.addItem(gvoItem);
			}
			for (cnt = shipGVO.epicSlots.Length; cnt < shipGVO.numEpicSlots; cnt++)
			{
				gvoItem = new ItemGVO(false);
				gvoItem.empty = true;
				shipGVO.epicSlots.addItem(gvoItem);
			}
			// Quality defaults to E and only changes if the recurring item string carries a
			// parsable quality.
			shipGVO.qualityLevel = ItemQuality.E;
			if (ship.recurringItem != null && ship.recurringItem != string.Empty)
			{
				idx = flash.String.indexOf(ship.recurringItem, "itemQuality");
				if (idx != -1)
				{
					try
					{
						// Reads the single character 13 positions after the start of
						// "itemQuality", which is two characters past the end of that 11-character
						// key. If byName throws a flash.Error, quality stays at E.
						shipGVO.qualityLevel = ItemQuality.byName(flash.String.substr(ship.recurringItem, idx + 13, 1d));
					}
					catch (flash.Error)
					{
					}
				}
			}
			// A new entry was added to the sorted collection before its name was set, so refresh
			// sorts it again by its final name.
			if (newEntryFlag)
			{
				ships.refresh();
			}
			ApplicationFacade.sendNotification("ShipChanged", ship.entityNr, null);
		}
		
		/// <summary>
		/// Every ship's name is overwritten with the "Ship N" form before the update, so entries
		/// built along this path never carry a stored custom name.
		/// </summary>
		public virtual void updateShipList(flash.Vector<ComponentVO> vec)
		{
			ComponentVO component = null;
			ShipVO shipVO = null;
			System.Collections.Generic.List<ComponentVO>.Enumerator componentEnumerator = flash.Object.GetForEachEnumerator<ComponentVO>(vec);
			while (flash.Object.GetValueFromEnumerator(ref componentEnumerator, ref component))
			{
				shipVO = component as ShipVO;
				shipVO.visualShip.name = getFakeShipName(shipVO.visualShip.shipCounter);
				updateShipGVO(shipVO);
			}
		}
		
		/// <summary>
		/// Removes the entry from the source array directly, then refreshes so the collection view
		/// and its sort pick up the change. A ship with no entry is ignored.
		/// </summary>
		public virtual void deleteShipGVO(ShipVO ship)
		{
			ShipGVO shipGVO = null;
			int idx = 0;
			shipGVO = findShipGVO(ship.entityNr);
			if (shipGVO != null)
			{
				idx = ships.source.indexOf(shipGVO);
				ships.source.splice(idx, 1u, new object[0]);
				ships.refresh();
			}
		}
		
		/// <summary>
		/// Searches the live map ship objects held by the ship controller, not the ShipGVO list,
		/// and matches on mEntityNummer. Returns null if none matches.
		/// </summary>
		public virtual com.alvoria.anno.go.Ship findShip(int entityNr)
		{
			com.alvoria.anno.go.Ship ship = null;
			System.Collections.Generic.List<com.alvoria.anno.go.Ship>.Enumerator shipEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.go.Ship>(@global.ui.mShipController.mShips_vector);
			while (flash.Object.GetValueFromEnumerator(ref shipEnumerator, ref ship))
			{
				if (ship.mEntityNummer == entityNr)
				{
					return ship;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Checks run in order and the first failure is returned: a null or foreign ship and a
		/// missing map ship give TASK_INVALID_ACTOR, a missing explore task gives
		/// TASK_NOT_AVAIABLE. NO_ERROR only means the start message was sent, not that the server
		/// accepted it.
		/// </summary>
		public virtual ErrorCodes sendExpeditionButtonPressed(ShipGVO ship)
		{
			com.alvoria.anno.go.Ship mapShip = null;
			StartTaskMessage data = null;
			if (ship == null)
			{
				return ErrorCodes.TASK_INVALID_ACTOR;
			}
			if (!ship.isOwnShip())
			{
				return ErrorCodes.TASK_INVALID_ACTOR;
			}
			if (ship.exploreTaskId == -1)
			{
				return ErrorCodes.TASK_NOT_AVAIABLE;
			}
			mapShip = findShip(ship.id);
			if (mapShip == null)
			{
				return ErrorCodes.TASK_INVALID_ACTOR;
			}
			data = new StartTaskMessage();
			data.taskId = ship.exploreTaskId;
			// The actor is given island id -1 together with the map ship's own entity number.
			data.actorId = new UniqueEntityId();
			data.actorId.islandId = -1;
			data.actorId.entityNr = mapShip.mShipVO.entityNr;
			// Sets the map ship's mTaskWillBeStarted flag before the start-task message goes out.
			mapShip.mTaskWillBeStarted = true;
			@global.ui.mClientMessages.sendMessage(COMMAND.ANNO_START_TASK, data);
			return ErrorCodes.NO_ERROR;
		}
		
		public virtual ErrorCodes sendTreasureHuntButtonPressed(ShipGVO ship)
		{
			com.alvoria.anno.go.Ship mapShip = null;
			StartTaskMessage data = null;
			if (ship == null)
			{
				return ErrorCodes.TASK_INVALID_ACTOR;
			}
			if (!ship.isOwnShip())
			{
				return ErrorCodes.TASK_INVALID_ACTOR;
			}
			// Tests canTreasureHunt where the explore path tests the task id. Both are set
			// together in updateShipGVOInternal, so either means an expedition definition exists.
			if (!ship.canTreasureHunt)
			{
				return ErrorCodes.TASK_NOT_AVAIABLE;
			}
			mapShip = findShip(ship.id);
			if (mapShip == null)
			{
				return ErrorCodes.TASK_INVALID_ACTOR;
			}
			data = new StartTaskMessage();
			data.taskId = ship.treasureHuntTaskId;
			data.actorId = new UniqueEntityId();
			data.actorId.islandId = -1;
			data.actorId.entityNr = mapShip.mShipVO.entityNr;
			mapShip.mTaskWillBeStarted = true;
			@global.ui.mClientMessages.sendMessage(COMMAND.ANNO_START_TASK, data);
			return ErrorCodes.NO_ERROR;
		}
		
		/// <summary>
		/// Sends no server message. After the same ownership and colonize checks, it only sends a
		/// "ShipForClaimSelected" notification with the ship.
		/// </summary>
		public virtual ErrorCodes acceptPendingIsland(ShipGVO ship)
		{
			if (ship == null)
			{
				return ErrorCodes.TASK_INVALID_ACTOR;
			}
			if (!ship.isOwnShip())
			{
				return ErrorCodes.TASK_INVALID_ACTOR;
			}
			if (!ship.canColonize)
			{
				return ErrorCodes.TASK_NOT_AVAIABLE;
			}
			this.sendNotification("ShipForClaimSelected", ship);
			return ErrorCodes.NO_ERROR;
		}
		
		private string getFakeShipName(double id)
		{
			return "Ship " + id;
		}
		
		public virtual flash.Vector<ShipVO> getShipsForTask(TaskCategory _category)
		{
			return getShipsForTaskAndSubtask(_category);
		}
		
		/// <summary>
		/// Static, so callers can use it without a proxy instance. Keeps ship components whose
		/// canDoTask accepts the category, skips non-ship components, and returns an empty vector
		/// when none qualify.
		/// </summary>
		public static flash.Vector<ShipVO> getShipsForTaskAndSubtask(TaskCategory _category)
		{
			flash.Vector<ShipVO> retval = null;
			flash.Vector<ComponentVO> shipComponents = null;
			ComponentVO component = null;
			ShipVO ship = null;
			retval = new flash.Vector<ShipVO>();
			shipComponents = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.SHIP);
			System.Collections.Generic.List<ComponentVO>.Enumerator componentEnumerator = flash.Object.GetForEachEnumerator<ComponentVO>(shipComponents);
			while (flash.Object.GetValueFromEnumerator(ref componentEnumerator, ref component))
			{
				ship = component as ShipVO;
				if (ship == null)
				{
					continue;
				}
				if (!ship.canDoTask(_category))
				{
					continue;
				}
				retval.push(ship);
			}
			return retval;
		}
		
		/// <summary>
		/// Collects the ship of every transfer-goods task on the given trade route. Tasks of other
		/// types and tasks on other routes are skipped.
		/// </summary>
		public virtual flash.Array getShipsForTradeRoute(int _routeEntityNr)
		{
			flash.Array retval = null;
			flash.Vector<ComponentVO> taskComponents = null;
			ComponentVO component = null;
			TaskShipTransferGoodsVO task = null;
			ComponentVO actorComponent = null;
			ShipVO ship = null;
			retval = new flash.Array();
			taskComponents = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.TASK);
			System.Collections.Generic.List<ComponentVO>.Enumerator componentEnumerator = flash.Object.GetForEachEnumerator<ComponentVO>(taskComponents);
			while (flash.Object.GetValueFromEnumerator(ref componentEnumerator, ref component))
			{
				task = component as TaskShipTransferGoodsVO;
				if (task == null)
				{
					continue;
				}
				if (task.trade.entityNr != _routeEntityNr)
				{
					continue;
				}
				actorComponent = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(task.actorId.entityNr);
				ship = actorComponent as ShipVO;
				if (actorComponent != null)
				{
					retval.push(ship);
				}
			}
			return retval;
		}
		
		/// <summary>
		/// Returns false both when the id does not resolve to a trade route and when the route is
		/// not stopping.
		/// </summary>
		public virtual bool isTransferRouteStopping(int _tradeRouteId)
		{
			ComponentVO component = null;
			TradeRouteVO tradeRoute = null;
			component = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(_tradeRouteId);
			if (component == null)
			{
				return false;
			}
			tradeRoute = component as TradeRouteVO;
			if (tradeRoute == null)
			{
				return false;
			}
			return tradeRoute.stopping;
		}
		
		/// <summary>
		/// Returns true only when a stop message was actually sent. A missing route, a non-route
		/// component or a route already stopping return false, so repeated calls do not send
		/// duplicate stop messages.
		/// </summary>
		public virtual bool stopTransferRoute(int _tradeRouteId)
		{
			ComponentVO component = null;
			TradeRouteVO tradeRoute = null;
			IntegerVO integer = null;
			component = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(_tradeRouteId);
			if (component == null)
			{
				return false;
			}
			tradeRoute = component as TradeRouteVO;
			if (tradeRoute == null)
			{
				return false;
			}
			if (tradeRoute.stopping)
			{
				return false;
			}
			integer = new IntegerVO();
			integer.value = _tradeRouteId;
			@global.ui.mClientMessages.sendMessage(COMMAND.TRANSFER_ROUTE_STOP, integer);
			return true;
		}
		
		/// <summary>
		/// Adds the base loading time to a per-amount part that is truncated to int. For example,
		/// with 500 goods, 2000 per ton, a multiplier of 100 and a base of 5000:
		/// 500*2000/(1000*100) = 10, giving 5010. An amount of zero or less gives just the base.
		/// </summary>
		public virtual int getLoadingTime(double _goodAmount)
		{
			double loadingTime = 0d;
			loadingTime = 0d;
			if (_goodAmount > 0d)
			{
				loadingTime = _goodAmount * GameSettingsVO.ShipTimeLoadingPerTonInMillesecs / (1000 * GameSettingsVO.GOODS_MULTIPLIER);
			}
			return flash.Object.@int(GameSettingsVO.ShipTimeLoadingBaseTime + flash.Object.@int(loadingTime));
		}
		
		/// <summary>
		/// Holds whatever ship reference is passed in, null included.
		/// </summary>
		public virtual void setCurrentlyActiveShip(com.alvoria.anno.go.Ship ship)
		{
			currentSelectedShip = ship;
		}
		
		public virtual com.alvoria.anno.go.Ship getCurrentlyActiveShip()
		{
			return currentSelectedShip;
		}
	}
}
