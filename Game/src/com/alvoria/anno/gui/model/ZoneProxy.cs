/*
 * Serves as the PureMVC proxy through which the game's panels read and change zone, island,
 * inventory, production and item state. Most methods read component data from the zone-level
 * controller (`mComponentController_Zone`) or the visible-island controller
 * (`mComponentController`) on `@global.ui`. They either reshape that data into GVO objects for the
 * views or turn a user action into a command sent through `mClientMessages`. Island, adventure,
 * foreign, pending and route lists are cached in fields and rebuilt wholesale by the
 * `update...List` methods, which then raise a notification such as "IslandListChanged". Other
 * methods mostly find entries in these cached lists, so rebuild the lists first. A static
 * instance, the jump-to fields on `@global.ui` and the lazily built inventory collection are
 * shared across calls.
 */
namespace com.alvoria.anno.gui.model
{
    using AOT.Mediators;
    using com.alvoria.anno.achievement;
    using com.alvoria.anno.adventure;
    using com.alvoria.anno.advisor;
    using com.alvoria.anno.building;
    using com.alvoria.anno.cheat;
    using com.alvoria.anno.clientlogic;
    using com.alvoria.anno.communication;
    using com.alvoria.anno.component;
    using com.alvoria.anno.components;
    using com.alvoria.anno.cost;
    using com.alvoria.anno.enums;
    using com.alvoria.anno.entity;
    using com.alvoria.anno.friend;
    using com.alvoria.anno.genericcurrency;
    using com.alvoria.anno.gameobjects;
    using com.alvoria.anno.go;
    using com.alvoria.anno.good;
    using com.alvoria.anno.gui.model.vo;
    using com.alvoria.anno.gui.utils;
    using com.alvoria.anno.gui.view;
    using com.alvoria.anno.gui.view.game.components;
    using com.alvoria.anno.gui.view.game.flyout;
    using com.alvoria.anno.gui.view.game.vo;
    using com.alvoria.anno.influencearea;
    using com.alvoria.anno.integration;
    using com.alvoria.anno.island;
    using com.alvoria.anno.item;
    using com.alvoria.anno.loottable;
    using com.alvoria.anno.nlib;
    using com.alvoria.anno.notification;
    using com.alvoria.anno.population;
    using com.alvoria.anno.production;
    using com.alvoria.anno.player;
    using com.alvoria.anno.serverstate;
    using com.alvoria.anno.settings;
    using com.alvoria.anno.shop;
    using com.alvoria.anno.ship;
    using com.alvoria.anno.street;
    using com.alvoria.anno.task;
    using com.alvoria.anno.usernotification;
    using com.alvoria.anno.zone;
    using com.alvoria.particle.follow;
    using flash;
    using flash.utils;
    using mx.collections;
    using mx.core;
    using PureMVC.Interfaces;
    using PureMVC.Patterns;
    using System.Collections.Generic;
    using System.Linq;

    public class ZoneProxy : Proxy
    {
        /// <summary>
        /// Reset to a new empty array when the proxy is built; no method shown here reads or
        /// changes it.
        /// </summary>
        private Array mCurrentHighlightedButtons = new Array();
        public const string NAME = "ZoneProxy";
        /// <summary>
        /// An associative array created empty when the proxy is built; no method shown here reads
        /// or writes it.
        /// </summary>
        private Object mMap_influenceAreaTypeID_buildingName = new AssociativeArray();
        public int mAvailableIslands;
        /// <summary>
        /// Holds the nine sorted slot entries of the own zone, rebuilt in place by
        /// `updateIslandList`. `findIslandGVO`, `updateIsland`, `getCurrentViewedIsland` and the
        /// route code all search this list, so it must be filled before they can find anything.
        /// </summary>
        private ArrayList mIslandList = new ArrayList();
        /// <summary>
        /// Rebuilt by `updateAdventureIslandList` and searched by `isAdventureIsland`.
        /// </summary>
        private ArrayList mAdventureList = new ArrayList();
        /// <summary>
        /// Rebuilt by `updatePendingIslandList`, and grown one entry at a time by
        /// `updatePendingIsland` when an unknown pending island arrives.
        /// </summary>
        private ArrayCollection mPendingIslandList = new ArrayCollection();
        /// <summary>
        /// Holds one `RouteGVO` per trade route that is not stopping. It is rebuilt by
        /// `updateRouteList` and walked by `doLogRoutesData`.
        /// </summary>
        private ArrayCollection mRouteList = new ArrayCollection();
        /// <summary>
        /// Set by the constructor and returned by `getInstance`, so it holds whichever `ZoneProxy`
        /// was constructed most recently.
        /// </summary>
        private static ZoneProxy mInstance;
        /// <summary>
        /// Starts with id -1 and an empty name until `updateActualIslandGVO` first fills it from
        /// island data. The same object is reused and mutated on every update, so views holding it
        /// see the changes.
        /// </summary>
        private IslandGVO mActualIsland = new IslandGVO(-1, string.Empty);
        /// <summary>
        /// Filled only by `updateForeignIslandList`, and only while foreign zone info is present on
        /// the UI.
        /// </summary>
        private ArrayList mForeignIslandList = new ArrayList();
        public static UIComponent mLastActualPanelActive;

        public static bool mModalDialogActive = false;
        private static readonly LocaManager lm = LocaManager.getInstance();

        /// <summary>
        /// Registers under `NAME` through the base `Proxy` constructor, then publishes itself as
        /// the static instance.
        /// </summary>
        public ZoneProxy() : base(NAME)
        {
            mInstance = this;
        }
        /// <summary>
        /// Cached by `getMaxPopulationAmount` on first successful lookup and never cleared
        /// afterwards.
        /// </summary>
        private static AttractionInfoVO mAttractionInfo = null;
        private static int mLastRenderModeHighlightBuildingForMultiSelectGotoButton = -1;
        private static Object mLastRenderModeBuildingList = null;

        /// <summary>
        /// Resolves a friend's display name to a friend id and forwards to the numeric overload. A
        /// name that `FriendsListProxy` cannot resolve leaves the view where it is and sends
        /// nothing.
        /// </summary>
        public static void switchToNPC(string name)
        {
            FriendVO visitToNpc;

            visitToNpc = FriendsListProxy.getFriendVOByName(name);
            if (visitToNpc != null)
            {
                switchToNPC(visitToNpc.friendId);
            }
        }
        public static void showZoneCrashedPanel(double secondsToWait)
        {
        }
        public virtual void updateUnlock()
        {
            BuildingDefinitionVO buildingDefinitionVO;
            StreetDefinitionVO streetDefinitionVO;
            AchievementVO achievement;

            var values = @global.buildingsByName.Values;

            foreach (BuildingGVO building in values)
            {
                buildingDefinitionVO = GameSettingsVO.getBuildingDefinitionVO(building.name);
                if (buildingDefinitionVO == null)
                {
                    streetDefinitionVO = GameSettingsVO.getStreetDefinitionForName(building.name);

                    if (streetDefinitionVO == null)
                    {
                        continue;
                    }

                    achievement = getAchievement(streetDefinitionVO.unlockLevel);
                }
                else
                {
                    achievement = getAchievement(buildingDefinitionVO.unlockAchievement);
                }

                // Unlocked means only that an achievement component with that name is present in
                // the zone controller; its contents are not inspected.
                building.isUnlocked = !(achievement == null);
            }
        }
        /// <summary>
        /// Sums `amount * itemNumber` over every stacked inventory entry whose display name matches
        /// exactly. For example, one stack with amount 5 and itemNumber 2 plus another with amount
        /// 1 and itemNumber 3 gives 13. A name with no match returns 0.
        /// </summary>
        public int getInventoryItemCountOf(string itemDisplayName)
        {
            var itemList = this.getStackedInventory();
            var itemCount = 0;

            foreach (ItemGVO item in itemList)
            {
                if (item.displayName == itemDisplayName)
                {
                    itemCount += item.amount * item.itemNumber;
                }
            }

            return itemCount;
        }

        /// <summary>
        /// Reads the stacked view from `InventoryMediator`, not the proxy's own `inventory`
        /// collection, so the counts above can differ from what `getInventory` holds.
        /// </summary>
        private List<ItemGVO> getStackedInventory()
        {
            return InventoryMediator.getStackedInventory();
        }

        /// <summary>
        /// Collects the ids of the stacked entries with the given display name, in
        /// stacked-inventory order. It returns an empty list when nothing matches, never null.
        /// </summary>
        public List<int> getInventoryItemEntityNumbers(string itemDisplayName)
        {
            var entityIds = new List<int>();

            var items = this.getStackedInventory();

            foreach (ItemGVO item in items)
            {
                if (item.displayName == itemDisplayName)
                {
                    entityIds.Add(item.id);
                }
            }

            return entityIds;
        }

        /// <summary>
        /// Unlike the two methods above, this one walks the unstacked `getInventory` collection,
        /// building it first if needed. It returns every matching `ItemGVO` object itself, not a
        /// copy. Entries that are not `ItemGVO` are skipped by the `as` cast.
        /// </summary>
        public List<ItemGVO> getInventoryItemEntities(string itemDisplayName)
        {
            var entities = new List<ItemGVO>();
            var list = this.getInventory().getInternalList();

            foreach (var obj in list)
            {
                var item = obj as ItemGVO;

                if (item != null && item.displayName == itemDisplayName)
                {
                    entities.Add(item);
                }
            }

            return entities;
        }



        /// <summary>
        /// Stops at the first inventory entry with a matching display name. It reports only
        /// presence, not an amount.
        /// </summary>
        public bool areInventoryItemEntityAvailable(string itemDisplayName)
        {
            var list = this.getInventory().getInternalList();

            foreach(var obj in list)
            {
                var item = obj as ItemGVO;

                if (item != null && item.displayName == itemDisplayName)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Passes straight through to `acceptPendingIsland` and returns its error code unchanged.
        /// </summary>
        public ErrorCodes acceptPendingIslandWithNotificationMessage(ShipGVO ship, int islandEntityNr)
        {
            ErrorCodes error = this.acceptPendingIsland(ship, islandEntityNr);

            return error;
        }

        public void doLogRoutesData()
        {

            for (var i = 0; i < this.mRouteList.Length; i++)
            {
                var route = this.mRouteList.getItemAt(i) as RouteGVO;

                for (var j = 0; j < route.sendGoods.Length; j++)
                {
                    var transportGood = route.sendGoods.getItemAt(j) as TransportGoodEntryVO;
                }

                for (var k = 0; k < route.returnGoods.Length; k++)
                {
                    var transportGood = route.returnGoods.getItemAt(k) as TransportGoodEntryVO;
                }
            }
        }

        /// <summary>
        /// Marked with `Conditional`, so calls to it are dropped from callers unless the
        /// `LOG_ROUTE_DATA_ENABLED` symbol is defined. When present, it finds the registered proxy
        /// through the facade rather than the static instance.
        /// </summary>
        [System.Diagnostics.Conditional("LOG_ROUTE_DATA_ENABLED")]
        public static void logRoutesData()
        {
            var proxy = ApplicationFacade.getInstance().retrieveProxy(NAME) as ZoneProxy;

            if (proxy != null)
            {
                proxy.doLogRoutesData();
            }
        }
        /// <summary>
        /// Scrolls the zoom view to the pixel position `getScrollToPosition` computes for a
        /// building or ship component. Any other component yields a fresh `PosInt`.
        /// </summary>
        public static void jumpToObjectOnCurrentIsland(ComponentVO comp)
        {
            var posInt = getScrollToPosition(comp);

            @global.ui.mZoom.setScrollPos(posInt.x, posInt.y);
        }
        /// <summary>
        /// Sends a player-info request, and silently does nothing while the UI or its message
        /// channel is not yet set up. `getPlayerInfo` further down sends the same command without
        /// these checks.
        /// </summary>
        public static void requestPlayerInfo(int playerId)
        {
            var ui = @global.ui;
            
            if (ui == null) return;
            
            var messages = ui.mClientMessages;
            
            if (messages == null) return;

            messages.sendMessage(COMMAND.GET_PLAYER_INFO, new IntegerVO { value = playerId });
        }
        /// <summary>
        /// Second half of `jumpTo`. It clears `mJumpToActive` first, so a new `jumpTo` is accepted
        /// again even if this call scrolls nowhere.
        /// </summary>
        public static void continueJumpTo()
        {
            ComponentVO jumpToComponentDataVO = null;

            jumpToComponentDataVO = null;

            @global.ui.mJumpToActive = false;
            if (@global.ui.mJumpToEntityId > 0)
            {
                // An island id of -1 marks a zone-level entity such as a ship, so the entity is
                // looked up in the zone controller; otherwise it is looked up in the visible
                // island's controller.
                if (@global.ui.mJumpToIslandId == -1)
                {
                    jumpToComponentDataVO = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(@global.ui.mJumpToEntityId);
                }
                else
                {
                    jumpToComponentDataVO = @global.ui.mComponentController.getComponentDataForEntityNr(@global.ui.mJumpToEntityId);
                }

                jumpToObjectOnCurrentIsland(jumpToComponentDataVO);
            }
            else
            {
                // With no entity to jump to, the current scroll position is applied again
                // unchanged.
                @global.ui.mZoom.setScrollPos(@global.ui.mZoom.mScrollPosX, @global.ui.mZoom.mScrollPosY);
            }
        }

        public static ZoneProxy getInstance()
        {
            return mInstance;
        }
        /// <summary>
        /// Puts the cursor into building-placement mode for the building named by its meta name.
        /// Order matters: the edit mode is set before `setCursorWithName` and
        /// `postInitSetBuildingMode`. The advisor and the "PlacingBuilding" notification then read
        /// the building that the cursor has just taken. Without a UI or cursor the call is ignored.
        /// </summary>
        public virtual void placeBuilding(string name)
        {
            string variationAndDirection = null;
            
            if (ReferenceEquals(@global.ui, null) || ReferenceEquals(@global.ui.mCurrentCursor, null))
            {
                return;
            }

            @global.ui.mCurrentCursor.setCursorEditMode(EditMode.ANNO_SET_BUILDING);
            // Converts the meta name into the variation-and-direction name that the cursor and
            // advisor expect. The same string is passed to both.
            variationAndDirection = @global.buildingGroup.getVariationAndDirectionFromMetaName(name, true, false);

            @global.ui.mCurrentCursor.setCursorWithName(4, variationAndDirection);

            @global.ui.mCurrentCursor.postInitSetBuildingMode();

            AdvisorManager.startPlaceNewBuilding(variationAndDirection);

            this.sendNotification("PlacingBuilding", @global.ui.mCurrentCursor.getCurrentSetBuilding());
        }
        /// <summary>
        /// Same sequence as `placeBuilding`, but enters the production-field edit mode. Listeners
        /// still receive the "PlacingBuilding" notification.
        /// </summary>
        public virtual void placeProductionField(string name)
        {
            string variationAndDirection = null;

            if (ReferenceEquals(@global.ui, null) || ReferenceEquals(@global.ui.mCurrentCursor, null))
            {
                return;
            }

            @global.ui.mCurrentCursor.setCursorEditMode(EditMode.ANNO_SET_PRODUCTION_FIELD);
            variationAndDirection = @global.buildingGroup.getVariationAndDirectionFromMetaName(name, true, false);

            @global.ui.mCurrentCursor.setCursorWithName(4, variationAndDirection);

            @global.ui.mCurrentCursor.postInitSetBuildingMode();

            AdvisorManager.startPlaceNewBuilding(variationAndDirection);

            this.sendNotification("PlacingBuilding", @global.ui.mCurrentCursor.getCurrentSetBuilding());
        }
        /// <summary>
        /// Returns false when no building is attached to the cursor, so callers can ask before
        /// placement starts.
        /// </summary>
        public virtual bool isBuildingRotatable()
        {
            if (!ReferenceEquals(@global.ui.mCurrentCursor.getCurrentSetBuilding(), null))
            {
                return @global.ui.mCurrentCursor.isBuildingRotatable();
            }

            return false;
        }
        public virtual void turnBuildingLeft()
        {
            if (!ReferenceEquals(@global.ui.mCurrentCursor.getCurrentSetBuilding(), null))
            {
                @global.ui.mCurrentCursor.rotateBuilding();
            }
        }
        public virtual void turnBuildingRight()
        {
            if (!ReferenceEquals(@global.ui.mCurrentCursor.getCurrentSetBuilding(), null))
            {
                @global.ui.mCurrentCursor.rotateBuilding();
            }
        }
        /// <summary>
        /// Enters erase mode unconditionally. It first unselects any building so that a selection
        /// does not stay active while erasing. Without a UI or cursor it does nothing.
        /// </summary>
        public virtual void activateEraseModeAlways()
        {
            if (ReferenceEquals(@global.ui, null) || ReferenceEquals(@global.ui.mCurrentCursor, null))
            {
                return;
            }

            @global.ui.unselectBuilding();
            @global.ui.mCurrentCursor.setCursorEditMode(EditMode.ANNO_SET_ERASEMODE);

            this.sendNotification("ActivateEraseMode");
        }
        public static void cancelAction()
        {
            @global.ui.cancelAction();
        }
        public static void selectBuilding(com.alvoria.anno.go.Building _building)
        {
            @global.ui.mBuildingController.multiSelectBuilding(_building, false, false);
        }
        /// <summary>
        /// Drives a toggle button: a deselected state cancels the current cursor action, and a
        /// selected state unselects the building and enters erase mode.
        /// </summary>
        public virtual void activateEraseMode(bool _buttonSelectState)
        {
            if (!_buttonSelectState)
            {
                @global.ui.cancelAction();
                return;
            }

            @global.ui.unselectBuilding();
            @global.ui.mCurrentCursor.setCursorEditMode(EditMode.ANNO_SET_ERASEMODE);

            this.sendNotification("ActivateEraseMode");
        }
        /// <summary>
        /// Same toggle pattern as `activateEraseMode`, but the cursor enters the mode where the
        /// player first chooses the building to move.
        /// </summary>
        public virtual void activateMoveMode(bool _buttonSelectState)
        {
            if (!_buttonSelectState)
            {
                @global.ui.cancelAction();
                return;
            }

            @global.ui.unselectBuilding();
            @global.ui.mCurrentCursor.setCursorEditMode(EditMode.MOVE_BUILDING_CHOOSE);

            this.sendNotification("ActivateMoveMode");
        }
        /// <summary>
        /// Sends one of two commands for the building's entity number: the paid upgrade when
        /// `payWithRubys` is set, or the regular upgrade otherwise. The result comes back from the
        /// server.
        /// </summary>
        public virtual void upgradeBuildingByEntityId(int _entityId, bool payWithRubys = false)
        {
            var integerVo = new IntegerVO();
            integerVo.value = _entityId;

            if (payWithRubys)
            {
                // upgrade building with rubys
                @global.ui.mClientMessages.sendMessage(COMMAND.BUY_BUILDING_UPGRADE, integerVo);
            }
            else
            {
                // upgrade buildings *NORMALLY*
                @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_UPGRADE_BUILDING, integerVo);
            }

            ComponentVO buildingVO = @global.ui.mComponentController.getComponentDataForEntityNr(_entityId);
            BuildingVO building = buildingVO as BuildingVO;
        }
        /// <summary>
        /// Cycles through the buildings with this meta name on the visible island, selecting and
        /// scrolling to the next one showing a residence-upgrade info layer. `mResidenceIdx`
        /// persists between calls, so repeated clicks step round the list.
        /// </summary>
        public virtual void upgradeAllBuildings(string buildingName)
        {
            Vector<com.alvoria.anno.go.Building> residences = null;
            int number = 0;
            com.alvoria.anno.go.Building residence = null;

            residences = @global.ui.mIsoDataMap.getBuildingsForName(buildingName);
            if (ReferenceEquals(residences, null))
            {
                return;
            }

            // The vector can shrink between calls, so a stale index is reset before use.
            if (mResidenceIdx >= residences.Length)
            {
                mResidenceIdx = 0;
            }

            number = mResidenceIdx;
            residence = residences[mResidenceIdx];
            // Walks forward until a residence matches, or until the index comes back to where it
            // started. For example, with three residences, the index at 0 and only entry 2
            // upgradeable, it checks 0 and 1 and stops on 2. If none qualifies, the loop ends on
            // the starting residence, which is then selected anyway.
            while (residence.getMetaName() != buildingName || !residence.mInfoLayerGO.hasInfoLayer(InfoLayerType.ResidenceUpgrade))
            {
                incResidenceIdx(residences);
                residence = residences[mResidenceIdx];
                if (mResidenceIdx == number)
                {
                    break;
                }
            }

            // Advances once more past the chosen residence so the next call starts searching after
            // it. In the example above the index wraps to 0.
            incResidenceIdx(residences);
            @global.ui.SelectBuilding(residence);
            @global.ui.scrollToGrid(residence.getBuildingGrid());
        }
        public static void scrollToPosition(int _grid)
        {
            @global.ui.scrollToGrid(_grid);
        }

        /// <summary>
        /// Position in the residence vector where the next `upgradeAllBuildings` call starts
        /// searching.
        /// </summary>
        private int mResidenceIdx;

        /// <summary>
        /// Built lazily by `getInventory` and afterwards kept in step by `updateItem`. It stays
        /// null until one of them runs.
        /// </summary>
        private ArrayCollection inventory;

        /// <summary>
        /// Steps the index and wraps to 0 at the vector's length, so with three buildings the
        /// sequence is 0, 1, 2, 0.
        /// </summary>
        private void incResidenceIdx(Vector<com.alvoria.anno.go.Building> buildings)
        {
            this.mResidenceIdx++;
            if (this.mResidenceIdx >= buildings.Length)
            {
                this.mResidenceIdx = 0;
            }

        }
        public virtual void unselectBuilding()
        {
            @global.ui.unselectBuilding();
        }
        /// <summary>
        /// Looks up the production child component of the given entity on the visible island. It
        /// returns null both when no production exists and when the child is not a `ProductionVO`.
        /// </summary>
        public virtual ProductionVO getProduction(int _entityNr)
        {
            ComponentVO production = null;

            production = @global.ui.mComponentController.getChild(ComponentTypes.PRODUCTION, _entityNr);

            return !ReferenceEquals(production, null) ? production as ProductionVO : null;
        }
        public static EconomicStatisticsVO getEconomicStatisticsOfZone()
        {
            return @global.ui.mComponentController_Zone.getFirstComponentData(ComponentTypes.ECONOMIC_STATISTICS) as EconomicStatisticsVO;
        }
        /// <summary>
        /// The player's coin cap from `PlayerVO`, multiplied by `defines.UNIT_SCALE_FACTOR` before
        /// it is returned.
        /// </summary>
        public virtual double getCoinLimit()
        {
            return @global.ui.mPlayerVO.maxCoins * defines.UNIT_SCALE_FACTOR;
        }

        /// <summary>
        /// Builds a map keyed by civ level, with one `PopulationGVO` per population definition. The
        /// count comes from the visible island's overview, and the upgrade and building counts from
        /// that level's population component when one exists. It returns null when the visible
        /// island has no island-overview component.
        /// </summary>
        public virtual Object getPopulationByCivLevel()
        {
            IslandOverviewVO islandOverviewVO = null;
            Object populationPerCivLevel = null;
            PopulationGVO populationGVO = null;
            PopulationVO populationVO = null;

            islandOverviewVO = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ISLAND_OVERVIEW, @global.ui.mVisibleIslandId.ToString()) as IslandOverviewVO;
            if (!ReferenceEquals(islandOverviewVO, null))
            {
                populationPerCivLevel = new Object();
                foreach (PopulationDefinitionVO populationDefinitionVO in GameSettingsVO.getPopulationDefinitions().Values)
                {
                    populationGVO = new PopulationGVO();
                    // `inhabitants` is read by civ level directly, so the array must reach the
                    // highest defined level.
                    populationGVO.count = islandOverviewVO.inhabitants[populationDefinitionVO.civLevel];
                    populationPerCivLevel[populationDefinitionVO.civLevel] = populationGVO;
                    populationVO = @global.ui.mComponentController.getComponentDataForName(ComponentTypes.POPULATION, populationDefinitionVO.civLevel.ToString()) as PopulationVO;
                    if (!ReferenceEquals(populationVO, null))
                    {
                        populationGVO.readyForUpgradeAmount = populationVO.residencesByUpgradeable[Upgradeable.CAN_BE_UPGRADED.ordinal];
                        populationGVO.buildingsCount = populationVO.numberOfResidences;
                    }
                }
            }

            return populationPerCivLevel;
        }
        public virtual void blockConsumption(string _goodName, bool block)
        {
            
        }
        /// <summary>
        /// Estimates the tax a single building brings in. It takes the island's tax income for the
        /// building's civ level, divides it by the island's inhabitants at that level, and
        /// multiplies by the building's population. For example, 200 tax over 50 inhabitants gives
        /// 4 each, and a building housing 8 gives 32. A building without inhabitants returns 0
        /// before the overview is read.
        /// </summary>
        public virtual double getTaxesForEntityId(com.alvoria.anno.go.Building _building)
        {
            InhabitantVO inhabitant = null;
            IslandOverviewVO islandOverview = null;
            int totalTax = 0;
            int totalInhabitant = 0;
            double averageTaxPerInhabitant = 0;

            inhabitant = _building.getInhabitants();
            
            if (ReferenceEquals(inhabitant, null))
            {
                return 0;
            }

            islandOverview = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ISLAND_OVERVIEW, @global.ui.mVisibleIslandId.ToString()) as IslandOverviewVO;

            totalTax = (int)flash.Object.Number(islandOverview.economicStatisticsVO.civLevelTaxIncomeMapping[inhabitant.civLevel]);
            totalInhabitant = islandOverview.inhabitants[inhabitant.civLevel];
            averageTaxPerInhabitant = (double)(totalTax) / totalInhabitant;

            return averageTaxPerInhabitant * inhabitant.getPopulation();
        }
        /// <summary>
        /// Returns the island-wide tax income of the civ level housed in the building, not the
        /// building's own share. A building without inhabitants returns 0.
        /// </summary>
        public virtual double getTaxesForCivLevelForEntityId(com.alvoria.anno.go.Building _building)
        {
            InhabitantVO inhabitant = null;
            IslandOverviewVO islandOverview = null;

            inhabitant = _building.getInhabitants();

            if (ReferenceEquals(inhabitant, null))
            {
                return 0;
            }

            islandOverview = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ISLAND_OVERVIEW, @global.ui.mVisibleIslandId.ToString()) as IslandOverviewVO;

            return (double)(islandOverview.economicStatisticsVO.civLevelTaxIncomeMapping[inhabitant.civLevel]);
        }
        /// <summary>
        /// Returns a fixed-length vector with one slot per civ level, indexed by `civLevel - 1`.
        /// Each slot holds that level's count of residences in the can-be-upgraded state. Levels
        /// without a population component keep the vector's default value.
        /// </summary>
        public virtual Vector<int> getAscendableResidences()
        {
            int maxCivLevel = 0;
            Vector<int> results = null;
            Vector<ComponentVO> populationList = null;
            PopulationVO population = null;

            maxCivLevel = GameSettingsVO.getMaxCivLevel();
            results = new Vector<int>(maxCivLevel, true);
            populationList = @global.ui.mComponentController.getComponentDataList(ComponentTypes.POPULATION);

            foreach(ComponentVO component in populationList)
            {
                population = component as PopulationVO;
                results[population.civLevel - 1] = population.residencesByUpgradeable[Upgradeable.CAN_BE_UPGRADED.ordinal];
            }

            return results;
        }
        /// <summary>
        /// Returns the free ascension rights per civ level, indexed by `civLevel - 1`. The length
        /// is the highest civ level among the population components, and at least 1. Levels that
        /// are missing, or whose free rights read as false, keep the default value.
        /// </summary>
        public virtual Vector<int> getAscensionRights()
        {
            ComponentController componentController = null;
            AssociativeArray componentData = null;
            int maxCivLevel = 0;
            PopulationVO populationVO = null;
            Vector<int> result = null;
            int civLevel = 0;

            componentController = @global.ui.mComponentController;
            componentData = new AssociativeArray();
            maxCivLevel = 1;

            foreach(ComponentVO component in componentController.getComponentDataList(ComponentTypes.POPULATION))
            {
                populationVO = component as PopulationVO;
                maxCivLevel = System.Math.Max(populationVO.civLevel, maxCivLevel);
                componentData[populationVO.civLevel] = populationVO.getFreeAscensionRights();
            }

            result = new Vector<int>(maxCivLevel);

            for (civLevel = 0; civLevel < result.Length; civLevel++)
            {
                if (flash.Object.@bool(componentData[civLevel + 1]))
                {
                    result[civLevel] = flash.Object.@int(componentData[civLevel + 1]);
                }
            }

            return result;
        }
        /// <summary>
        /// Computes for each of the first four civ levels how many more inhabitants are needed for
        /// the next ascension rights, or -1 where ascension is disabled. `stacksize` holds the
        /// calculated ascension rights of each enabled level. `results` first counts inhabitant
        /// components per level.
        /// </summary>
        public virtual Vector<int> getNeededHousesForNextRights()
        {
            ComponentController componentController = null;
            int maxCivLevel = 0;
            Vector<int> results = null;
            Vector<int> availableRights = null;
            Vector<int> stacksize = null;
            int i = 0;
            PopulationVO population = null;
            Vector<ComponentVO> populationList = null;
            InhabitantVO inhabitant = null;
            PopulationDefinitionVO populationDefinition = null;
            double minTotalInhabitant = 0;
            int minTotalInhabitantFloored;

            componentController = @global.ui.mComponentController;
            maxCivLevel = GameSettingsVO.getMaxCivLevel();
            results = new Vector<int>(maxCivLevel, true);
            availableRights = new Vector<int>(maxCivLevel, true);
            stacksize = new Vector<int>(maxCivLevel, true);

            var entities = componentController.getComponentDataList(ComponentTypes.POPULATION);
            foreach(ComponentVO component in entities)
            {
                population = component as PopulationVO;
                stacksize[population.civLevel - 1] = population.ascensionEnabled ? population.calculatedAscensionRights : -1;
            }

            populationList = componentController.getComponentDataList(ComponentTypes.INHABITANT);

            foreach (var obj in populationList)
            {
                inhabitant = obj as InhabitantVO;
                results[inhabitant.getPopulationDefinitionVO().civLevel - 1]++;
            }

            // Turns the per-level counts into suffix sums for levels 1 to 3, so each entry counts
            // inhabitants at that level or above. For example, counts [5, 3, 2, 1] become [11, 6,
            // 3, 1]. This relies on the vector having at least four entries.
            for (i = 2; i >= 0; i--)
            {
                results[i] += results[i + 1];
            }

            for (i = 0; i < 4; i++)
            {
                populationDefinition = GameSettingsVO.getPopulationDefinition(i + 1);

                if (stacksize[i] > 0)
                {
                    // Needed total = ceil((ascensionStacksize + current rights) / conversion
                    // ratio), minus what is already counted, clamped at 0. For example, stacksize
                    // 10, rights 3 and ratio 5 give ceil(2.6) = 3. With 1 counted inhabitant that
                    // leaves 2.
                    minTotalInhabitant = populationDefinition.ascensionStacksize + stacksize[i];
                    minTotalInhabitant /= populationDefinition.ascensionConvertionRatio;
                    minTotalInhabitantFloored = (int)(System.Math.Ceiling(minTotalInhabitant));
                    availableRights[i] = minTotalInhabitantFloored - results[i];

                    if (availableRights[i] < 0)
                    {
                        availableRights[i] = 0;
                    }
                }
                else
                {
                    availableRights[i] = -1;
                }
            }

            return availableRights;
        }
        /// <summary>
        /// Flips a production between its running and stopped form, keeping whether it was active
        /// or waiting: ACTIVE becomes STOPPED_ACTIVE, WAITING becomes STOPPED_WAITING, and back.
        /// The state is changed locally before the server is told. Any other state is left alone,
        /// but the message is still sent.
        /// </summary>
        public static void productionToggled(ProductionVO production, bool started = false)
        {
            if (production.state == ProductionState.ACTIVE)
            {
                production.state = ProductionState.STOPPED_ACTIVE;
            }
            else if (production.state == ProductionState.WAITING)
            {
                production.state = ProductionState.STOPPED_WAITING;
            }
            else if (production.state == ProductionState.STOPPED_ACTIVE)
            {
                production.state = ProductionState.ACTIVE;
            }
            else if (production.state == ProductionState.STOPPED_WAITING)
            {
                production.state = ProductionState.WAITING;
            }

            var updateMessage = new ProductionStateUpdateMessage();

            // The update message carries only the entity number, not the new state.
            updateMessage.entityNr = production.entityNr;

            @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_SET_PRODUCTION_STATE, updateMessage);
        }
        /// <summary>
        /// Treats the selection as one switch. If any selected building's production is running
        /// (active or waiting), all of them are stopped; otherwise all are started. A list mixing
        /// running and stopped productions therefore ends up fully stopped.
        /// </summary>
        public static void productionStopAllList(ArrayCollection _list)
        {
            BuildingMultiSelectGVO gvo = null;
            bool toActive = false;

            toActive = isProductionActive(_list);

            foreach(var building in _list)
            {
                gvo = building as BuildingMultiSelectGVO;

                if (toActive)
                {
                    productionStop(gvo.mBuilding.getProductionVO());
                }
                else 
                {
                    productionStart(gvo.mBuilding.getProductionVO());
                }
            }
        }
        /// <summary>
        /// True as soon as one entry's production is ACTIVE or WAITING. It returns false for an
        /// empty list.
        /// </summary>
        public static bool isProductionActive(ArrayCollection _list)
        {

            BuildingMultiSelectGVO gvo = null;
            ProductionVO production = null;

            foreach( var building in _list)
            {
                gvo = building as BuildingMultiSelectGVO;
                production = gvo.mBuilding.getProductionVO();

                if (production.state == ProductionState.ACTIVE || production.state == ProductionState.WAITING)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Resumes only a stopped production, back to its earlier active or waiting form.
        /// Productions in any other state are left untouched and no message is sent for them.
        /// </summary>
        private static void productionStart(ProductionVO production)
        {
            if (production.state == ProductionState.STOPPED_ACTIVE)
            {
                production.state = ProductionState.ACTIVE;
            }
            else if (production.state == ProductionState.STOPPED_WAITING)
            {
                production.state = ProductionState.WAITING;
            }
            else
            {
                return;
            }

            var updateMessage = new ProductionStateUpdateMessage();

            updateMessage.entityNr = production.entityNr;

            @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_SET_PRODUCTION_STATE, updateMessage);
        }
        /// <summary>
        /// Counterpart of `productionStart`: it pauses only active or waiting productions, and any
        /// other state returns without sending a message.
        /// </summary>
        private static void productionStop(ProductionVO production)
        {
            if (production.state == ProductionState.ACTIVE)
            {
                production.state = ProductionState.STOPPED_ACTIVE;
            }
            else if (production.state == ProductionState.WAITING)
            {
                production.state = ProductionState.STOPPED_WAITING;
            }
            else
            {
                return;
            }

            var updateMessage = new ProductionStateUpdateMessage();

            updateMessage.entityNr = production.entityNr;

            @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_SET_PRODUCTION_STATE, updateMessage);
        }
        /// <summary>
        /// Recomputes `isAffordable` for every known building GVO against the given goods container
        /// and the current player data. It relies on `CostUtil.updateAffordabillity` for the actual
        /// comparison.
        /// </summary>
        public virtual void updateAffordability(GoodsContainerVO goodContainer)
        {
            foreach (BuildingGVO building in @global.buildingsByName.Values)
            {
                building.isAffordable = CostUtil.updateAffordabillity(building.buildCosts, goodContainer, @global.ui.mPlayerVO);
            }
        }
        public virtual int getCurrentViewedIslandId()
        {
            return @global.ui.mVisibleIslandId;
        }
        /// <summary>
        /// Counts slots of the given component type whose `unlocked` flag is set, whether or not an
        /// island occupies them.
        /// </summary>
        public virtual int getNumIslandSlots(ComponentTypes islandType)
        {
            int freeIslandSlots = 0;
            Vector<ComponentVO> islandSlots = null;
            IslandSlotVO islandSlot = null;

            freeIslandSlots = 0;
            islandSlots = @global.ui.mComponentController_Zone.getComponentDataList(islandType);

            foreach(ComponentVO comp in islandSlots)
            {
                islandSlot = comp as IslandSlotVO;

                if (islandSlot.unlocked)
                {
                    freeIslandSlots++;
                }
            }

            return freeIslandSlots;
        }
        /// <summary>
        /// Assumes nine island slots in all. With 6 unlocked slots it returns 3, and it never
        /// returns below 0.
        /// </summary>
        public virtual int getNumLockedSlots()
        {
            int lockedSlots = 0;

            lockedSlots = 9 - this.getNumIslandSlots(ComponentTypes.ISLAND_SLOT);
            if (lockedSlots < 0)
            {
                lockedSlots = 0;
            }

            return lockedSlots;
        }
        public virtual void sellIslandButtonPressed(int islandId)
        {
            
        }
        /// <summary>
        /// Sends the abandon command only; the local island list changes once updated island data
        /// arrives and the list is rebuilt.
        /// </summary>
        public virtual void abandonIslandButtonPressed(int islandId)
        {
            var islandIdVO = new IntegerVO() { value = islandId };
            @global.ui.mClientMessages.sendMessage(COMMAND.ABANDON_ISLAND, islandIdVO);
        }
        /// <summary>
        /// Sends the decline command for a pending island's entity number. The pending list is left
        /// as is here.
        /// </summary>
        public virtual void rejectPendingIsland(int _entityNr)
        {
            var entityIdVO = new IntegerVO() { value = _entityNr };
            @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_DECLINE_PENDING_ISLAND, entityIdVO);
        }
        /// <summary>
        /// Sends the buy command for the slot position; nothing local changes until the server
        /// replies.
        /// </summary>
        public virtual void buyIslandSlot(int position)
        {
            var positionVO = new IntegerVO() { value = position };
            @global.ui.mClientMessages.sendMessage(COMMAND.BUY_ISLAND_SLOT, positionVO);
        }
        public virtual ArrayList getIslandList()
        {
            return this.mIslandList;
        }
        public virtual ArrayList getAdventureList()
        {
            return this.mAdventureList;
        }
        public virtual ArrayList getForeignIslandList()
        {
            return this.mForeignIslandList;
        }

        /// <summary>
        /// Copies an island overview into an existing island GVO: base data, income, dock flag,
        /// monument flag, population, deposits and fertilities. All of its lists are cleared and
        /// refilled, so calling it again on the same GVO replaces the old values rather than adding
        /// to them.
        /// </summary>
        public virtual void updateIslandGVO(IslandGVO islandGVO, IslandOverviewVO islandOverviewVO)
        {
            // Basisdaten
            islandGVO.id = islandOverviewVO.islandID;
            islandGVO.name = islandOverviewVO.islandName;
            islandGVO.size = islandOverviewVO.islandSize.ordinal;
            // Net income is tax income minus building upkeep minus ship upkeep, all from the
            // island's own economic statistics.
            islandGVO.income = islandOverviewVO.economicStatisticsVO.taxIncome - islandOverviewVO.economicStatisticsVO.totalUpkeep - islandOverviewVO.economicStatisticsVO.shipUpkeep;
            islandGVO.buildings = islandOverviewVO.buildingCount;
            islandGVO.hasDock = canIslandBeADestinationOfATransferRoute(islandOverviewVO);

            PlayerVO player = @global.ui.mPlayerVO;

            islandGVO.monumentInConstructionPresence = player.monumentConstructionIslands.indexOf(islandGVO.id) >= 0;

            // correction of income if its player's home island
            // because that's the only place, where we show ship upkeep
            if (islandOverviewVO.islandID == 1)
            {
                EconomicStatisticsVO zoneEconomicStatistics = ZoneProxy.getEconomicStatisticsOfZone();
                islandGVO.income -= zoneEconomicStatistics.shipUpkeep;
                var component = @global.ui.mComponentController_Zone.getFirstComponentData(ComponentTypes.ZONE_DATA);
                ZoneDataVO zoneData = component as ZoneDataVO;
                islandGVO.income += zoneData.basicIncome * GameSettingsVO.GOODS_MULTIPLIER;
            }

            // Populationdaten
            int sum = 0;
            // The sum starts at index 1, so `inhabitants[0]` never counts towards the population
            // total.
            for (int i = 1; i < islandOverviewVO.inhabitants.Length; i++)
            {
                sum += islandOverviewVO.inhabitants[i];
            }

            islandGVO.population = sum;
            // populationList is cleared first, so it holds the four current entries after each
            // update. Levels 1–4 are assumed to exist in inhabitants.
            islandGVO.populationList.removeAll();
            islandGVO.populationList.addItem(islandOverviewVO.inhabitants[1]);
            islandGVO.populationList.addItem(islandOverviewVO.inhabitants[2]);
            islandGVO.populationList.addItem(islandOverviewVO.inhabitants[3]);
            islandGVO.populationList.addItem(islandOverviewVO.inhabitants[4]);

            // Depositdaten
            this.fillDepositOverview(islandGVO, islandOverviewVO.depositsTypes);

            // Fruchtbarkeitsdaten

            islandGVO.fertilitiesList.removeAll();
            islandGVO.fertilitiesList.removeAll();

            // Only native fertilities are listed here. The modified list below leaves out any
            // fertility already present natively, so a name never appears in both lists.
            foreach (FertilityType fertility in FertilityType.values())
            {
                if (islandOverviewVO.isFertilityAvailable(fertility))
                {
                    islandGVO.fertilitiesList.addItem(fertility.name);
                }
            }

            islandGVO.modifiedFertilitiesList.removeAll();

            foreach (FertilityType fertility in islandOverviewVO.getAvailableModifiedFertilities())
            {
                if (islandGVO.fertilitiesList.getItemIndex(fertility.name) == -1)
                {
                    islandGVO.modifiedFertilitiesList.addItem(fertility.name);
                }
            }
        }
        /// <summary>
        /// Refreshes the single shared `mActualIsland` from the visible island's data: id, name and
        /// both fertility lists. It then broadcasts "IslandDataUpdated" through the facade so
        /// panels re-read it.
        /// </summary>
        public virtual void updateActualIslandGVO(IslandDataVO islandDataVO)
        {
            mActualIsland.id = islandDataVO.islandID;
            mActualIsland.name = islandDataVO.islandName;

            mActualIsland.fertilitiesList.removeAll();

            foreach (FertilityType fertility in FertilityType.values())
            {
                if (islandDataVO.isFertilityAvailable(fertility))
                {
                    mActualIsland.fertilitiesList.addItem(fertility.name);
                }
            }

            mActualIsland.modifiedFertilitiesList.removeAll();

            foreach (FertilityType fertility in islandDataVO.getAvailableModifiedFertilities())
            {
                if (mActualIsland.fertilitiesList.getItemIndex(fertility.name) == -1)
                {
                    mActualIsland.modifiedFertilitiesList.addItem(fertility.name);
                }
            }

            ApplicationFacade.sendNotification("IslandDataUpdated", null, null);
        }
        public virtual IslandGVO getActualIslandGVO()
        {
            return this.mActualIsland;
        }
        /// <summary>
        /// Updates the matching GVO in place and announces it with "IslandChanged". If no entry has
        /// that island id, the whole list is rebuilt instead, which also raises
        /// "IslandListChanged".
        /// </summary>
        public virtual void updateIsland(IslandOverviewVO islandVO)
        {
            foreach (IslandGVO island in mIslandList.source)
            {
                if (island.id == islandVO.islandID)
                {
                    this.updateIslandGVO(island, islandVO);

                    this.sendNotification("IslandChanged", island);
                    
                    return;
                }
            }

            this.updateIslandList();
        }
        /// <summary>
        /// Rebuilds `mIslandList` from the zone's island-slot components. Each slot becomes a free,
        /// unlockable, buyable or occupied entry. Entries are sorted by slot position, and the
        /// first nine go into the list. `_occupiedIslands` is recounted from zero on every call.
        /// </summary>
        public virtual void updateIslandList()
        {
            ArrayCollection unsortedList = new ArrayCollection();
            SortField sortField = new SortField();
            Sort sort = new Sort();
            sortField.name = "position";
            sortField.numeric = true;
            sort.fields = new Array() { sortField };
            unsortedList.sort = sort;
            int maxSlots = 9;
            int i = 0;

            var firstBuyItem = false;
            var firstUnlockItem = false;
            var firstSendItem = false;

            this._occupiedIslands = 0;

            // getting the actual data
            foreach (ComponentVO comp in @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ISLAND_SLOT))
            {
                IslandSlotVO islandSlot = comp as IslandSlotVO;

                // The slot position doubles as the placeholder id until an occupying island
                // replaces it.
                IslandGVO islandGVO = new IslandGVO(islandSlot.position, string.Empty);
                islandGVO.position = islandSlot.position;

                IslandSlotDefinitionVO islandSlotDefinitionVO = GameSettingsVO.map_IslandSlotPosition_IslandSlotDefinitionVO[islandSlot.position] as IslandSlotDefinitionVO;

                islandGVO.instantBuyCost = islandSlotDefinitionVO.instantBuyCost;

                // A locked slot counts as unlockable only when its definition names an unlock
                // achievement. A slot with an empty achievement name can only be bought. That is
                // why the firstBuyItem marker further down applies to
                // TYPE_BUYABLE_SLOT.
                islandGVO.type = islandSlot.unlocked ? IslandGVO.TYPE_FREE_SLOT : (islandSlotDefinitionVO.unlockAchievement != string.Empty ? IslandGVO.TYPE_UNLOCKABLE_SLOT : IslandGVO.TYPE_BUYABLE_SLOT);

                // A slot with `islandId` -1 has no island. A slot pointing at an island without an
                // overview component also keeps its slot type.
                if (islandSlot.islandId != -1)
                {
                    IslandOverviewVO islandOverviewVO = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ISLAND_OVERVIEW, islandSlot.islandId.ToString()) as IslandOverviewVO;

                    if (ReferenceEquals(islandOverviewVO, null) != true)
                    {
                        islandGVO.id = islandOverviewVO.islandID;
                        islandGVO.name = islandOverviewVO.islandName;
                        islandGVO.type = IslandGVO.TYPE_ISLAND;

                        PlayerVO player = @global.ui.mPlayerVO;

                        islandGVO.monumentInConstructionPresence = player.monumentConstructionIslands.indexOf(islandGVO.id) >= 0;

                        updateIslandGVO(islandGVO, islandOverviewVO);

                        _occupiedIslands++;
                    }
                }

                // Each first flag marks only the first entry of its type in component order, not
                // in the sorted order set up by `refresh` later. The views can use it to decorate
                // one entry per group.
                if (islandGVO.type == IslandGVO.TYPE_BUYABLE_SLOT)
                {
                    islandGVO.firstBuyItem = !firstBuyItem;
                    firstBuyItem = true;
                }

                if (islandGVO.type == IslandGVO.TYPE_UNLOCKABLE_SLOT)
                {
                    islandGVO.unlock = GameSettingsVO.getIntermediateDefinition(islandSlotDefinitionVO.unlockAchievement);

                    islandGVO.firstUnlockItem = !firstUnlockItem;
                    firstUnlockItem = true;
                }

                if (islandGVO.type == IslandGVO.TYPE_FREE_SLOT)
                {
                    islandGVO.firstSendItem = !firstSendItem;
                    firstSendItem = true;
                }

                // This numbering follows the unsorted order and is overwritten below once the list
                // has been sorted.
                islandGVO.listNr = unsortedList.Length + 1;
                    
                unsortedList.addItem(islandGVO);
            }

            // Applies the numeric sort on `position` set up at the start, so the copy loop below
            // reads slots in position order.
            unsortedList.refresh();

            mIslandList.removeAll();

            // Copies exactly `maxSlots` entries, so the component list is expected to hold at
            // least nine island slots. The `listNr` values become 1 to 9 in sorted order.
            for (i = 0; i < maxSlots; i++)
            {
                var entry = unsortedList.getItemAt(i);
                var islandGVO = entry as IslandGVO;

                islandGVO.listNr = mIslandList.Length + 1;

                mIslandList.addItem(entry);
            }

            this.sendNotification("IslandListChanged");
        }
        /// <summary>
        /// Rebuilds `mAdventureList` as nine positions. When any adventure slot exists, nine free
        /// placeholder entries with positions 0 to 8 are created first. Each adventure is then
        /// written into position 4. When there are no adventure slots at all, the list ends up
        /// empty.
        /// </summary>
        public virtual void updateAdventureIslandList()
        {
            ArrayCollection unsortedList = new ArrayCollection();
            SortField sortField = new SortField();
            Sort sort = new Sort();
            sortField.name = "position";
            sortField.numeric = true;
            sort.fields = new Array() { sortField };
            unsortedList.sort = sort;

            int openIslandSlots = 9;
            int i = 0;

            Vector<ComponentVO> adventures = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ADVENTURE_SLOT);

            if (adventures.Length > 0)
            {
                for (i = 0; i < openIslandSlots; i++)
                {
                    AdventureGVO islandGVO = new AdventureGVO(-1, string.Empty);
                    islandGVO.position = i;
                    islandGVO.type = IslandGVO.TYPE_FREE_SLOT;

                    unsortedList.addItem(islandGVO);
                }
            }

            foreach (ComponentVO comp in adventures)
            {
                AdventureSlotVO adventureSlot = comp as AdventureSlotVO;
                AdventureGVO islandGVO = new AdventureGVO(adventureSlot.islandId, string.Empty);
                // Every adventure targets position 4. If that place already holds an adventure,
                // the earlier one is moved to position 1 first. With two adventures, the first
                // ends at position 1 and the second at position 4.
                islandGVO.position = 4;

                if (adventureSlot.islandId != -1)
                {
                    islandGVO.id = adventureSlot.islandId;
                    islandGVO.type = IslandGVO.TYPE_ISLAND;
                    islandGVO.isAdventure = true;

                    var islandOverviewVO = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ISLAND_OVERVIEW, adventureSlot.islandId.ToString()) as IslandOverviewVO;

                    if (ReferenceEquals(islandOverviewVO, null) != true)
                    {
                        islandGVO.id = islandOverviewVO.islandID;
                        islandGVO.name = islandOverviewVO.islandName;

                        islandGVO.fertilitiesList.removeAll();

                        foreach (FertilityType fertility in FertilityType.values())
                        {
                            if (islandOverviewVO.isFertilityAvailable(fertility))
                            {
                                islandGVO.fertilitiesList.addItem(fertility.name);
                            }
                        }

                        islandGVO.modifiedFertilitiesList.removeAll();

                        var modifiedFertilityTypes = islandOverviewVO.getAvailableModifiedFertilities();

                        foreach (FertilityType fertility in modifiedFertilityTypes)
                        {
                            if (islandGVO.fertilitiesList.getItemIndex(fertility.name) == -1)
                            {
                                islandGVO.modifiedFertilitiesList.addItem(fertility.name);
                            }
                        }
                    }
                }

                AdventureGVO previousEntry = unsortedList.getItemAt(islandGVO.position) as AdventureGVO;

                // The earlier entry's `position` is set to 1 before being reinserted, so the
                // position sort applied by `refresh` keeps it there.
                if (previousEntry.type != IslandGVO.TYPE_FREE_SLOT)
                {
                    previousEntry.position = 1;
                    unsortedList.removeItemAt(previousEntry.position);
                    unsortedList.addItemAt(previousEntry, previousEntry.position);
                }

                unsortedList.removeItemAt(islandGVO.position);
                unsortedList.addItemAt(islandGVO, islandGVO.position);
            }

            unsortedList.refresh();

            mAdventureList.removeAll();

            for (i = 0; i < unsortedList.Length; i++)
            {
                mAdventureList.addItem(unsortedList.getItemAt(i));
            }

            this.sendNotification("AdventureListChanged");
        }
        /// <summary>
        /// Rebuilds `mForeignIslandList` from the visited player's slot info. It does nothing when
        /// no foreign zone info is present, leaving the previous list in place. Unlike the own-zone
        /// list, a locked foreign slot is always shown as unlockable, never as buyable.
        /// </summary>
        public virtual void updateForeignIslandList()
        {
            if (ReferenceEquals(@global.ui.mForeignZoneInfo, null) != true)
            {
                var index = 0;
                int maxPosition = 9;
                ArrayCollection unsortedList = new ArrayCollection();
                SortField sortField = new SortField();
                Sort sort = new Sort();
                sortField.name = "position";
                sortField.numeric = true;
                sort.fields = new Array() { sortField };
                unsortedList.sort = sort;

                foreach (ForeignSlotInfoVO slotInfo in @global.ui.mForeignZoneInfo.slots)
                {
                    IslandGVO islandGVO = new IslandGVO(slotInfo.position, string.Empty);
                    islandGVO.position = slotInfo.position;
                    islandGVO.type = slotInfo.unlocked ? IslandGVO.TYPE_FREE_SLOT : IslandGVO.TYPE_UNLOCKABLE_SLOT;

                    if (ReferenceEquals(slotInfo.island, null) != true)
                    {
                        islandGVO.id = slotInfo.island.islandId;
                        islandGVO.name = slotInfo.island.name;
                        islandGVO.type = IslandGVO.TYPE_ISLAND;
                        islandGVO.size = slotInfo.island.size.ordinal;

                        islandGVO.fertilitiesList.removeAll();

                        islandGVO.monumentInConstructionPresence = @global.ui.mForeignZoneInfo.playerInfo.monumentConstructionIslands.indexOf(islandGVO.id) >= 0;

                        foreach (FertilityType fertility in FertilityType.values())
                        {
                            // Fertilities arrive as bitmaps with one bit per fertility ordinal.
                            // For example, ordinal 2 tests mask 4, so a bitmap of 5 contains
                            // ordinals 0 and 2.
                            if ((slotInfo.island.fertilityBitmap & 1 << fertility.ordinal) != 0)
                            {
                                islandGVO.fertilitiesList.addItem(fertility.name);
                            }
                        }

                        islandGVO.modifiedFertilitiesList.removeAll();

                        foreach (FertilityType fertility in FertilityType.values())
                        {
                            // A modified fertility is listed only when the island does not already
                            // have it natively.
                            if ((slotInfo.island.modifiedFertilityBitmap & 1 << fertility.ordinal) != 0 && islandGVO.fertilitiesList.getItemIndex(fertility.name) == -1)
                            {
                                islandGVO.modifiedFertilitiesList.addItem(fertility.name);
                            }
                        }
                    }

                    islandGVO.listNr = unsortedList.Length + 1;

                    unsortedList.addItem(islandGVO);
                }

                unsortedList.refresh();

                mForeignIslandList.removeAll();

                // Copies exactly nine entries in position order, so the slot list is expected to
                // hold at least nine.
                for (index = 0; index < maxPosition; index++)
                {
                    mForeignIslandList.addItem(unsortedList.getItemAt(index));
                }
            }
        }
        public virtual ArrayCollection getPendingIslandList()
        {
            return this.mPendingIslandList;
        }
        /// <summary>
        /// Refreshes the timers of every pending island that this exact ship object (compared by
        /// reference) is colonizing.
        /// </summary>
        public virtual void updateIslandColonizingTimesByShip(ShipGVO ship)
        {
            foreach (IslandGVO island in mPendingIslandList)
            {
                if (ReferenceEquals(island.colonizingShip, ship) != true)
                {
                    continue;
                }

                this.updateIslandColonizingTimes(island, ship);
            }
        }
        /// <summary>
        /// Both values are in the time unit of `getOwnZoneTime`, multiplied by 1000. For example,
        /// `taskTime` 60, `startTime` 1000 and zone time 1030 give `timeToAccept` 60000 and
        /// `timeRemaining` 30000.
        /// </summary>
        public virtual void updateIslandColonizingTimes(IslandGVO island, ShipGVO ship)
        {
            island.timeToAccept = (int)(ship.taskTime * 1000);
            island.timeRemaining = (int)((ship.taskTime + ship.startTime - @global.ui.getOwnZoneTime()) * 1000);
            flash.Object.trace("updateIslandColonizingTimes islandGVO " + island.name + " colonized by ship " + ship.id + " (timeRemaining:" + island.timeRemaining + ", timeToAccept:" + island.timeToAccept + ") with fertilities : " + island.fertilitiesList.source);
        }
        /// <summary>
        /// Resets the GVO's timer and colonizing fields, then fills them from one of two sources.
        /// When the colonizing ship is known, the ship's task times are used. Otherwise the
        /// island's exploration and expiration ticks are used, and both times are 0 when it has no
        /// expiration. Fertilities and deposits are refilled each time.
        /// </summary>
        public virtual void updatePendingIslandGVO(IslandGVO islandGVO, PendingIslandVO pendingIslandVO)
        {
            ShipGVO shipGVO = null;

            islandGVO.size = pendingIslandVO.islandSize.ordinal;
            islandGVO.colonizingInProgress = false;
            islandGVO.timeToAccept = 0;
            islandGVO.timeRemaining = 0;
            islandGVO.timeLastUpdated = @global.ui.getOwnZoneTime();
            islandGVO.colonizingShip = null;
            islandGVO.instantBuyCost = GameSettingsVO.mSettings.disablePendigIslandExpirationCost;
            islandGVO.explorationTick = pendingIslandVO.explorationTick;

            if (pendingIslandVO.colonizingShipEntityId != -1)
            {
                // The ship must already be known to `ShipProxy`. If it cannot be found, the island
                // is treated as not being colonized, and the expiration timer applies.
                shipGVO = ShipProxy.getInstance().findShipGVO(pendingIslandVO.colonizingShipEntityId);
                if (ReferenceEquals(shipGVO, null) != true)
                {
                    islandGVO.colonizingShip = shipGVO;
                    islandGVO.colonizingInProgress = true;
                    updateIslandColonizingTimes(islandGVO, shipGVO);
                }
            }

            if (!islandGVO.colonizingInProgress)
            {
                if (pendingIslandVO.expirationTick != -1)
                {
                    // For example, exploration tick 200, expiration tick 500 and zone time 380
                    // give `timeToAccept` 300000 and `timeRemaining` 120000.
                    islandGVO.timeToAccept = (int)((pendingIslandVO.expirationTick - pendingIslandVO.explorationTick) * 1000);
                    islandGVO.timeRemaining = (int)((pendingIslandVO.expirationTick - @global.ui.getOwnZoneTime()) * 1000);
                }
                else
                {
                    islandGVO.timeToAccept = 0;
                    islandGVO.timeRemaining = 0;
                }
            }

            islandGVO.fertilitiesList.removeAll();

            foreach (var fertilityType in pendingIslandVO.getAvailableFertilities())
            {
                islandGVO.fertilitiesList.addItem(fertilityType.name);
            }

            // Pending deposits arrive as objects, so their type names are gathered first into the
            // string vector that `fillDepositOverview` counts.
            Vector<string> deposits = new Vector<string>();

            foreach (PendingIslandDepositVO deposit in pendingIslandVO.deposits)
            {
                deposits.push(deposit.depositType);
            }

            this.fillDepositOverview(islandGVO, deposits);
        }
        /// <summary>
        /// Rebuilds the pending list in component order, numbering entries from 1. Then it notifies
        /// "PendingListChanged".
        /// </summary>
        public virtual void updatePendingIslandList()
        {
            mPendingIslandList.removeAll();

            foreach(var comp in @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.PENDING_ISLAND))
            {
                PendingIslandVO pendingIslandVO = comp as PendingIslandVO;
                IslandGVO islandGVO = new IslandGVO(pendingIslandVO.entityNr, pendingIslandVO.islandName);
                islandGVO.type = IslandGVO.TYPE_PENDING;

                updatePendingIslandGVO(islandGVO, pendingIslandVO);

                islandGVO.listNr = mPendingIslandList.Length + 1;
                    
                mPendingIslandList.addItem(islandGVO);
            }

            mPendingIslandList.refresh();

            this.sendNotification("PendingListChanged");
        }
        /// <summary>
        /// Updates one pending island in place, or appends it at the end with the next `listNr`
        /// when its entity number is not in the list yet. Either way the views get
        /// "PendingIslandChanged" carrying the GVO.
        /// </summary>
        public virtual void updatePendingIsland(PendingIslandVO pendingIslandVO)
        {
            IslandGVO islandGVO = null;

            islandGVO = null;

            // finding the gvo
            foreach (IslandGVO island in mPendingIslandList)
            {
                if (island.id == pendingIslandVO.entityNr)
                {
                    islandGVO = island;
                    break;
                }
            }

            if (ReferenceEquals(islandGVO, null) == true)
            {
                islandGVO = new IslandGVO(pendingIslandVO.entityNr, pendingIslandVO.islandName);
                islandGVO.type = IslandGVO.TYPE_PENDING;

                islandGVO.listNr = mPendingIslandList.Length + 1;

                mPendingIslandList.addItem(islandGVO);
                mPendingIslandList.refresh();
            }

            updatePendingIslandGVO(islandGVO, pendingIslandVO);

            this.sendNotification("PendingIslandChanged", islandGVO);
        }
        /// <summary>
        /// Searches only `mIslandList`, so it returns null until `updateIslandList` has run or
        /// while an island outside the own slots is being viewed.
        /// </summary>
        public virtual IslandGVO getCurrentViewedIsland()
        {
            int islandId = 0;

            islandId = this.getCurrentViewedIslandId();

            foreach (IslandGVO island in mIslandList.source)
            {
                if (!ReferenceEquals(island, null) && island.id == islandId)
                {
                    return island;
                }
            }

            return null;
        }
        public virtual ArrayCollection getRouteList()
        {
            return this.mRouteList;
        }
        /// <summary>
        /// Fills a route GVO from a trade route component. Id, name and loop flag are copied
        /// directly. The ship is the first one `ShipProxy` assigns to the route, or null. The two
        /// islands come from `tradeRouteIslandIds[0]` and `[1]`. Goods are appended, not replaced,
        /// so the GVO is expected to be fresh.
        /// </summary>
        public virtual void updateRouteGVO(RouteGVO routeGVO, TradeRouteVO routeVO)
        {
            GoodsContainerVO currentGoods = null;
            Array ships = null;
            TradeRouteIslandVO startIsland = null;
            TradeRouteIslandVO targetIsland = null;
            TradeRouteEntryVO routeEntry = null;
            MarketHouseItemGVO entry = null;
            Vector<ComponentVO> startIslandReports = null;
            Vector<ComponentVO> targetIslandReports = null;

            currentGoods = GoodsProxy.getInstance().getIslandGoodsContainer();

            routeGVO.id = routeVO.entityNr;
            routeGVO.name = routeVO.name;
            routeGVO.loop = routeVO.type == TradeRouteType.ENDLESS;
            ships = ShipProxy.getInstance().getShipsForTradeRoute(routeVO.entityNr);
            routeGVO.ship = null;
            if (ships != null && ships.Length > 0)
            {
                routeGVO.ship = ShipProxy.getInstance().findShipGVO((ships[0] as ShipVO).entityNr);
            }
            startIsland = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(routeVO.tradeRouteIslandIds[0]) as TradeRouteIslandVO;
            targetIsland = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(routeVO.tradeRouteIslandIds[1]) as TradeRouteIslandVO;
            // Looks up occupied entries in `mIslandList`, so the island list must be built before
            // the route list for these to resolve.
            routeGVO.startIsland = this.findIslandGVO(startIsland.islandId, true);
            routeGVO.targetIsland = this.findIslandGVO(targetIsland.islandId, true);

            startIslandReports = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.TRANSFER_ROUTE_ENTRY, routeVO.tradeRouteIslandIds[0]);

            foreach (var report in startIslandReports)
            {
                routeEntry = report as TradeRouteEntryVO;

                // Only entries that load goods onto the ship are listed. Goods loaded at the start
                // island become `sendGoods`, and those loaded at the target island become
                // `returnGoods`.
                if (routeEntry.tradeType == TradeRouteLoadingType.MOVE_GOODS_TO_SHIP)
                {
                    entry = new MarketHouseItemGVO();

                    entry.id = routeEntry.goodId;
                    entry.amount = routeEntry.amount;
                    entry.resource = GameSettingsVO.getGoodDefinitionUsingId(routeEntry.goodId).name;

                    routeGVO.sendGoods.addItem(entry);
                }
            }

            targetIslandReports = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.TRANSFER_ROUTE_ENTRY, routeVO.tradeRouteIslandIds[1]);

            foreach (var report in targetIslandReports)
            {
                routeEntry = report as TradeRouteEntryVO;

                if (routeEntry.tradeType == TradeRouteLoadingType.MOVE_GOODS_TO_SHIP)
                {
                    entry = new MarketHouseItemGVO();

                    entry.id = routeEntry.goodId;
                    entry.amount = routeEntry.amount;
                    entry.resource = GameSettingsVO.getGoodDefinitionUsingId(routeEntry.goodId).name;

                    routeGVO.returnGoods.addItem(entry);
                }
            }
        }
        /// <summary>
        /// Rebuilds the route list from the zone's transfer-route components, skipping routes
        /// flagged as stopping and numbering the rest from 1. Unlike the island lists, it sends no
        /// notification here.
        /// </summary>
        public virtual void updateRouteList()
        {
            TradeRouteVO tradeRouteVO = null;
            RouteGVO route = null;

            mRouteList.removeAll();

            // getting the actual data
            foreach (ComponentVO comp in @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.TRANSFER_ROUTE))
            {
                tradeRouteVO = comp as TradeRouteVO;

                if (!tradeRouteVO.stopping)
                {
                    route = new RouteGVO();
                    this.updateRouteGVO(route, tradeRouteVO);
                    route.listNr = mRouteList.Length + 1;
                    mRouteList.addItem(route);
                }
            }

            mRouteList.refresh();
            
        }
        /// <summary>
        /// Entries with an empty name never match, so free, buyable and unlockable slots, whose id
        /// is only a slot position, cannot be mistaken for islands. With `onlyColonized` set, only
        /// entries of the occupied-island type are considered at all.
        /// </summary>
        public virtual IslandGVO findIslandGVO(int id, bool onlyColonized = false)
        {
            foreach (IslandGVO island in mIslandList.source)
            {
                if (onlyColonized && island.type != IslandGVO.TYPE_ISLAND)
                {
                    continue;
                }

                if (island.id == id && island.name != string.Empty)
                {
                    return island;
                }
            }

            return null;
        }

        // Helper
        private void fillDepositOverview(IslandGVO islandGVO, Vector<string> depositsTypes)
        {
            Dictionary depositCounters = null;
            string depositType = null;
            int count = 0;
            int i = 0;
            int amount = 0;
            string type = null;
            IslandResourceGVO ress = null;

            depositCounters = new Dictionary();

            for (i = 0; i < depositsTypes.Length; i++)
            {
                depositType = depositsTypes[i];

                // A type seen for the first time has no counter yet, so it starts at 0 before the
                // increment.
                count = depositCounters[depositType] == null ? 0 : (int)depositCounters[depositType];

                count++;

                depositCounters[depositType] = count;
            }

            islandGVO.resourcesList.removeAll();

            foreach(var key in depositCounters.Keys)
            {
                depositType = key as string;

                amount = (int)depositCounters[depositType];

                type = depositType;

                ress = new IslandResourceGVO(amount, type);

                islandGVO.resourcesList.addItem(ress);
            }
        }

        /// <summary>
        /// Returns the zone's achievement component with this name, or null when none exists.
        /// Callers use null to mean the achievement has not been reached.
        /// </summary>
        public static AchievementVO getAchievement(string _achievementName)
        {
            var achievementComponent = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, _achievementName);

            if (!ReferenceEquals(achievementComponent, null)) {
                return achievementComponent as AchievementVO;
            }

            return null;
        }

        /// <summary>
        /// Runs the placement checks in a fixed order. Each failing check shows its own advisor and
        /// returns false: build right, trade-station handling, known definition, unlock
        /// achievement, home-zone restriction, single-instance limit, then fertility. Only when
        /// every check passes does it return true.
        /// </summary>
        public virtual bool checkBuildingAvailability(string _buildingName, bool _fromItem = false)
        {
            bool okStatus = false;
            ArrayList tradeStations = null;
            int i = 0;
            HarbourSlotGVO tradeSlot = null;
            Vector<ComponentVO> components = null;
            ShipVO ship = null;
            BuildingDefinitionVO buildingDefinitionVO = null;
            Vector<ComponentVO> monuments = null;
            BuildingVO monument = null;

            if (!checkIslandAccessRight(IslandAccessRights.BUILD))
            {
                GameMediator.showAdvisor("AdvisorBuildBuildingNotAvailableTitle", "AdvisorBuildBuildingNotAvailableText", 4, null, string.Empty, string.Empty);
                return false;
            }

            // is trade station
            if (_buildingName.IndexOf("Trade") != -1)
            {
                okStatus = false;
                tradeStations = TradeProxy.getInstance().tradeSlots;
                for (i = 0; i < tradeStations.Length; i++)
                {
                    tradeSlot = tradeStations.getItemAt(i) as HarbourSlotGVO;

                    // At least one trade slot must still be without a partner.
                    if (ReferenceEquals(tradeSlot.partner, null))
                    {
                        okStatus = true;
                    }
                }

                if (okStatus)
                {
                    components = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.SHIP);
                    foreach (var obj in components)
                    {
                        ship = obj as ShipVO;
                        // With a trade-capable ship idle at its home port, the first building
                        // whose definition id is 600 is selected instead of placing a new one. If
                        // none is found, the loop goes on to the next ship and finally falls
                        // through to the no-trade-ship advisor.
                        if (!ReferenceEquals(ship.getTaskDefinition(TaskCategory.TRADE), null) && ship.state == ShipState.WAITING_AT_HOME_PORT)
                        {
                            var buildingsData = @global.ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING);
                            foreach (var comp in buildingsData)
                            {
                                if ((comp as BuildingVO).buildingDefinition.id == 600)
                                {
                                    @global.ui.SelectBuilding(BuildingController.getBuildingFromComponent(comp as BuildingVO));
                                    return false;
                                }
                            }
                        }
                    }

                    GameMediator.showAdvisor("AdvisorNoTradeShipAvailableTitle", "AdvisorNoTradeShipAvailableText", 4, null, string.Empty, string.Empty);
                    return false;
                }

                GameMediator.showAdvisor("AdvisorNoTradeSlotAvailableTitle", "AdvisorNoTradeSlotAvailableText", 4, null, string.Empty, string.Empty);
                return false;
            }

            buildingDefinitionVO = GameSettingsVO.getBuildingDefinitionVO(_buildingName);

            // An unknown building name fails without any advisor.
            if (ReferenceEquals(buildingDefinitionVO, null))
            {
                return false;
            }

            // The achievement check is skipped when placing from an item, when the
            // intermediate-level cheat is active, or when the definition names no achievement.
            if (!_fromItem && !@global.ui.mPlayerVO.isCheatActive(GameCheats.DISABLE_INTERMEDIATE_LEVEL) && buildingDefinitionVO.unlockAchievement != null && buildingDefinitionVO.unlockAchievement.Length > 0 && ReferenceEquals(null, @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, buildingDefinitionVO.unlockAchievement)))
            {
                GameMediator.showAdvisor("AdvisorBuildBuildingNoAchievementTitle", "AdvisorBuildBuildingNoAchievementText", 4, null, string.Empty, string.Empty);
                return false;
            }

            // Home-zone buildings may only be placed while island 1 is the visible island.
            if ((buildingDefinitionVO.tag & TagBits.homezone.mBit) > 0 && @global.ui.mVisibleIslandId != 1)
            {
                GameMediator.showAdvisor("AdvisorBuildBuildingNotHomezoneTitle", "AdvisorBuildBuildingNotHomezoneText", 4, null, string.Empty, string.Empty);
                return false;
            }

            // For single-instance buildings, any building on the visible island with the same
            // definition id blocks placement.
            if ((buildingDefinitionVO.tag & TagBits.singleton.mBit) > 0)
            {
                monuments = @global.ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING);
                foreach (var obj in monuments)
                {
                    monument = obj as BuildingVO;

                    if (monument.buildingDefinitionID == buildingDefinitionVO.id)
                    {
                        GameMediator.showAdvisor("AdvisorBuildBuildingAlreadyPlacedTitle", "AdvisorBuildBuildingAlreadyPlacedText", 4, null, string.Empty, string.Empty);
                        return false;
                    }
                }
            }

            if (!checkFertilities(buildingDefinitionVO))
            {
                GameMediator.showAdvisor("AdvisorBuildBuildingWrongFertilityTitle", "AdvisorBuildBuildingWrongFertilityText", 4, null, string.Empty, string.Empty);

                return false;
            }

            return true;
        }
        /// <summary>
        /// Collects buildings on the map whose fertility modifier bitmap includes the bit for this
        /// fertility (1 shifted left by its ordinal). Buildings without a `BuildingVO` are skipped.
        /// </summary>
        public virtual Vector<com.alvoria.anno.go.Building> getFertilityProviders(FertilityType _fertilityType)
        {
            Vector<com.alvoria.anno.go.Building> buildings = null;
            int test = 0;
            Vector<com.alvoria.anno.go.Building> providerList = null;

            buildings = @global.ui.mIsoDataMap.getBuildings_vector();
            test = 1 << _fertilityType.ordinal;
            providerList = new Vector<com.alvoria.anno.go.Building>();

            foreach(com.alvoria.anno.go.Building building in buildings)
            {
                if (building.mBuildingVO == null)
                {
                    continue;
                }

                if (building.mBuildingVO.fertilityBitmapModifier != 0 && (building.mBuildingVO.fertilityBitmapModifier & test) != 0)
                {
                    providerList.push(building);
                }
            }


            return providerList;
        }
        /// <summary>
        /// Passes when the island has the fertility natively. Otherwise a monument whose modifier
        /// bitmap includes the fertility must cover the mouse grid within its area radius, as
        /// judged by `checkBuildingDistanceDirect` with the building's blocking definition. Unlike
        /// `checkFertilities`, island-wide modified fertilities are not consulted here.
        /// </summary>
        public virtual bool checkFertilitiesAtPosition(com.alvoria.anno.go.Building _building, int _mouseGrid)
        {
            Vector<com.alvoria.anno.go.Building> monuments = null;
            bool result = false;
            int test = 0;
            int areaRadius = 0;

            if (this.checkIslandFertilities(_building.mBuildingDefinition.fertilityType))
            {
                return true;
            }

            monuments = @global.ui.mIsoDataMap.getBuildingsForTyp(BuildingType.Monument.ordinal);
            result = false;
            test = 1 << _building.mBuildingDefinition.fertilityType.ordinal;

            foreach(com.alvoria.anno.go.Building monument in monuments)
            {
                if (monument.mBuildingVO == null)
                {
                    continue;
                }

                if (monument.mBuildingVO.fertilityBitmapModifier != 0 && (monument.mBuildingVO.fertilityBitmapModifier & test) != 0)
                {
                    areaRadius = monument.getAreaRadius();
                    if (BuildingController.checkBuildingDistanceDirect(monument.getBuildingGrid(), _mouseGrid, _building.mBlockingDefinition, areaRadius, true))
                    {
                        return true;
                    }
                }
            }


            return result;
        }

        /// <summary>
        /// Passes when the fertility cheat is active or no fertility is required. Otherwise the
        /// required fertility must be among the visible island's native fertilities, compared by
        /// reference.
        /// </summary>
        public virtual bool checkIslandFertilities(FertilityType _fertilityType)
        {
            IslandDataVO islandDataVO = null;

            if (@global.ui.mPlayerVO.isCheatActive(GameCheats.DISABLE_FERTILITIES))
            {
                return true;
            }

            if (ReferenceEquals(_fertilityType, null))
            {
                return true;
            }

            islandDataVO = @global.ui.mComponentController.getFirstComponentData(ComponentTypes.ISLAND_DATA) as IslandDataVO;

            foreach (var fertilityType in islandDataVO.getAvailableFertilities())
            {
                if (ReferenceEquals(_fertilityType, fertilityType))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same checks as `checkIslandFertilities`, but against the island's modified fertilities.
        /// </summary>
        public virtual bool checkIslandModifiedFertilities(FertilityType _fertilityType)
        {
            IslandDataVO islandDataVO = null;

            if (@global.ui.mPlayerVO.isCheatActive(GameCheats.DISABLE_FERTILITIES))
            {
                return true;
            }

            if (ReferenceEquals(_fertilityType, null))
            {
                return true;
            }

            islandDataVO = @global.ui.mComponentController.getFirstComponentData(ComponentTypes.ISLAND_DATA) as IslandDataVO;

            foreach (var fertilityType in islandDataVO.getAvailableModifiedFertilities())
            {
                if (ReferenceEquals(_fertilityType, fertilityType))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Passes in this order: fertility cheat, no fertility required, native island fertility,
        /// modified island fertility, and finally any building on the visible island whose modifier
        /// bitmap has the fertility's bit. Unlike `checkFertilitiesAtPosition`, this last test
        /// ignores distance.
        /// </summary>
        public virtual bool checkFertilities(BuildingDefinitionVO _buildingDefinitionVO)
        {
            Vector<ComponentVO> buildings = null;
            int test = 0;
            BuildingVO building = null;

            if (@global.ui.mPlayerVO.isCheatActive(GameCheats.DISABLE_FERTILITIES))
            {
                return true;
            }

            if (ReferenceEquals(_buildingDefinitionVO.fertilityType, null))
            {
                return true;
            }

            if (this.checkIslandFertilities(_buildingDefinitionVO.fertilityType))
            {
                return true;
            }

            if (this.checkIslandModifiedFertilities(_buildingDefinitionVO.fertilityType))
            {
                return true;
            }

            buildings = @global.ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING);
            test = 1 << _buildingDefinitionVO.fertilityType.ordinal;

            foreach (var comp in buildings)
            {
                building = comp as BuildingVO;

                if (building.fertilityBitmapModifier != 0 && (building.fertilityBitmapModifier & test) != 0)
                {
                    return true;
                }
            }

            return false;
        }
        public virtual bool isBuildingAffordable(string _buildingName)
        {
            BuildingDefinitionVO buildingDefinitionVO = null;

            // These two names are always affordable and never looked up as building definitions.
            if (_buildingName == "dirt" || _buildingName == "stone") return true;

            buildingDefinitionVO = GameSettingsVO.getBuildingDefinitionVO(_buildingName);

            if (ReferenceEquals(buildingDefinitionVO, null))
            {
                return false;
            }

            return this.areCostsAffordable(buildingDefinitionVO.buildCosts.list);
        }
        /// <summary>
        /// Checks every cost entry against the island goods container and stops at the first one
        /// that cannot be paid. An empty cost list is affordable.
        /// </summary>
        public virtual bool areCostsAffordable(Vector<CostEntryVO> costEntries)
        {
            GoodsContainerVO goodsContainerVO = null;

            goodsContainerVO = GoodsProxy.getInstance().getIslandGoodsContainer();

            foreach (var item in costEntries)
            {
                if (!this.isCostAffordable(item, goodsContainerVO))
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Compares one cost entry with what the player owns, after scaling by `multiplier` and
        /// rounding up. For example, 2.5 × 1 needs 3. Coins come from the zone's player component,
        /// goods from the container, rights from that civ level's population, and generic currency
        /// from its proxy. Cost types not handled here count as affordable.
        /// </summary>
        public virtual bool isCostAffordable(CostEntryVO costEntryVO, GoodsContainerVO goodsContainerVO = null, double multiplier = 1)
        {
            double amount = 0;
            PlayerVO playerVO = null;
            double amountGoods = 0;
            PopulationVO populationVO = null;
            GenericCurrencyDefinitionVO genericCurrencyDefinitionVO = null;
            double genericCurrencyAmount = 0;
            Vector<ComponentVO> itemList = null;
            int count = 0;
            ItemVO item = null;

            if (ReferenceEquals(goodsContainerVO, null))
            {
                goodsContainerVO = GoodsProxy.getInstance().getIslandGoodsContainer();
            }

            amount = System.Math.Ceiling(costEntryVO.amount * multiplier);

            if (costEntryVO.type == CostType.COINS)
            {
                playerVO = @global.ui.mComponentController_Zone.getFirstComponentData(ComponentTypes.PLAYER) as PlayerVO;
                if (playerVO.coins < amount)
                {
                    return false;
                }
            }
            else if (costEntryVO.type == CostType.GOODS)
            {
                amountGoods = goodsContainerVO.getAmount(costEntryVO.id);
                if (amountGoods < amount)
                {
                    return false;
                }
            }
            else if (costEntryVO.type == CostType.RIGHTS)
            {
                populationVO = @global.ui.mComponentController.getComponentDataForName(ComponentTypes.POPULATION, "" + costEntryVO.id) as PopulationVO;
                if (populationVO.getFreeAscensionRights() < amount)
                {
                    return false;
                }
            }
            else if (costEntryVO.type == CostType.GENERICCURRENCY)
            {
                genericCurrencyDefinitionVO = GameSettingsVO.getGenericCurrencyDefinitionUsingId(costEntryVO.id);
                genericCurrencyAmount = GenericCurrencyProxy.getInstance().getGenericCurrencyAmount(genericCurrencyDefinitionVO.name);
                if (genericCurrencyAmount < amount)
                {
                    return false;
                }
            }
            else if (costEntryVO.type == CostType.ITEM_BY_NAME || costEntryVO.type == CostType.ITEM_DEFINITION)
            {
                // Only top-level items count, meaning those with `parentEntityNr` -1; items
                // attached to a building or ship are ignored. Stacks are summed until the needed
                // amount is reached.
                itemList = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ITEM);
                count = 0;

                foreach(var obj in itemList)
                {
                    item = obj as ItemVO;

                    if (ReferenceEquals(item, null) || item.parentEntityNr != -1)
                    {
                        continue;
                    }

                    if (costEntryVO.type == CostType.ITEM_BY_NAME)
                    {
                        if (costEntryVO.displayName != item.getDisplayName())
                        {
                            continue;
                        }
                    }
                    else if (costEntryVO.id != item.data.itemDefinitionId)
                    {
                        continue;
                    }

                    count += (int)item.data.amount;

                    if (count >= amount)
                    {
                        return true;
                    }
                }

                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns how much the player owns of the resource a cost entry names, looked up the same
        /// way as `isCostAffordable` but without comparing or rounding. Unhandled cost types give
        /// 0.
        /// </summary>
        public virtual double getOwnedForCost(CostEntryVO costEntryVO, GoodsContainerVO goodsContainerVO = null)
        {
            PlayerVO playerVO = null;
            double amountGoods = 0;
            PopulationVO populationVO = null;
            GenericCurrencyDefinitionVO genericCurrencyDefinitionVO = null;
            double genericCurrencyAmount = 0;
            Vector<ComponentVO> itemList = null;
            int count = 0;
            ItemVO item = null;

            if (ReferenceEquals(goodsContainerVO, null))
            {
                goodsContainerVO = GoodsProxy.getInstance().getIslandGoodsContainer();
            }

            if (costEntryVO.type == CostType.COINS)
            {
                playerVO = @global.ui.mComponentController_Zone.getFirstComponentData(ComponentTypes.PLAYER) as PlayerVO;
                return playerVO.coins;
            }

            if (costEntryVO.type == CostType.GOODS)
            {
                amountGoods = goodsContainerVO.getAmount(costEntryVO.id);
                return amountGoods;
            }

            if (costEntryVO.type == CostType.RIGHTS)
            {
                populationVO = @global.ui.mComponentController.getComponentDataForName(ComponentTypes.POPULATION, "" + costEntryVO.id) as PopulationVO;
                return populationVO.getFreeAscensionRights();
            }

            if (costEntryVO.type == CostType.GENERICCURRENCY)
            {
                genericCurrencyDefinitionVO = GameSettingsVO.getGenericCurrencyDefinitionUsingId(costEntryVO.id);
                genericCurrencyAmount = GenericCurrencyProxy.getInstance().getGenericCurrencyAmount(genericCurrencyDefinitionVO.name);
                return genericCurrencyAmount;
            }

            if (costEntryVO.type == CostType.ITEM_BY_NAME || costEntryVO.type == CostType.ITEM_DEFINITION)
            {
                itemList = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ITEM);
                count = 0;

                foreach (var obj in itemList)
                {
                    item = obj as ItemVO;

                    if (ReferenceEquals(item, null) || item.parentEntityNr != -1)
                    {
                        continue;
                    }

                    if (costEntryVO.type == CostType.ITEM_BY_NAME)
                    {
                        if (costEntryVO.displayName != item.getDisplayName())
                        {
                            continue;
                        }
                    }
                    else if (costEntryVO.id != item.data.itemDefinitionId)
                    {
                        continue;
                    }

                    count += (int)item.data.amount;
                }

                return count;
            }

            return 0;
        }

        /// <summary>
        /// A production counts as running only when all of these hold: it exists, its output
        /// storage is below capacity, and its state is ACTIVE. It must also meet the input
        /// condition for its input type.
        /// </summary>
        public virtual bool isProductionRunning(ProductionVO production)
        {
            if (ReferenceEquals(production, null) || production.outputStorage >= production.productionDefinitionVO.outputStorageCapacity)
            {
                return false;
            }

            if (production.state == ProductionState.STOPPED_ACTIVE || production.state == ProductionState.STOPPED_WAITING || production.state == ProductionState.WAITING)
            {
                return false;
            }

            // Input type 3 needs at least one field, type 4 needs a positive external-resource
            // efficiency, and type 1 needs a non-empty input storage list. Types 0 and 2, and any
            // other value, add no condition.
            switch (production.productionDefinitionVO.inputType)
            {
                case 0:
                    break;

                case 3:
                    if (production.fieldCount == 0)
                    {
                        return false;
                    }

                    break;

                case 4:

                    if (production.externalResourceEfficiency <= 0)
                    {
                        return false;
                    }

                    break;

                case 2:
                    break;

                case 1:
                    if (ReferenceEquals(production.inputStorageList, null) || production.inputStorageList.Length == 0)
                    {
                        return false;
                    }
                    break;
            }

            return true;
        }
        /// <summary>
        /// Notifies "SwitchIsland" before sending the request, so views can react to the switch
        /// before new island data arrives. The requested zone is always the player's own.
        /// </summary>
        public static void returnHome()
        {
            GetIslandMessageVO getIslandMessageVO = null;

            getIslandMessageVO = new GetIslandMessageVO();
            getIslandMessageVO.requestedZoneId = @global.ui.mPlayerVO.playerID;
            ApplicationFacade.getInstance().sendNotification("SwitchIsland");
            @global.ui.mClientMessages.sendMessage(COMMAND.RETURN_HOME, getIslandMessageVO);
        }
        /// <summary>
        /// Requests an island of the player's own zone, raising "SwitchIsland" first like
        /// `returnHome`.
        /// </summary>
        public static void switchToIsland(int _islandId)
        {
            GetIslandMessageVO getIslandMessageVO = null;
            
            getIslandMessageVO = new GetIslandMessageVO();
            getIslandMessageVO.requestedZoneId = @global.ui.mPlayerVO.playerID;
            getIslandMessageVO.islandId = _islandId;
            ApplicationFacade.getInstance().sendNotification("SwitchIsland");
            @global.ui.mClientMessages.sendMessage(COMMAND.GET_ISLAND_DATA, getIslandMessageVO);
        }

        /// <summary>
        /// Builds a display-only `ItemGVO` from an item description. Name and tags come from the
        /// item definition, the amount is truncated to an int, and type and content string are
        /// derived by `ItemController`.
        /// </summary>
        public static ItemGVO createItemGVOFromItemDescription(ItemDescriptionVO itemDescriptionVO)
        {
            ItemGVO item = null;
            ItemDefinitionVO itemDefinitionVO = null;

            item = new ItemGVO(false);

            itemDefinitionVO = itemDescriptionVO.data.getItemDefinition();
            item.displayName = itemDescriptionVO.getDisplayName();
            item.displayIcon = itemDescriptionVO.getDisplayIcon();
            item.quality = itemDescriptionVO.data.itemQuality.ordinal;
            item.instant = itemDescriptionVO.execute;
            item.name = itemDefinitionVO.name;
            item.itemTags = itemDefinitionVO.tags;
            item.amount = (int)itemDescriptionVO.getAmount();
            item.itemDefinitionId = itemDescriptionVO.data.itemDefinitionId;
            item.content = ItemController.creatContentString(itemDescriptionVO.data);
            item.itemType = ItemController.evaluateItemType(item);

            return item;
        }

        /// <summary>
        /// Visits an NPC zone, always asking for island 1 of that zone.
        /// </summary>
        public static void switchToNPC(double _npcId)
        {
            GetIslandMessageVO getIslandMessageVO = null;

            getIslandMessageVO = new GetIslandMessageVO();
            getIslandMessageVO.islandId = 1;
            getIslandMessageVO.requestedZoneId = (int)_npcId;
            ApplicationFacade.getInstance().sendNotification("SwitchIsland");
            @global.ui.mClientMessages.sendMessage(COMMAND.VISIT_NPC, getIslandMessageVO);
        }

        /// <summary>
        /// Clears the cached island access rights before the visit and pushes the updated player
        /// data. Panels therefore deny access until the visited island's rights arrive.
        /// </summary>
        public static void visitPlayer(double _playerId, double _islandId)
        {
            GetIslandMessageVO getIslandMessageVO = null;

            getIslandMessageVO = new GetIslandMessageVO();
            
            getIslandMessageVO.requestedZoneId = (int)_playerId;
            getIslandMessageVO.islandId = (int)_islandId;
            
            ApplicationFacade.getInstance().sendNotification("SwitchIsland");

            if (@global.ui.mPlayerVO.visibleIslandAccessRightsBitmask != 0)
            {
                @global.ui.mPlayerVO.visibleIslandAccessRightsBitmask = 0;
                @global.ui.updatePlayerVO(@global.ui.mPlayerVO);
            }

            @global.ui.mClientMessages.sendMessage(COMMAND.VISIT_PLAYER, getIslandMessageVO);
        }

        /// <summary>
        /// Keeps the cached inventory in step with one changed item. A child item (`parentEntityNr`
        /// above 0) or a removal deletes the matching entry. Any other item updates its entry, or
        /// is appended when new. The collection is then refreshed and "RefreshInventory" is sent
        /// with the item.
        /// </summary>
        public virtual void updateItem(ItemVO item, bool remove = false)
        {
            bool isChild = false;
            int inventoryLength = 0;
            bool exists = false;
            int i = 0;
            ItemGVO itemGVO = null;
            
            isChild = item.parentEntityNr > 0;

            // When the cache does not exist yet, it is built from the current components, which
            // already include this item. Marking it as existing prevents a second copy from being
            // appended below.
            if (ReferenceEquals(inventory, null))
            {
                this.getInventory();
                exists = true;
            }
            else
            {
                inventoryLength = getInventory().source.Length;
                exists = false;

                for (i = 0; i < inventoryLength; i++)
                {
                    itemGVO = inventory.source[i] as ItemGVO;
                    
                    if (itemGVO.id == item.entityNr)
                    {
                        if (isChild || remove)
                        {
                            // how is kinda wrong but does the trick as long as we don't have multiple items loaded at once
                            inventory.source.splice(i, 1);
                        }
                        else
                        {
                            (inventory.source[i] as ItemGVO).updateFromItemVO(item);
                        }

                        exists = true;
                        break;
                    }
                }
            }

            // A new child item is not added, because attached items do not appear in the top-level
            // inventory.
            if (!exists && !isChild && !remove)
            {
                inventory.addItem(ItemGVO.createFromItemVO(item));
            }

            inventory.refresh();

            this.sendNotification("RefreshInventory", item);
        }

        /// <summary>
        /// Builds the inventory once from the zone's item components, keeping only items visible in
        /// the inventory. Later calls return the same collection, which only `updateItem` changes.
        /// </summary>
        public virtual ArrayCollection getInventory()
        {
            Vector<ComponentVO> allItems = null;
            ItemVO itemVO = null;
            
            if (ReferenceEquals(inventory, null))
            {
                allItems = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ITEM);
                inventory = new ArrayCollection();

                foreach(ComponentVO comp in allItems)
                {
                    itemVO = comp as ItemVO;

                    if (itemVO.isVisibleInInventory() != true)
                    {
                        continue;
                    }

                    inventory.addItem(ItemGVO.createFromItemVO(itemVO));
                }
            }

            return inventory;
        }

        /// <summary>
        /// Validates the ship before starting its colonize task on the pending island. A null ship,
        /// a foreign ship, or one without its ship object in `mShipController` gives an
        /// invalid-actor error. A ship without a colonize task gives not-available. On success it
        /// returns `NO_ERROR` once the message is sent, without waiting for the server.
        /// </summary>
        public virtual ErrorCodes acceptPendingIsland(ShipGVO ship, int islandEntityNr)
        {
            Ship shipGO = null;
            StartTaskMessage message = null;
            IntegerVO props = null;

            if (ReferenceEquals(ship, null))
            {
                return ErrorCodes.TASK_INVALID_ACTOR;
            }

            if (!ship.isOwnShip())
            {
                return ErrorCodes.TASK_INVALID_ACTOR;
            }

            if (ship.colonizeTaskId == -1)
            {
                return ErrorCodes.TASK_NOT_AVAIABLE;
            }

            shipGO = this.getShip(ship.id);

            if (ReferenceEquals(shipGO, null))
            {
                return ErrorCodes.TASK_INVALID_ACTOR;
            }

            message = new StartTaskMessage();
            message.taskId = ship.colonizeTaskId;
            message.actorId = new UniqueEntityId();
            // Ships belong to no single island, so the actor id uses island -1, as `renameObject`
            // does.
            message.actorId.islandId = -1;
            message.actorId.entityNr = ship.id;

            props = new IntegerVO();
            props.value = islandEntityNr;

            message.props = props;

            // Flagged on the ship object before the message is sent, so the client knows a task is
            // on its way.
            shipGO.mTaskWillBeStarted = true;

            @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_START_TASK, message);

            return ErrorCodes.NO_ERROR;
        }

        /// <summary>
        /// Linear search of the ship controller's ships by entity number; it returns null when the
        /// ship is not loaded.
        /// </summary>
        public virtual Ship getShip(int id)
        {
            foreach (Ship data in @global.ui.mShipController.mShips_vector)
            {
                if (data.mEntityNummer == id)
                {
                    return data;
                }
            }

            return null;
        }

        public virtual void renameObject(int _shipId, string _name)
        {
            RenameObjectVO renameObjectVO = null;
            
            renameObjectVO = new RenameObjectVO();
            renameObjectVO.uniqueId.zoneId = @global.ui.mPlayerVO.playerID;
            renameObjectVO.uniqueId.islandId = -1;  // ships do not have a single island
            renameObjectVO.uniqueId.entityNr = _shipId;
            renameObjectVO.name = _name;
            @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_RENAME_OBJECT, renameObjectVO);
        }

        /// <summary>
        /// Sends a new transfer route for the GVO's ship, islands and goods. It refuses with an
        /// invalid-actor error when the ship object is not loaded or the ship is not the player's
        /// own. Send goods go to the first island's list and return goods to the second.
        /// </summary>
        public virtual ErrorCodes createTransportRoute(RouteGVO routeGVO)
        {
            TransportGoodEntryVO entry = null;
            MarketHouseItemGVO item = null;
            Ship ship = null;
            CreateTransferRouteMessageVO message = null;

            ship = this.getShip(routeGVO.ship.id);
            
            if (ReferenceEquals(ship, null))
            {
                return ErrorCodes.TASK_INVALID_ACTOR;
            }
            
            if (!routeGVO.ship.isOwnShip())
            {
                return ErrorCodes.TASK_INVALID_ACTOR;
            }

            ship.mTaskWillBeStarted = true;
            message = new CreateTransferRouteMessageVO();
            message.name = routeGVO.name;
            // The loop flag maps to an endless route, and everything else becomes a one-time
            // route.
            message.type = routeGVO.loop ? TradeRouteType.ENDLESS : TradeRouteType.ONCE;
            message.shipEntityId = routeGVO.ship.id;
            message.firstIslandId = routeGVO.startIsland.id;
            message.secondIslandId = routeGVO.targetIsland.id;

            foreach(var obj in routeGVO.sendGoods.source)
            {
                item = obj as MarketHouseItemGVO;

                entry = new TransportGoodEntryVO();
                entry.goodId = item.id;
                entry.amount = item.amount;
                message.firstIslandGoods.push(entry);
            }

            foreach (var obj in routeGVO.returnGoods.source)
            {
                item = obj as MarketHouseItemGVO;

                entry = new TransportGoodEntryVO();
                entry.goodId = item.id;
                entry.amount = item.amount;
                message.secondIslandGoods.push(entry);
            }

            @global.ui.mClientMessages.sendMessage(COMMAND.START_TRANSFER_ROUTE, message);
            return ErrorCodes.NO_ERROR;
        }

        /// <summary>
        /// Asks the server to stop the ship's current task, with the island id -1 used for ships
        /// throughout.
        /// </summary>
        public virtual void onStopTask(int shipId)
        {
            var message = new StopTaskMessage();
            message.actorId = new UniqueEntityId();
            message.actorId.islandId = -1;
            message.actorId.entityNr = shipId;
            @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_STOP_TASK, message);
        }

        /// <summary>
        /// Starts using an inventory item, depending on its target type. Unusable targets and
        /// monument slots are ignored. Zone, player and special items are applied at once, and
        /// island-data items are applied to the visible island. Building items enter placement
        /// mode, and all other types highlight valid targets for the cursor.
        /// </summary>
        public virtual void applyItem(int entityNr, ItemGVO item = null, NewInventoryItemRenderer renderer = null)
        {
            ComponentVO cvo = null;
            ItemVO itemVO = null;
            TargetType targetType = null;
            string buildingName = null;
            string variationAndDirection = null;

            cvo = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(entityNr);
            itemVO = cvo as ItemVO;

            if (ReferenceEquals(itemVO, null))
            {
                return;
            }

            targetType = itemVO.data.getItemDefinition().targetType;

            if (ReferenceEquals(targetType, TargetType.NotUsable) || ReferenceEquals(targetType, TargetType.MonumentConstructorSlot) || ReferenceEquals(targetType, TargetType.MonumentModifierSlot))
            {
                return;
            }

            if (ReferenceEquals(targetType, TargetType.Special) || ReferenceEquals(targetType, TargetType.Zone) || ReferenceEquals(targetType, TargetType.Player))
            {
                ZoneProxy.applyItemOnEntity(itemVO, @global.ui.mVisibleZoneId, -1, -1, item, renderer);
            }
            else if (ReferenceEquals(targetType, TargetType.IslandData))
            {
                ZoneProxy.applyItemOnEntity(itemVO, @global.ui.mVisibleZoneId, @global.ui.mVisibleIslandId, -1);
            }
            else if (ReferenceEquals(targetType, TargetType.PlaceBuilding))
            {
                // Building items name the building in their "building" parameter. `_fromItem` is
                // true so the unlock-achievement check is skipped; every other placement check
                // still applies.
                buildingName = itemVO.getParameter("building");

                if (!this.checkBuildingAvailability(buildingName, true))
                {
                    return;
                }

                @global.ui.mCurrentCursor.setCursorEditMode(EditMode.ANNO_SET_BUILDING_FROM_ITEM);
                @global.ui.mCurrentCursor.mCursorEntityNr = itemVO.entityNr;
                
                variationAndDirection = @global.buildingGroup.getVariationAndDirectionFromMetaName(buildingName, true, false);

                @global.ui.mCurrentCursor.setCursorWithName(4, variationAndDirection);

                this.sendNotification("PlacingBuilding", @global.ui.mCurrentCursor.getCurrentSetBuilding());
                // The cursor keeps the item and the number of buildings it may place, taken from
                // the item amount.
                @global.ui.mCurrentCursor.mData = itemVO;
                @global.ui.mCurrentCursor.mCounter = (int)itemVO.data.amount;

                @global.ui.mCurrentCursor.postInitSetBuildingMode();
            }
            else
            {
                @global.ui.mCurrentCursor.mData = itemVO;
                // Buff items may be applied as often as their amount allows, and every other item
                // only once.
                @global.ui.mCurrentCursor.mCounter = itemVO.getItemDefinitionVO().tab == ItemTab.BUFF ? (int)itemVO.data.amount : 1;

                ZoneProxy.startApplyItemOnIngameObject(itemVO);
            }
        }
        /// <summary>
        /// Puts the cursor into apply-item mode and marks valid targets by setting `mRenderMode` to
        /// 1. A target is marked only where `ItemController.isAppliable` returns the same target
        /// type as the branch. Ships are limited to those on the visible island of the player's own
        /// zone.
        /// </summary>
        public static void startApplyItemOnIngameObject(ItemVO itemVO)
        {
            TargetType targetType = null;
            Object targetTypeId = null;
            ItemDefinitionVO itemDefinitionVO = null;

            targetType = itemVO.data.getItemDefinition().targetType;

            @global.ui.mCurrentCursor.setCursorEditMode(EditMode.ANNO_APPLY_ITEM);

            ApplicationFacade.getInstance().sendNotification("PlacingItem");

            itemDefinitionVO = itemVO.getItemDefinitionVO();

            if (ReferenceEquals(targetType, TargetType.Building) || ReferenceEquals(targetType, TargetType.BuildingType))
            {
                foreach (com.alvoria.anno.go.Building data in @global.ui.mIsoDataMap.getBuildings_vector())
                {
                    if (data.mBuildingVO != null)
                    {
                        targetTypeId = ItemController.isAppliable(@global.ui.mComponentController, itemVO, data.mBuildingVO);

                        if (targetTypeId != null && ReferenceEquals(targetTypeId, TargetType.Building))
                        {
                            data.mRenderMode = 1;
                        }
                    }
                }
            }
            else if (ReferenceEquals(targetType, TargetType.Deposit))
            {
                foreach (com.alvoria.anno.go.Building building in @global.ui.mIsoDataMap.getBuildings_vector())
                {
                    targetTypeId = ItemController.isAppliable(@global.ui.mComponentController, itemVO, building.mBuildingVO);

                    if (targetTypeId != null && ReferenceEquals(targetTypeId, TargetType.Deposit))
                    {
                        building.mRenderMode = 1;
                    }
                }
            }
            else if (ReferenceEquals(targetType, TargetType.Ship))
            {
                foreach (Ship data in @global.ui.mShipController.mShips_vector)
                {
                    if (data.mShipVO.islandId == @global.ui.mVisibleIslandId && data.mShipVO.zoneId == @global.ui.mPlayerVO.playerID)
                    {
                        targetTypeId = ItemController.isAppliable(@global.ui.mComponentController, itemVO, data.mShipVO);

                        if (targetTypeId != null && ReferenceEquals(targetTypeId, TargetType.Ship))
                        {
                            data.mRenderMode = 1;
                        }
                    }
                }
            }
        }

        // call this method to use an item and display a doodad on the exact position (especially for special items)
        public static void applyItemOnEntity(ItemVO itemVO, int _objectZone, int _objectIsland, int _objectEntityNr, ItemGVO item = null, NewInventoryItemRenderer renderer = null)
        {
            // Sends the apply command for the item on the given zone, island and entity. Before
            // that, it plays visual feedback when a display item is given.
            ApplyItemNotificationVO message = null;
            Vector<IFlyOutReward> rewards = null;

            message = new ApplyItemNotificationVO();
            message.uniqueId = new UniqueEntityId();
            message.uniqueId.zoneId = _objectZone;
            message.uniqueId.islandId = _objectIsland;
            message.uniqueId.entityNr = _objectEntityNr;
            message.itemId = itemVO.entityNr;

            // hotfix for ingame object (especially needed for items with a target type of "Any")
            message.exampleItemVO = itemVO;

            if (item != null)
            {
                // Items whose definition id lies in 5221–5299 or 14100–14207 get no visual effect.
                if (!(item.itemDefinitionId > 5220 && item.itemDefinitionId < 5300))
                {
                    if (!(item.itemDefinitionId > 14099 && item.itemDefinitionId < 14208))
                    {
                        // Type 6 with a renderer plays an explosion effect on the renderer. Any
                        // other item flies out from the current mouse position as a reward.
                        if (item.type == 6 && renderer != null)
                        {
                            new Esplosion(renderer, 50, 60, 1, 1);
                        }
                        else
                        {
                            item.displayPos(FlexGlobals.topLevelApplication.mouseX, FlexGlobals.topLevelApplication.mouseY);
                            rewards = new Vector<IFlyOutReward>();
                            rewards.push(item);
                            FlyoutManager.flyRewards(rewards, string.Empty, null, null);
                        }
                    }
                }
            }

            @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_APPLY_ITEM, message);
        }

        // this method is only called, when an item is used  with a counter via amount stepper
        public static void applyItemWithAmount(ItemVO itemVO, double _amount)
        {
            UseItemWithAmountMessageVO message = null;

            message = new UseItemWithAmountMessageVO();
            message.itemId = itemVO.entityNr;

            // for ingame objects
            message.exampleItemVO = itemVO;

            message.amount = _amount;

            @global.ui.mClientMessages.sendMessage(COMMAND.ITEM_APPLY_AMOUNT, message);
        }

        /// <summary>
        /// Sends a stack command for one item; the resulting inventory changes come back from the
        /// server.
        /// </summary>
        public static void stackItem(ItemVO _itemVO)
        {
            StackItemNotificationVO message = null;
            message = new StackItemNotificationVO();
            message.itemId = _itemVO.entityNr;

            // for ingame objects
            message.exampleItemVO = _itemVO;

            @global.ui.mClientMessages.sendMessage(COMMAND.ITEM_STACK, message);
        }

        public static void stackAllItems()
        {
            @global.ui.mClientMessages.sendMessage(COMMAND.ITEM_STACK_ALL, null);
        }

        /// <summary>
        /// Sends a split command with the new amount for the split-off stack.
        /// </summary>
        public static void splitItem(ItemVO _itemVO, double _amount)
        {
            SplitItemNotificationVO message = null;
            message = new SplitItemNotificationVO();
            message.itemId = _itemVO.entityNr;

            // for ingame objects
            message.exampleItemVO = _itemVO;

            message.newAmount = _amount;

            @global.ui.mClientMessages.sendMessage(COMMAND.ITEM_SPLIT, message);
        }

        public static void deleteItem(ItemVO _itemVO)
        {
            DeleteItemNotificationVO message = null;
            message = new DeleteItemNotificationVO();
            message.itemId = _itemVO.entityNr;

            // for ingame objects
            message.exampleItemVO = _itemVO;

            @global.ui.mClientMessages.sendMessage(COMMAND.ITEM_DELETE, message);
        }

        public virtual Dictionary getBuildingsByLevel()
        {
            return @global.buildingsByLevel;
        }

        public virtual Dictionary getBuildingsByResource()
        {
            return @global.buildingsByResource;
        }

        /// <summary>
        /// Always returns a new GVO. Its `type` is set only when the info layer has a main layer to
        /// render.
        /// </summary>
        public virtual InfoLayerDataGVO getInfoLayerData(InfoLayerGO _infoLayer)
        {
            InfoLayerDataGVO data = null;
            InfoLayerVO layerVO = null;

            data = null;
            layerVO = _infoLayer.getRenderMainInfoLayer();

            data = new InfoLayerDataGVO();

            if (!ReferenceEquals(layerVO, null))
            {
                data.type = layerVO.type.name;
            }

            return data;
        }

        /// <summary>
        /// Sends one remove command per item attached to the ship, with island -1 as for all ships.
        /// </summary>
        public virtual void dropAllShipItems(int shipId)
        {
            Vector<ComponentVO> childs = null;

            childs = @global.ui.mComponentController_Zone.getChildren(ComponentTypes.ITEM, shipId);

            foreach(var item in childs)
            {
                removeItemFromShip(item.entityNr, @global.ui.mPlayerVO.playerID, -1, shipId);
            }
        }

        /// <summary>
        /// Flips a loaded ship between north-east and south-west. Other directions and unknown
        /// ships are left unchanged.
        /// </summary>
        public virtual void turnShip(int shipId)
        {
            Ship shipGO = null;
            shipGO = this.getShip(shipId);
            if (ReferenceEquals(shipGO, null))
            {
                return;
            }

            if (shipGO.getDirection() == IslandDirection.NORTH_EAST)
            {
                shipGO.setDirection(IslandDirection.SOUTH_WEST);
            }
            else if (shipGO.getDirection() == IslandDirection.SOUTH_WEST)
            {
                shipGO.setDirection(IslandDirection.NORTH_EAST);
            }
        }

        public static void removeItemFromShip(int _itemEntityNr, int _objectZone, int _objectIsland, int _objectEntityNr)
        {
            ApplyItemNotificationVO message = null;

            message = new ApplyItemNotificationVO();
            message.uniqueId = new UniqueEntityId();
            message.uniqueId.zoneId = _objectZone;
            message.uniqueId.islandId = _objectIsland;
            message.uniqueId.entityNr = _objectEntityNr;
            message.itemId = _itemEntityNr;

            @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_REMOVE_ITEM_FROM_ZONE_OBJECT, message);
        }

        /// <summary>
        /// Returns false without sending anything when no user-notification component has this
        /// entity number.
        /// </summary>
        public static bool deleteNotification(int _notificationEntityId)
        {
            UserNotificationVO notificationVO = null;
            DeleteUserNotificationMessageVO message = null;
            notificationVO = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(_notificationEntityId) as UserNotificationVO;

            if (ReferenceEquals(notificationVO, null))
            {
                return false;
            }

            message = new DeleteUserNotificationMessageVO();
            message.notificationEntityId = _notificationEntityId;
            @global.ui.mClientMessages.sendMessage(COMMAND.DELETE_NOTIFICATION, message);

            return true;
        }

        public static void getGoodsContainerForIsland(int _islandId)
        {
            IntegerVO island = null;
            
            island = new IntegerVO();
            island.value = _islandId;
            @global.ui.mClientMessages.sendMessage(COMMAND.GET_GOODS_CONTAINER_FOR_ISLAND, island);
        }

        /// <summary>
        /// Returns false while no player data is loaded.
        /// </summary>
        public virtual bool isCheatActive(GameCheats _cheat)
        {
            if (ReferenceEquals(@global.ui.mPlayerVO, null))
            {
                return false;
            }

            return @global.ui.mPlayerVO.isCheatActive(_cheat);
        }

        /// <summary>
        /// A pending island can be released unless a ship claim task targets it. An id that does
        /// not belong to a pending island returns `ILLEGAL_VALUE`.
        /// </summary>
        public virtual ErrorCodes isPendingIslandReleaseable(int _pendingEntityId)
        {
            ComponentVO comp = null;
            Vector<ComponentVO> tasks = null;
            TaskShipClaimVO claimTask = null;

            comp = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(_pendingEntityId);

            if (ReferenceEquals(comp, null) || ReferenceEquals(comp as PendingIslandVO, null))
            {
                return ErrorCodes.ILLEGAL_VALUE;
            }

            tasks = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.TASK);
            
            foreach (var obj in tasks)
            {
                claimTask = obj as TaskShipClaimVO;

                if (ReferenceEquals(claimTask, null))
                {
                    continue;
                }

                else if (claimTask.pendingIslandEntityNr == _pendingEntityId)
                {
                    return ErrorCodes.ABANDON_PENDING_ISLAND_FAIL_CLAIM_IN_PROGRESS;
                }
            }

            return ErrorCodes.NO_ERROR;
        }

        /// <summary>
        /// True while no player data is loaded, otherwise true only when the visible zone is the
        /// player's own.
        /// </summary>
        public virtual bool isOwnZone()
        {
            if (!ReferenceEquals(@global.ui.mPlayerVO, null))
            {
                return @global.ui.mVisibleZoneId == @global.ui.mPlayerVO.playerID;
            }

            return true;
        }

        /// <summary>
        /// Matches the viewed island id against `mAdventureList`, so it depends on that list having
        /// been built.
        /// </summary>
        public virtual bool isAdventureIsland()
        {
            var islandId = 0;
            var i = 0;
            AdventureGVO island = null;

            islandId = this.getCurrentViewedIslandId();

            for (i = 0; i < mAdventureList.Length; i++)
            {
                island = mAdventureList.getItemAt(i) as AdventureGVO;

                if (islandId == island.id)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Sends the reset and triggers a client refresh right away, without waiting for a reply.
        /// </summary>
        public virtual void resetPlayerZone()
        {
            @global.ui.mClientMessages.sendMessage(COMMAND.RESET_PLAYER_ZONE, null);
            ClientMessagesII.handleRefreshClient(null);
        }
        public virtual void getPlayerInfo(int _playerId)
        {
            var integerVo = new IntegerVO();
            integerVo.value = _playerId;

            @global.ui.mClientMessages.sendMessage(COMMAND.GET_PLAYER_INFO, integerVo);
        }
        public virtual PlayerVO getPlayer()
        {
            return @global.ui.mPlayerVO;
        }
        public static void jumpTo(int _islandId, int _entityId = 0, int _xp = 0, int _yp = 0)
        {
            bool islandFound = false;
            Vector<ComponentVO> islands = null;
            IslandOverviewVO island = null;
            bool switchToIslandInProgress = false;
            ComponentVO entityDataVO = null;
            ShipVO shipVO = null;

            if (@global.ui.mJumpToActive)
            {
                return;
            }

            if (_islandId == -1 && _entityId == -1)
            {
                return;
            }

            if (_islandId >= 0)
            {
                islandFound = false;
                islands = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ISLAND_OVERVIEW);
                foreach (ComponentVO comp in islands)
                {
                    island = comp as IslandOverviewVO;
                    
                    if (island.islandID == _islandId)
                    {
                        islandFound = true;
                        break;
                    }
                }

                if (!islandFound)
                {
                    return;
                }
            }

            switchToIslandInProgress = false;
            entityDataVO = null;
            @global.ui.mJumpToActive = true;
            @global.ui.mJumpToIslandId = _islandId;
            @global.ui.mJumpToEntityId = _entityId;

            // Pixel coordinates are converted by adding the map's minimum x and y; when either is
            // 0 or less, the coordinate target is cleared to -1.
            if (_xp > 0 && _yp > 0)
            {
                @global.ui.mJumpToXP = _xp + @global.ui.mIsoDataMap.mMapPos.minX;
                @global.ui.mJumpToYP = _yp + @global.ui.mIsoDataMap.mMapPos.minY;
            }
            else
            {
                @global.ui.mJumpToXP = -1;
                @global.ui.mJumpToYP = -1;
            }

            if (@global.ui.mJumpToEntityId > 0)
            {
                if (_islandId != -1)
                {
                    switchToIslandInProgress = _islandId != @global.ui.mVisibleIslandId || !(@global.ui.mPlayerVO.playerID == @global.ui.mVisibleZoneId);
                }
                else
                {
                    // With no island given, the entity is looked up in the zone. A ship that is
                    // not on a voyage supplies its island, and a ship at sea or any other entity
                    // does not trigger a switch.
                    entityDataVO = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(_entityId);
                    shipVO = entityDataVO as ShipVO;

                    if (!ReferenceEquals(shipVO, null) && shipVO.state != ShipState.ON_VOYAGE)
                    {
                        _islandId = shipVO.islandId;
                        switchToIslandInProgress = _islandId != @global.ui.mVisibleIslandId || !(@global.ui.mPlayerVO.playerID == @global.ui.mVisibleZoneId);
                    }
                }
            }
            else
            {
                switchToIslandInProgress = _islandId != @global.ui.mVisibleIslandId || !(@global.ui.mPlayerVO.playerID == @global.ui.mVisibleZoneId);
            }

            if (switchToIslandInProgress)
            {
                ZoneProxy.switchToIsland(_islandId);
                return;
            }

            ZoneProxy.continueJumpTo();
        }

        /// <summary>
        /// Buildings use their street-grid position converted to pixels plus the map offset. Ships
        /// use the position of their ship object, and a ship without one gets a fresh `PosInt`.
        /// Anything else also returns a fresh `PosInt`.
        /// </summary>
        public static PosInt getScrollToPosition(ComponentVO _compVO)
        {
            PosInt compPos = new PosInt();
            BuildingVO building = null;
            ShipVO ship = null;
            Ship shipGO = null;

            building = _compVO as BuildingVO;

            if (!ReferenceEquals(building, null))
            {
                compPos = Calculations.getPixelPosFromStreetGridPos(building.gridPos);
                compPos.x += @global.ui.mIsoDataMap.mMapPos.minX;
                compPos.y += @global.ui.mIsoDataMap.mMapPos.minY;

                return compPos;
            }

            ship = _compVO as ShipVO;

            if (!ReferenceEquals(ship, null))
            {
                shipGO = @global.ui.mShipController.getFlashShip(ship);

                if (!ReferenceEquals(shipGO, null))
                {
                    compPos = new PosInt();
                    compPos.x = shipGO.mPositionX;
                    compPos.y = shipGO.mPositionY;
                }

                return compPos;
            }

            return new PosInt();
        }

        /// <summary>
        /// An island qualifies as a route destination only when its overview reports at least one
        /// transfer hub; null overviews do not qualify.
        /// </summary>
        public static bool canIslandBeADestinationOfATransferRoute(IslandOverviewVO islandOverviewVO)
        {
            if (ReferenceEquals(islandOverviewVO, null))
            {
                return false;
            }

            return islandOverviewVO.transferHubs > 0;
        }

        public static bool canIslandBeADestinationOfATransferRouteWithId(int _islandId)
        {
            IslandOverviewVO island = null;
            island = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ISLAND_OVERVIEW, _islandId.ToString()) as IslandOverviewVO;
            return ZoneProxy.canIslandBeADestinationOfATransferRoute(island);
        }

        /// <summary>
        /// Builds a localized notification. The parameter list starts with the island name, or an
        /// empty string when the island is not among the own islands. It is followed by each
        /// '|'-separated part of the notification's parameters, translated. The notification is
        /// added only when the final text is not empty.
        /// </summary>
        public virtual void addUserNotification(UserNotificationVO _userNote)
        {
            UserNotificationDefinitionVO definition = null;
            Array parameter = null;
            IslandGVO island = null;
            Array split = null;
            string parameterText = null;
            string translatedText = null;
            NotificationGVO notifiVO = null;

            definition = GameSettingsVO.getUserNotificationDefinition(_userNote.messageId);

            parameter = new Array();

            island = this.findIslandGVO(_userNote.islandId);

            if (ReferenceEquals(island, null))
            {
                parameter.push(string.Empty);
            }
            else
            {
                parameter.push(island.name);
            }

            if (ReferenceEquals(_userNote.@params, null) != true)
            {
                split = flash.String.split(_userNote.@params, "|");

                foreach (var part in split)
                {
                    parameterText = part as string;

                    // `getTranslatedText` also retranslates, in place, the strings already in
                    // `parameter`, so earlier entries pass through translation again on every
                    // later part.
                    parameterText = this.getTranslatedText(parameterText, parameter);
                    parameter.push(parameterText);
                }
            }

            translatedText = LocaManager.getInstance().getText("NOB", definition.messageId, parameter);

            if (translatedText != string.Empty)
            {
                notifiVO = new NotificationGVO(_userNote.hotspotEntityId, _userNote.islandId, _userNote.hotspotX, _userNote.hotspotY, definition.categoryId, definition.messageId, _userNote.timeStamp, null, _userNote.entityNr, translatedText);

                NotificationProxy.getInstance().addNotification(notifiVO);
            }
        }

        private string getTranslatedText(string text, Array @params = null)
        {
            int i = 0;

            if (!ReferenceEquals(@params, null))
            {
                for (i = 0; i < @params.Length; i++)
                {
                    if (@params[i] is string)
                    {
                        @params[i] = getTranslatedText(@params[i] as string, null);
                    }
                }
            }

            if (LocaManager.getInstance().isTextAvailable("LAB", "NPC_" + text))
            {
                text = LocaManager.getInstance().getText("LAB", "NPC_" + text, @params != null ? @params : null);
            }

            if (LocaManager.getInstance().isTextAvailable("INM", "IslandName_" + text))
            {
                text = LocaManager.getInstance().getText("INM", "IslandName_" + text, @params != null ? @params : null);
            }

            return text;
        }
        /// <summary>
        /// Stores the settings on the UI, then notifies "clinetSettingUpdatedFromServer" so
        /// listeners can re-read them.
        /// </summary>
        public static void updateClientSettings(ClientSettingsVO _settings)
        {
            @global.ui.mClientSettings = _settings;

            ApplicationFacade.getInstance().sendNotification("clinetSettingUpdatedFromServer");
        }

        // shop

        public static bool isShopItemLimitLeft(ShopItemVO shopitem)
        {
            // -1 means unlimited, so only 0 means no limit left.
            return getAvailableItems(shopitem.itemDescriptions.data.itemDefinitionId, shopitem.itemDescriptions.getAmount()) != 0;
        }

        /// <summary>
        /// Items sold while ignoring the limit count as unlimited (-1).
        /// </summary>
        public static int getAvailableItemsByShopItemGVO(ShopItemGVO _item)
        {
            if (_item.ignoringTheLimit)
            {
                return -1;
            }

            return getAvailableItems(_item.itemDescriptions.itemDefinitionId, _item.itemDescriptions.amount);
        }

        public static int getAvailableItemsByItemGVO(ItemGVO _item)
        {
            return getAvailableItems(_item.itemDefinitionId, _item.amount);
        }

        /// <summary>
        /// Returns how many stacks of this item may still be obtained, or -1 when the definition
        /// has no limit. Without a limit component it is limit / stack size, truncated. Otherwise
        /// it is (limit + modifier − reserved − used) / stack size, truncated, and 0 when that is
        /// not positive. For example, limit 10, modifier 2, reserved 1, used 3 and stack size 3
        /// give 8 / 3 = 2.
        /// </summary>
        public static int getAvailableItems(int _itemDefinitionId, double _stacksize)
        {
            ItemDefinitionVO definition = null;
            LimitedItemVO limitModifier = null;
            double diff = 0;

            definition = GameSettingsVO.getItemDefinitionVOFromId(_itemDefinitionId);
            
            if (definition.limit < 0)
            {
                return -1;
            }
            
            limitModifier = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.LIMITED_ITEM, "" + definition.id) as LimitedItemVO;
            
            if (ReferenceEquals(limitModifier, null))
            {
                return (int)(definition.limit / _stacksize);
            }

            diff = definition.limit + limitModifier.limitModifier - (limitModifier.reservedAmount + limitModifier.usedAmount);

            if (diff <= 0)
            {
                return 0;
            }
            
            return (int)(diff / _stacksize);
        }

        /// <summary>
        /// Returns the used plus reserved amount expressed in stacks of this item's size, or 0 for
        /// unlimited items or when no limit component exists.
        /// </summary>
        public static int getUsedItems(ItemGVO _item)
        {
            ItemDefinitionVO definition = null;
            LimitedItemVO limitModifier = null;

            definition = GameSettingsVO.getItemDefinitionVOFromId(_item.itemDefinitionId);

            if (definition.limit < 0)
            {
                return 0;
            }

            limitModifier = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.LIMITED_ITEM, "" + definition.id) as LimitedItemVO;

            if (ReferenceEquals(limitModifier, null))
            {
                return 0;
            }
            return (int)System.Math.Floor((double)((limitModifier.usedAmount + limitModifier.reservedAmount) / _item.amount));
        }

        public static int getMaxItemsByShopItemGVO(ShopItemGVO _item)
        {
            if (_item.ignoringTheLimit)
            {
                return -1;
            }

            return getMaxItems(_item.itemDescriptions.itemDefinitionId, _item.itemDescriptions.amount);
        }

        public static int getMaxItemsByItemGVO(ItemGVO _item)
        {
            return getMaxItems(_item.itemDefinitionId, _item.amount);
        }

        /// <summary>
        /// Returns the total limit in stacks, counting both used and free amounts, or -1 when
        /// unlimited. For example, limit 10, modifier 2 and stack size 5 give 2.
        /// </summary>
        public static int getMaxItems(int _itemDefinitionId, double _stacksize)
        {
            ItemDefinitionVO definition = null;
            int maxAmount = 0;
            LimitedItemVO limitModifier = null;

            definition = GameSettingsVO.getItemDefinitionVOFromId(_itemDefinitionId);
            if (definition.limit < 0)
            {
                return -1;
            }

            maxAmount = definition.limit;

            limitModifier = @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.LIMITED_ITEM, "" + definition.id) as LimitedItemVO;

            if (!ReferenceEquals(limitModifier, null))
            {
                maxAmount += (int)limitModifier.limitModifier;
            }

            return (int)System.Math.Floor(maxAmount / _stacksize);
        }

        public virtual uint getIslandAccessRights()
        {
            return (uint)@global.ui.mPlayerVO.visibleIslandAccessRightsBitmask;
        }

        /// <summary>
        /// Refreshes the building's object, announces "BuildingChanged", and for bank, storage
        /// increaser, distribution house and monument types also their specific notification. It
        /// then refreshes the upgrade info layers.
        /// </summary>
        public static void updateBuilding(BuildingVO building)
        {
            BuildingController.updateBuilding(building);
            ApplicationFacade.sendNotification("BuildingChanged", building, null);

            if (ReferenceEquals(building.buildingDefinition.type, BuildingType.Bank))
            {
                ApplicationFacade.sendNotification("BankChanged", building, null);
            }
            else if (ReferenceEquals(building.buildingDefinition.type, BuildingType.StorageIncreaser))
            {
                ApplicationFacade.sendNotification("StorageIncreaserChanged", building, null);
            }
            else if (ReferenceEquals(building.buildingDefinition.type, BuildingType.DistributionHouse))
            {
                ApplicationFacade.sendNotification("DistributionHouseChanged", building, null);
            }
            else if (ReferenceEquals(building.buildingDefinition.type, BuildingType.Monument))
            {
                ApplicationFacade.sendNotification("MonumentChanged", building, null);
            }

            updateUpgradeInfoLayersForBuilding(building.entityNr);
        }

        /// <summary>
        /// Sends the multi-selection refresh only when details may be seen and the building is not
        /// a residence.
        /// </summary>
        public static void updateUpgradeInfoLayersForBuilding(int entityId)
        {
            BuildingVO buildingVO = null;

            if (!checkIslandAccessRight(IslandAccessRights.SEE_DETAILS))
            {
                return;
            }

            buildingVO = @global.ui.mComponentController.getComponentDataForEntityNr(entityId) as BuildingVO;
            if (ReferenceEquals(buildingVO.buildingDefinition.type, BuildingType.Residence)) return;

            ApplicationFacade.sendNotification("BuildingMultiSelectionRefresh", null, null);
        }

        public static void updateClickableBuildings()
        {
            foreach (com.alvoria.anno.go.Building data in @global.ui.mIsoDataMap.getBuildings_vector())
            {
                data.updateClickableAchievement();
            }
        }

        /// <summary>
        /// Returns the first item attached to the building whose definition is on the buff tab, or
        /// null.
        /// </summary>
        public virtual ItemVO getBuildingBuffItem(com.alvoria.anno.go.Building building)
        {
            Vector<ComponentVO> buildingChildren = null;
            ItemVO item = null;

            buildingChildren = @global.ui.mComponentController.getChildren(ComponentTypes.ITEM, building.mEntityNr);

            foreach (ComponentVO comp in buildingChildren)
            {
                item = comp as ItemVO;

                if (ReferenceEquals(item.data.getItemDefinition().tab, ItemTab.BUFF))
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Remaining time is start tick plus duration minus the visible zone's time. For example,
        /// start 100, duration 60 and zone time 130 leave 30. It returns 0 for a null item or one
        /// with no appliance.
        /// </summary>
        public virtual double getRemainingItemBuffedTime(ItemVO item)
        {
            ComponentVO appliance = null;
            ItemApplianceVO effect = null;

            if (!ReferenceEquals(item, null))
            {
                appliance = @global.ui.mComponentController.getChild(ComponentTypes.ITEM_APPLIANCE, item.entityNr);

                if (!ReferenceEquals(appliance, null))
                {
                    effect = appliance as ItemApplianceVO;
                    return effect.startTick + effect.duration - @global.ui.getCurrentlyVisibleZoneTime();
                }
            }

            return 0;
        }

        public virtual double getTotalItemBuffedTime(ItemVO item)
        {
            ComponentVO appliance = null;
            if (!ReferenceEquals(item, null))
            {
                appliance = @global.ui.mComponentController.getChild(ComponentTypes.ITEM_APPLIANCE, item.entityNr);

                if (!ReferenceEquals(appliance, null))
                {
                    return (appliance as ItemApplianceVO).duration;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns population components indexed by civ level in a vector sized to the maximum civ
        /// level plus one. Levels without a component keep the vector's default.
        /// </summary>
        public static Vector<PopulationVO> getPopulationVOs()
        {
            Vector<PopulationVO> definitionMappings = null;
            Vector<ComponentVO> populationsVO = null;
            PopulationVO populationVO = null;
            

            definitionMappings = new Vector<PopulationVO>(GameSettingsVO.mMaxCivlevel + 1);
            populationsVO = @global.ui.mComponentController.getComponentDataList(ComponentTypes.POPULATION);

            foreach (var obj in populationsVO)
            {
                populationVO = obj as PopulationVO;
                definitionMappings[populationVO.civLevel] = populationVO;
            }

            return definitionMappings;
        }

        public static bool checkIslandAccessRight(IslandAccessRights right)
        {
            return (@global.ui.mPlayerVO.hasAccessRight(right));
        }

        public static int getNofUserSelectedBuildings()
        {
            return @global.ui.mBuildingController.getNofUserSelectedBuildings();
        }

        /// <summary>
        /// Sums upkeep over the multi-selected buildings. When a building is passed and the
        /// selection is not empty, that building's own upkeep is returned instead of the sum.
        /// </summary>
        public static int getCommonUpKeepForBuildingOrMultiselection(com.alvoria.anno.go.Building _building = null)
        {
            int common = 0;
            Dictionary selectedBuildings = null;

            common = 0;
            selectedBuildings = @global.ui.mBuildingController.getMultiSelectCtrlBuildingsList();

            foreach (com.alvoria.anno.go.Building building in selectedBuildings.Values)
            {
                common += building.mUpkeep;
            }

            if (_building != null && selectedBuildings.Length > 0)
            {
                return _building.mUpkeep;
            }

            return common;
        }

        public static bool isBuildingInAlertState(com.alvoria.anno.go.Building _building)
        {
            return _building.isInAlertState();
        }

        /// <summary>
        /// A building in alert state returns its full upkeep. A paused one returns upkeep × 100 /
        /// 50, and any other building returns upkeep × 50 / 100 in integer math. For example,
        /// upkeep 25 gives 25, 50 or 12.
        /// </summary>
        public static int getUpKeepIfPausedOrNotPaused(com.alvoria.anno.go.Building _building)
        {
            if (_building.isInAlertState())
            {
                return _building.mUpkeep;
            }

            if (_building.isInPausedState())
            {
                return _building.mUpkeep * 100 / 50;
            }

            return _building.mUpkeep * 50 / 100;
        }

        /// <summary>
        /// Adds half the upkeep, in integer math, for each running building, and full upkeep for
        /// paused or alert ones.
        /// </summary>
        public static int getCommonUpKeepForBuildingOrMultiselectionIfPaused()
        {
            int common = 0;
            Dictionary selectedBuildings = null;

            common = 0;
            selectedBuildings = @global.ui.mBuildingController.getMultiSelectCtrlBuildingsList();

            foreach (com.alvoria.anno.go.Building building in selectedBuildings.Values)
            {
                if (!building.isInPausedState() && !building.isInAlertState())
                {
                    common += building.mUpkeep * 50 / 100;
                }
                else
                {
                    common += building.mUpkeep;
                }
            }

            return common;
        }

        /// <summary>
        /// Returns -1 as soon as any selected building lacks a production. Otherwise it returns the
        /// integer mean of current efficiencies; for example, 70 and 85 give 77.
        /// </summary>
        public static int getAverageEfficiencyFromMultiselection()
        {
            int eff = 0;
            int count = 0;
            Dictionary selectedBuildings = null;

            eff = 0;
            count = 0;
            selectedBuildings = @global.ui.mBuildingController.getMultiSelectCtrlBuildingsList();

            foreach (com.alvoria.anno.go.Building building in selectedBuildings.Values)
            {
                if (ReferenceEquals(building.getProductionVO(), null))
                {
                    return -1;
                }

                eff += building.getProductionVO().currentEfficiency;
                count++;
            }

            eff = eff / count;

            return eff;
        }

        public static bool isRequesterVisible(string title)
        {
            return @global.ui.mClientSettings.isRequesterVisible(title);
        }

        /// <summary>
        /// Picks the definition with the highest `intermediateLevelIndex` among those whose named
        /// achievement exists. It returns null when none has been reached.
        /// </summary>
        public static IntermediateDefinitionVO getIntermediateLevelDefinition()
        {
            IntermediateDefinitionVO intermediateDefinition = null;
            Vector<IntermediateDefinitionVO> intermediateDefinitions = null;

            intermediateDefinition = null;
            intermediateDefinitions = GameSettingsVO.getIntermediateDefinitions();

            foreach (var definition in intermediateDefinitions)
            {
                if ((ReferenceEquals(intermediateDefinition, null) || intermediateDefinition.intermediateLevelIndex < definition.intermediateLevelIndex) && !ReferenceEquals(null, getAchievement(definition.name)))
                {
                    intermediateDefinition = definition;
                }
            }

            return intermediateDefinition;
        }

        /// <summary>
        /// Returns the reached level index, or -1 when no intermediate level has been reached.
        /// </summary>
        public static int getIntermediateLevel()
        {
            IntermediateDefinitionVO intermediateDefinition = null;

            intermediateDefinition = getIntermediateLevelDefinition();
            if (!ReferenceEquals(intermediateDefinition, null))
            {
                return intermediateDefinition.intermediateLevelIndex;
            }

            return -1;
        }

        #region Getter Setter

        /// <summary>
        /// Recounted by `updateIslandList` as the number of slots holding an island with an
        /// overview component.
        /// </summary>
        private int _occupiedIslands;

        public int occupiedIslands
        {
            get
            {
                return this._occupiedIslands;
            }
        }
        /// <summary>
        /// Reads the goods container the UI currently holds; it does not go through `GoodsProxy`.
        /// </summary>
        public static GoodsContainerVO getIslandGoodsContainer()
        {
            return @global.ui.mCurrentGoodsContainer;
        }

        #endregion

        #region Zone-Crash

        public static void respondToZoneCrashDelayCompleted()
        {
            ClientMessagesII.handleRefreshClient(null);
        }

        #endregion Zone-Crash

        public static void collectMysteryBox(double _mysteryBoxEntityNr)
        {
            CollectMysteryBoxMessageVO message = null;
            message = new CollectMysteryBoxMessageVO();
            message.mysteryBoxId = (int)_mysteryBoxEntityNr;
            @global.ui.mClientMessages.sendMessage(COMMAND.COLLECT_MYSTERY_BOX, message);
        }

        public static void collectMysteryBoxReward(double _entityNr)
        {
            CollectMysteryBoxRewardMessageVO message = null;
            message = new CollectMysteryBoxRewardMessageVO();
            message.rewardId = (int)_entityNr;
            @global.ui.mClientMessages.sendMessage(COMMAND.COLLECT_MYSTERY_BOX_REWARD, message);
        }

        /// <summary>
        /// Marks the box opened locally before telling the server. Unknown box ids are ignored.
        /// </summary>
        public static void markMysteryBoxAsOpened(double _mysteryBoxEntityNr)
        {
            MysteryBoxVO vo = null;
            MarkMysteryBoxAsOpenedMessageVO message = null;

            vo = @global.ui.mComponentController_Zone.getComponentDataForEntityNr((int)_mysteryBoxEntityNr) as MysteryBoxVO;

            if (ReferenceEquals(vo, null))
            {
                return;
            }

            vo.opened = true;

            message = new MarkMysteryBoxAsOpenedMessageVO();
            message.mysteryBoxId = (int)_mysteryBoxEntityNr;
            @global.ui.mClientMessages.sendMessage(COMMAND.MARK_MYSTERY_BOX_AS_OPENED, message);
        }

        /// <summary>
        /// Counts buildings on the visible map that carry an event info layer.
        /// </summary>
        public static int getNumberOfEventBuffsAppliedByFriends()
        {
            int count = 0;
            InfoLayerVO infoLayerVO;

            count = 0;

            foreach (com.alvoria.anno.go.Building building in @global.ui.mIsoDataMap.getBuildings_vector())
            {
                infoLayerVO = building.mInfoLayerGO.getInfoLayer(InfoLayerType.EventInfoLayer);

                if (!ReferenceEquals(infoLayerVO, null))
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Looks up and caches the attractions-info component on first success. The cached value is
        /// then read for every later call. It returns 0 while no such component exists, and tries
        /// the lookup again on the next call.
        /// </summary>
        public static int getMaxPopulationAmount(int currentLevel)
        {
            if (ReferenceEquals(mAttractionInfo, null))
            {
                mAttractionInfo = @global.ui.mComponentController_Zone.getFirstComponentUsingComponentId(ComponentTypes.ATTRACTIONS_INFO) as AttractionInfoVO;
            }

            return ReferenceEquals(mAttractionInfo, null) ? 0 : mAttractionInfo.maxPeasantsThroughPublics[currentLevel];
        }

        public static void ascensionPanelVisible(bool visible)
        {
            if (visible)
            {
                @global.ui.mMarkInfluences.showInhabitantsTrend();
            }
            else
            {
                @global.ui.mMarkInfluences.unmarkAllInfluencedBuildings();
            }
        }

        /// <summary>
        /// Returns one more than the highest civ level with ascension enabled, and 1 when none is
        /// enabled. For example, enabled levels 1 and 2 give 3.
        /// </summary>
        public static int getMaxCurrentCivLevel()
        {
            int resultMax = 0;
            Vector<ComponentVO> populations = null;
            PopulationVO population = null;

            resultMax = 1;
            populations = @global.ui.mComponentController.getComponentDataList(ComponentTypes.POPULATION);

            foreach (ComponentVO comp in populations)
            {
                population = comp as PopulationVO;

                if (!population.ascensionEnabled)
                {
                    continue;
                }

                if (population.civLevel >= resultMax)
                {
                    resultMax = population.civLevel + 1;
                }
            }

            return resultMax;
        }
        /// <summary>
        /// Returns the overview of the visible island, but only while viewing the own zone;
        /// otherwise it returns null.
        /// </summary>
        public static IslandOverviewVO getIslandOverview()
        {
            IslandOverviewVO islandOverview = null;

            if (@global.ui.mVisibleZoneId != @global.ui.mPlayerVO.playerID)
            {
                return null;
            }

            foreach (var component in @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ISLAND_OVERVIEW))
            {
                islandOverview = component as IslandOverviewVO;

                if (islandOverview.islandID == @global.ui.mVisibleIslandId)
                {
                    return islandOverview;
                }
            }

            return null;
        }

        /// <summary>
        /// Holds the advisor shown by `showReconnectPanel`. `updateReconnectPanel` changes its text
        /// parameters, so it must be shown first.
        /// </summary>
        private AdvisorGVO reconnectPanelGVO;

        /// <summary>
        /// Creates and shows a new advisor with the retry count and maximum as text parameters,
        /// replacing any earlier reference.
        /// </summary>
        public virtual void showReconnectPanel(int retries, int maxRetries)
        {
            reconnectPanelGVO = new AdvisorGVO("Advisor", "ReconnectPanelTitle", "ReconnectPanelText", 0, null, 0, null, new Array() { retries, maxRetries });
            GameMediator.showAdvisorWithGVO(reconnectPanelGVO);
        }

        /// <summary>
        /// Replaces the text parameters on the advisor already shown. It relies on
        /// `showReconnectPanel` having set the field.
        /// </summary>
        public virtual void updateReconnectPanel(int retries, int maxRetries)
        {
            reconnectPanelGVO.mTextParameter = new Array() { retries, maxRetries };
        }

        /// <summary>
        /// Hides the full-screen panel and drops the advisor reference, so a later update needs a
        /// new `showReconnectPanel`.
        /// </summary>
        public virtual void hideReconnectPanel()
        {
            ApplicationFacade.getInstance().sendNotification("HideFullscreenPanel");
            reconnectPanelGVO = null;
        }
    }
}
