/*
 * Applies server component changes to the client. executeEvents walks a list of added or updated
 * components and routes each one by its componentId to a GUI proxy, a controller, the iso map or a
 * named ApplicationFacade notification. executeDeleteEvent does the same for one removed
 * component, and onComponentTypeDelete for a removed component type. In every switch the
 * componentId is matched against the listed ComponentTypes, so case N stands for the Nth value
 * listed, and types that are not listed are ignored. Map and controller work goes through the
 * GeneralInterface given to the constructor, other lookups through ui and proxy singletons.
 */
using static com.alvoria.anno.@global;

namespace com.alvoria.anno.component {
	public class ComponentEventExecutor : flash.Object {
		/// <summary>
		/// Stores the interface that every later event call uses for building, map, ship, street
		/// and component controller access.
		/// </summary>
		public ComponentEventExecutor(com.alvoria.anno.map.GeneralInterface _generalInterface) {
			this.mGeneralInterface = _generalInterface;
		}

		/// <summary>
		/// Set once in the constructor and never replaced in this class.
		/// </summary>
		private com.alvoria.anno.map.GeneralInterface mGeneralInterface;

		/// <summary>
		/// Refreshes the ZoneProxy list that matches a deleted type: adventure slots, island
		/// overviews, pending islands or transfer routes. Any other type does nothing, and
		/// _zoneComponent is not read.
		/// </summary>
		public virtual void onComponentTypeDelete(bool _zoneComponent, com.alvoria.anno.components.ComponentTypes _compType) {
			switch (flash.Object.EvaluateSwitch<global::com.alvoria.anno.components.ComponentTypes>(_compType, global::com.alvoria.anno.components.ComponentTypes.ADVENTURE_SLOT, global::com.alvoria.anno.components.ComponentTypes.ISLAND_OVERVIEW, global::com.alvoria.anno.components.ComponentTypes.PENDING_ISLAND, global::com.alvoria.anno.components.ComponentTypes.TRANSFER_ROUTE)) {
				case 0:
					com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateAdventureIslandList();
					break;
				case 1:
					com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateIslandList();
					break;
				case 2:
					com.alvoria.anno.gui.model.ZoneProxy.getInstance().updatePendingIslandList();
					break;
				case 3:
					com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateRouteList();
					break;
			}
		}

		/// <summary>
		/// Handles one component the server removed. Most types only notify the GUI or tell a proxy
		/// or controller to drop the entry, keyed by the component or its entityNr. Buildings and
		/// influence caches also change visual map objects. Types not in the list are ignored.
		/// </summary>
		public virtual void executeDeleteEvent(bool _zoneComponent, ComponentVO _comp) {
			ComponentVO existingComponent = null;
			com.alvoria.anno.go.Building building = null;
			com.alvoria.anno.item.ItemVO item = null;
			com.alvoria.anno.building.BuildingVO buildingVO = null;
			switch (flash.Object.EvaluateSwitch<global::com.alvoria.anno.components.ComponentTypes>(_comp.componentId, global::com.alvoria.anno.components.ComponentTypes.ITEM, global::com.alvoria.anno.components.ComponentTypes.SENT_MAIL, global::com.alvoria.anno.components.ComponentTypes.RECEIVED_MAIL, global::com.alvoria.anno.components.ComponentTypes.MYSTERY_BOX, global::com.alvoria.anno.components.ComponentTypes.MYSTERY_BOX_REWARD, global::com.alvoria.anno.components.ComponentTypes.QUEST, global::com.alvoria.anno.components.ComponentTypes.RUNNING_ACHIEVEMENT, global::com.alvoria.anno.components.ComponentTypes.WALLY_REFERENCE, global::com.alvoria.anno.components.ComponentTypes.PIER, global::com.alvoria.anno.components.ComponentTypes.TASK, global::com.alvoria.anno.components.ComponentTypes.SHIP, global::com.alvoria.anno.components.ComponentTypes.BUILDING, global::com.alvoria.anno.components.ComponentTypes.ITEM_PRODUCTION, global::com.alvoria.anno.components.ComponentTypes.TRADE_CONTAINER, global::com.alvoria.anno.components.ComponentTypes.FRIEND, global::com.alvoria.anno.components.ComponentTypes.INFLUENCE_CACHE, global::com.alvoria.anno.components.ComponentTypes.PASSIVE_INFLUENCE_CACHE)) {
				case 0:
					// Items only reach ZoneProxy for zone components. This call passes true, where
					// executeEvents passes false to the same method.
					if (_zoneComponent) {
						item = _comp as com.alvoria.anno.item.ItemVO;
						com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateItem(item, true);
					}
					break;
				// Sent and received mail share one notification that carries only the entityNr.
				case 1:
				case 2:
					com.alvoria.anno.gui.ApplicationFacade.sendNotification("mailRemoved", _comp.entityNr);
					break;
				// Mystery box and mystery box reward removals each send their own notification
				// with the whole component as payload.
				case 3:
					com.alvoria.anno.gui.ApplicationFacade.sendNotification("MysteryBoxCollected", _comp);
					break;
				case 4:
					com.alvoria.anno.gui.ApplicationFacade.sendNotification("MysteryBoxRewardCollected", _comp);
					break;
				// A removed quest also has its user triggers removed. Case 6, for a running
				// achievement, only calls removeQuest with its entityNr.
				case 5:
					com.alvoria.anno.gui.model.QuestSystemProxy.getInstance().removeQuest(_comp.entityNr);
					com.alvoria.anno.userTrigger.UserTriggerController.removeUserTrigger(_comp as com.alvoria.anno.quest.RunningQuestVO);
					break;
				case 6:
					com.alvoria.anno.gui.model.QuestSystemProxy.getInstance().removeQuest(_comp.entityNr);
					break;
				case 7:
					com.alvoria.anno.wally.WallyController.removeWallyReference(_comp as com.alvoria.anno.wally.WallyReferenceVO);
					break;
				case 8:
					com.alvoria.anno.pier.PierController.deletePier(_comp as com.alvoria.anno.ship.PierVO);
					break;
				case 9:
					com.alvoria.anno.gui.model.ShipProxy.getInstance().removeShipTask(_comp.entityNr);
					break;
				// The ship is removed from the ship controller before its GUI entry is deleted;
				// both calls get the same ShipVO.
				case 10:
					ui.mShipController.removeShip(_comp as com.alvoria.anno.ship.ShipVO);
					com.alvoria.anno.gui.model.ShipProxy.getInstance().deleteShipGVO(_comp as com.alvoria.anno.ship.ShipVO);
					break;
				// A building is cleared only if a visual building exists for the component. The
				// controller cleanup runs first with the visual building's own BuildingVO. The
				// grid cells are then unblocked, and then the BUILDING and FREE_LANDSCAPE entries
				// at that same grid are removed. The grid is read from the visual building for
				// each of these calls.
				case 11:
					building = com.alvoria.anno.clientlogic.BuildingController.getBuildingFromComponent(_comp as com.alvoria.anno.building.BuildingVO);
					if (flash.Object.AreNotEqual(building, null)) {
						buildingVO = building.mBuildingVO;
						this.mGeneralInterface.mBuildingController.handleDeleteBuildingAfterServerAnswered(buildingVO);
						this.mGeneralInterface.mIsoDataMap.setBlockingForBuildingOnIsoElement(building.getBuildingGrid(), false);
						this.mGeneralInterface.mIsoDataMap.removeAtGridPosition(com.alvoria.anno.enums.LevelEnumObjectType.BUILDING, building.getBuildingGrid());
						this.mGeneralInterface.mIsoDataMap.removeAtGridPosition(com.alvoria.anno.enums.LevelEnumObjectType.FREE_LANDSCAPE, building.getBuildingGrid());
					}
					break;
				case 12:
					com.alvoria.anno.gui.ApplicationFacade.sendNotification("ItemProductionChanged", _comp as com.alvoria.anno.itemproduction.ItemProductionVO);
					break;
				// A removed trade container rebuilds the whole harbour slot list from whatever
				// TRADE_CONTAINER data the component controller returns, rather than dropping a
				// single entry.
				case 13:
					com.alvoria.anno.gui.model.TradeProxy.getInstance().updateHarbourSlotList(this.mGeneralInterface.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.TRADE_CONTAINER));
					break;
				case 14:
					com.alvoria.anno.gui.ApplicationFacade.sendNotification("friendRemove", _comp);
					break;
				// An influence cache belongs to the building found through parentEntityNr. The
				// cache on that building's visual object is set to null. Nothing happens if the
				// parent component or its visual building is missing. Case 16 does the same for
				// the passive cache.
				case 15:
					existingComponent = ui.mComponentController.getComponentDataForEntityNr(_comp.parentEntityNr);
					if (flash.Object.AreNotEqual(existingComponent, null)) {
						building = com.alvoria.anno.clientlogic.BuildingController.getBuildingFromComponent(existingComponent as com.alvoria.anno.building.BuildingVO);
						if (flash.Object.AreNotEqual(building, null)) {
							building.setInfluenceCache(null);
						}
					}
					break;
				case 16:
					existingComponent = ui.mComponentController.getComponentDataForEntityNr(_comp.parentEntityNr);
					if (flash.Object.AreNotEqual(existingComponent, null)) {
						building = com.alvoria.anno.clientlogic.BuildingController.getBuildingFromComponent(existingComponent as com.alvoria.anno.building.BuildingVO);
						if (flash.Object.AreNotEqual(building, null)) {
							building.setPassivInfluenceCache(null);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Processes a batch of added or updated components in list order, casting each to its
		/// value-object type for its handler. POPULATION, NEED and POPULATION_CONSUMPTION changes,
		/// and an overview of the shown own island, only set flags. So a batch with three
		/// POPULATION and two NEED components sends InhabitantsChanged and NeedOrConsumptionChanged
		/// once each, after the loop. _command is not read.
		/// </summary>
		public virtual void executeEvents(bool _zoneComponent, flash.Vector<ComponentVO> _componentDataListVO, com.alvoria.anno.communication.COMMAND _command) {
			bool haveToInformAboutInhabitantsChange = false;
			bool haveToInformAboutNeedsOrConsumptionsChange = false;
			com.alvoria.anno.building.BuildingVO building = null;
			ComponentVO existingComponent = null;
			ComponentVO component = null;
			com.alvoria.anno.map.ExplorationStepVO explorationStep = null;
			com.alvoria.anno.wally.WallyReferenceVO wallyReference = null;
			com.alvoria.anno.zone.ZoneDataVO zoneData = null;
			com.alvoria.anno.island.IslandOverviewVO islandOverview = null;
			com.alvoria.anno.player.PlayerVO playerVO = null;
			com.alvoria.anno.go.Building visualBuilding = null;
			com.alvoria.anno.trigger.RunningTriggerVO runningTriggerVO = null;
			com.alvoria.anno.quest.RunningQuestVO runningQuestVO = null;
			com.alvoria.anno.item.ItemVO item = null;
			com.alvoria.anno.ship.ShipVO ship = null;
			com.alvoria.anno.go.Ship visualShip = null;
			com.alvoria.anno.map.SectorVO sector = null;
			com.alvoria.anno.trade.TradeContainerVO harbourSlot = null;
			com.alvoria.anno.ship.ShipSlotVO shipSlot = null;
			int xOffset = 0;
			int yOffset = 0;
			flash.geom.Rectangle scrollBorders = null;
			com.alvoria.anno.street.StreetListVO streetList = null;
			com.alvoria.anno.genericcurrency.GenericCurrencyVO genericCurrency = null;
            com.alvoria.anno.dailyloginreward.DailyLoginRewardVO dailyLoginReward = null;
			haveToInformAboutInhabitantsChange = false;
			haveToInformAboutNeedsOrConsumptionsChange = false;
			{
				global::System.Collections.Generic.List<ComponentVO>.Enumerator componentEnumerator = flash.Object.GetForEachEnumerator(_componentDataListVO);
				while (flash.Object.GetValueFromEnumerator(ref componentEnumerator, ref component)) {
					switch (flash.Object.EvaluateSwitch<global::com.alvoria.anno.components.ComponentTypes>(component.componentId, global::com.alvoria.anno.components.ComponentTypes.INHABITANT, global::com.alvoria.anno.components.ComponentTypes.MYSTERY_BOX, global::com.alvoria.anno.components.ComponentTypes.EXPLORATION_STEP, global::com.alvoria.anno.components.ComponentTypes.WALLY_REFERENCE, global::com.alvoria.anno.components.ComponentTypes.FRIEND, global::com.alvoria.anno.components.ComponentTypes.SENT_MAIL, global::com.alvoria.anno.components.ComponentTypes.ZONE_DATA, global::com.alvoria.anno.components.ComponentTypes.RECEIVED_MAIL, global::com.alvoria.anno.components.ComponentTypes.BUILDING, global::com.alvoria.anno.components.ComponentTypes.ECONOMIC_STATISTICS, global::com.alvoria.anno.components.ComponentTypes.ISLAND_OVERVIEW, global::com.alvoria.anno.components.ComponentTypes.POPULATION, global::com.alvoria.anno.components.ComponentTypes.PLAYER, global::com.alvoria.anno.components.ComponentTypes.PRODUCTION, global::com.alvoria.anno.components.ComponentTypes.NEED, global::com.alvoria.anno.components.ComponentTypes.POPULATION_CONSUMPTION, global::com.alvoria.anno.components.ComponentTypes.QUEST, global::com.alvoria.anno.components.ComponentTypes.RUNNING_ACHIEVEMENT, global::com.alvoria.anno.components.ComponentTypes.RUNNING_ACHIEVEMENT_TRIGGER, global::com.alvoria.anno.components.ComponentTypes.TRIGGER, global::com.alvoria.anno.components.ComponentTypes.ACHIEVEMENT, global::com.alvoria.anno.components.ComponentTypes.ISLAND_OVERVIEW, global::com.alvoria.anno.components.ComponentTypes.PENDING_ISLAND, global::com.alvoria.anno.components.ComponentTypes.ITEM, global::com.alvoria.anno.components.ComponentTypes.SHIP, global::com.alvoria.anno.components.ComponentTypes.CLIENT_SETTINGS, global::com.alvoria.anno.components.ComponentTypes.ISLAND_DATA, global::com.alvoria.anno.components.ComponentTypes.ISLAND_SLOT, global::com.alvoria.anno.components.ComponentTypes.ADVENTURE_SLOT, global::com.alvoria.anno.components.ComponentTypes.SECTOR, global::com.alvoria.anno.components.ComponentTypes.TRANSFER_ROUTE, global::com.alvoria.anno.components.ComponentTypes.PIER, global::com.alvoria.anno.components.ComponentTypes.USER_NOTIFICATION, global::com.alvoria.anno.components.ComponentTypes.ITEM_PRODUCTION, global::com.alvoria.anno.components.ComponentTypes.TRADE_CONTAINER, global::com.alvoria.anno.components.ComponentTypes.SHIP_SLOT, global::com.alvoria.anno.components.ComponentTypes.INFLUENCE_CACHE, global::com.alvoria.anno.components.ComponentTypes.PASSIVE_INFLUENCE_CACHE, global::com.alvoria.anno.components.ComponentTypes.GOODS_CONTAINER, global::com.alvoria.anno.components.ComponentTypes.STREET_LIST, global::com.alvoria.anno.components.ComponentTypes.GENERIC_CURRENCY, global::com.alvoria.anno.components.ComponentTypes.DAILY_LOGIN_REWARD, global::com.alvoria.anno.components.ComponentTypes.MONUMENT_BUILDUP_SLOT, global::com.alvoria.anno.components.ComponentTypes.MONUMENT_COLLECTION_SLOT, global::com.alvoria.anno.components.ComponentTypes.MONUMENT_CONSTRUCTOR_SLOT, global::com.alvoria.anno.components.ComponentTypes.LEAF)) {
						// An inhabitant is attached to its parent building's data. It is dropped
						// silently if the parent entity is missing or is not a BuildingVO, because
						// the as-cast then yields null.
						case 0:
							building = this.mGeneralInterface.mComponentController.getComponentDataForEntityNr(component.parentEntityNr) as com.alvoria.anno.building.BuildingVO;
							if (flash.Object.AreNotEqual(building, null)) {
								building.setInhabitants(component as com.alvoria.anno.population.InhabitantVO);
							}
							break;
						case 1:
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("MysteryBoxOpened", component);
							break;
						case 2:
							explorationStep = component as com.alvoria.anno.map.ExplorationStepVO;
							ui.updateExplorationSpotStatus(explorationStep);
							break;
						case 3:
							wallyReference = component as com.alvoria.anno.wally.WallyReferenceVO;
							com.alvoria.anno.wally.WallyController.updateReference(wallyReference);
							break;
						case 4:
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("friendAddOrUpdate", component);
							break;
						case 5:
							com.alvoria.anno.gui.model.MailProxy.getInstance().addMailToOutbox(component as com.alvoria.anno.mail.SentMailVO);
							break;
						// Zone data refreshes the sector exploration times and copies its guild
						// house flag to GuildProxy.
						case 6:
							zoneData = component as com.alvoria.anno.zone.ZoneDataVO;
							com.alvoria.anno.gui.model.SectorProxy.getInstance().updateSectorExplorationTimes();
							com.alvoria.anno.gui.model.GuildProxy.getInstance().setPlayerGuildHouseStatus(zoneData.guildHousePresent);
							break;
						case 7:
							com.alvoria.anno.gui.model.MailProxy.getInstance().addMailToInbox(component as com.alvoria.anno.mail.ReceivedMailVO);
							break;
						case 8:
							com.alvoria.anno.gui.model.ZoneProxy.updateBuilding(component as com.alvoria.anno.building.BuildingVO);
							break;
						case 9:
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("EconomicStatisticsChanged", component);
							break;
						// The inhabitants flag is set only when this overview is for the island
						// being shown and the shown zone id equals the player's ID. The proxy is
						// updated in either case.
						case 10:
							islandOverview = component as com.alvoria.anno.island.IslandOverviewVO;
							if (islandOverview.islandID == ui.mVisibleIslandId && ui.mVisibleZoneId == ui.mPlayerVO.playerID) {
								haveToInformAboutInhabitantsChange = true;
							}
							com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateIsland(islandOverview);
							break;
						case 11:
							haveToInformAboutInhabitantsChange = true;
							break;
						case 12:
							playerVO = component as com.alvoria.anno.player.PlayerVO;
							ui.updatePlayerVO(playerVO);
							break;
						// The notification goes out first. Then the production is pushed to the
						// visual building of the parent, but only if both the parent component and
						// its visual building exist.
						case 13:
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("ProductionChanged", component);
							existingComponent = this.mGeneralInterface.mComponentController.getComponentDataForEntityNr(component.parentEntityNr);
							if (flash.Object.AreNotEqual(existingComponent, null)) {
								building = existingComponent as com.alvoria.anno.building.BuildingVO;
								visualBuilding = com.alvoria.anno.clientlogic.BuildingController.getBuildingFromComponent(building);
								if (flash.Object.AreNotEqual(visualBuilding, null)) {
									visualBuilding.setProductionVO(component as com.alvoria.anno.production.ProductionVO);
								}
							}
							break;
						case 14:
						case 15:
							haveToInformAboutNeedsOrConsumptionsChange = true;
							break;
						// After the quest is updated, the notification carries the full QUEST list
						// of the zone component controller, not only this quest.
						case 16:
							com.alvoria.anno.gui.model.QuestSystemProxy.getInstance().updateQuest(component as com.alvoria.anno.quest.RunningQuestVO, true);
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("QuestListServerUpdateChanged", ui.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.QUEST));
							break;
						case 17:
							com.alvoria.anno.gui.model.QuestSystemProxy.getInstance().updateAchievementFromRunningVO(component as com.alvoria.anno.achievement.RunningAchievementVO, true);
							break;
						case 18:
							com.alvoria.anno.gui.model.QuestSystemProxy.getInstance().achievementTriggerChanged(component as com.alvoria.anno.achievement.RunningAchievementTriggerVO);
							break;
						// A trigger's parent quest is looked up in the zone controller. If it is
						// missing or is not a RunningQuestVO, triggerChanged receives null for the
						// quest.
						case 19:
							runningTriggerVO = component as com.alvoria.anno.trigger.RunningTriggerVO;
							runningQuestVO = ui.mComponentController_Zone.getComponentDataForEntityNr(runningTriggerVO.parentEntityNr) as com.alvoria.anno.quest.RunningQuestVO;
							com.alvoria.anno.gui.model.QuestSystemProxy.getInstance().triggerChanged(runningQuestVO, runningTriggerVO);
							break;
						// An achievement change first recomputes the clickable buildings and which
						// tech tree leaves can be unlocked, and only then updates the achievement
						// itself.
						case 20:
							com.alvoria.anno.gui.model.ZoneProxy.updateClickableBuildings();
							com.alvoria.anno.gui.model.TechTreeProxy.getInstance().updateLeavesUnlockableState();
							com.alvoria.anno.gui.model.QuestSystemProxy.getInstance().updateAchievementFromAchievementVO(component as com.alvoria.anno.achievement.AchievementVO, true);
							break;
						case 21:
							com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateIsland(component as com.alvoria.anno.island.IslandOverviewVO);
							break;
						case 22:
							com.alvoria.anno.gui.model.ZoneProxy.getInstance().updatePendingIsland(component as com.alvoria.anno.island.PendingIslandVO);
							break;
						// As in executeDeleteEvent, items only reach ZoneProxy for zone
						// components, here with false.
						case 23:
							if (_zoneComponent) {
								item = component as com.alvoria.anno.item.ItemVO;
								com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateItem(item, false);
							}
							break;
						// updateVisualShip returns the visual ship that the info layer update
						// takes, so the two calls must stay in this order. The GUI entry is
						// updated last.
						case 24:
							ship = component as com.alvoria.anno.ship.ShipVO;
							visualShip = this.mGeneralInterface.mShipController.updateVisualShip(ship);
							this.mGeneralInterface.mShipController.updateShipInfoLayer(visualShip, ship.state);
							com.alvoria.anno.gui.model.ShipProxy.getInstance().updateShipGVO(component as com.alvoria.anno.ship.ShipVO);
							break;
						// The settings component is handed to ZoneProxy. OptionsProxy then reads
						// ui.mClientSettings rather than the component itself.
						case 25:
							com.alvoria.anno.gui.model.ZoneProxy.updateClientSettings(component as com.alvoria.anno.settings.ClientSettingsVO);
							com.alvoria.anno.gui.model.OptionsProxy.getInstance().updateOptionsFromServer(ui.mClientSettings);
							break;
						case 26:
							com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateActualIslandGVO(component as com.alvoria.anno.island.IslandDataVO);
							break;
						case 27:
							com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateIslandList();
							break;
						case 28:
							com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateAdventureIslandList();
							break;
						// A sector updates its status and the GUI. A timer notification with the
						// explore-sector task follows only while discovery is in progress and such
						// a task exists.
						case 29:
							sector = component as com.alvoria.anno.map.SectorVO;
							ui.updateSectorStatus(sector);
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("sectorUpdateGui", sector);
							if (sector.status == com.alvoria.anno.map.SectorStatus.DISCOVERY_IN_PROGRESS && ui.getExploreSectorTask(sector.id) != null) {
								com.alvoria.anno.gui.ApplicationFacade.sendNotification("sectorStartTimer", ui.getExploreSectorTask(sector.id));
							}
							break;
						case 30:
							com.alvoria.anno.gui.model.ZoneProxy.getInstance().updateRouteList();
							break;
						case 31:
							com.alvoria.anno.pier.PierController.updatePier(component as com.alvoria.anno.ship.PierVO);
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("PierChanged");
							break;
						case 32:
							com.alvoria.anno.gui.model.ZoneProxy.getInstance().addUserNotification(component as com.alvoria.anno.usernotification.UserNotificationVO);
							break;
						case 33:
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("ItemProductionChanged", component as com.alvoria.anno.itemproduction.ItemProductionVO);
							break;
						case 34:
							harbourSlot = component as com.alvoria.anno.trade.TradeContainerVO;
							com.alvoria.anno.gui.model.TradeProxy.getInstance().updateHarbourSlotGVO(component as com.alvoria.anno.trade.TradeContainerVO);
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("HarbourSlotChanged", component as com.alvoria.anno.trade.TradeContainerVO);
							break;
						// Widens the zoom scroll borders so they include the slot position shifted
						// by the map's minimum X and Y. Example: left 10, minX 5 and positionX 3
						// give a new left of min(10, 8) = 8, while right 40 stays at max(40, 8) =
						// 40. Borders that already cover the point stay unchanged.
						case 35:
							shipSlot = component as com.alvoria.anno.ship.ShipSlotVO;
							if (flash.Object.AreNotEqual(shipSlot, null)) {
								xOffset = ui.mIsoDataMap.mMapPos.minX;
								yOffset = ui.mIsoDataMap.mMapPos.minY;
								scrollBorders = ui.mZoom.getScrollBorders();
								scrollBorders.left = flash.Math.min(scrollBorders.left, shipSlot.positionX + xOffset);
								scrollBorders.top = flash.Math.min(scrollBorders.top, shipSlot.positionY + yOffset);
								scrollBorders.right = flash.Math.max(scrollBorders.right, shipSlot.positionX + xOffset);
								scrollBorders.bottom = flash.Math.max(scrollBorders.bottom, shipSlot.positionY + yOffset);
								ui.mZoom.setScrollBorders(scrollBorders);
							}
							break;
						case 36:
							existingComponent = ui.mComponentController.getComponentDataForEntityNr(component.parentEntityNr);
							if (flash.Object.AreNotEqual(existingComponent, null)) {
								visualBuilding = com.alvoria.anno.clientlogic.BuildingController.getBuildingFromComponent(existingComponent as com.alvoria.anno.building.BuildingVO);
								if (flash.Object.AreNotEqual(visualBuilding, null)) {
									visualBuilding.setInfluenceCache(component as com.alvoria.anno.influencearea.InfluenceCacheVO);
								}
							}
							break;
						case 37:
							existingComponent = ui.mComponentController.getComponentDataForEntityNr(component.parentEntityNr);
							if (flash.Object.AreNotEqual(existingComponent, null)) {
								visualBuilding = com.alvoria.anno.clientlogic.BuildingController.getBuildingFromComponent(existingComponent as com.alvoria.anno.building.BuildingVO);
								if (flash.Object.AreNotEqual(visualBuilding, null)) {
									visualBuilding.setPassivInfluenceCache(component as com.alvoria.anno.influencearea.PassivInfluenceCacheVO);
								}
							}
							break;
						// Goods are only updated while a GoodsProxy instance exists.
						case 38:
							if (flash.Object.AreNotEqual(com.alvoria.anno.gui.model.GoodsProxy.getInstance(), null)) {
								com.alvoria.anno.gui.model.GoodsProxy.getInstance().updateGoods(component as com.alvoria.anno.good.GoodsContainerVO);
							}
							break;
						// The cast result is checked for null before the street list goes to the
						// street controller.
						case 39:
							streetList = component as com.alvoria.anno.street.StreetListVO;
							if (flash.Object.AreNotEqual(streetList, null)) {
								this.mGeneralInterface.mStreetController.fixStreetFromStreetList(streetList);
							}
							break;
						case 40:
							genericCurrency = component as com.alvoria.anno.genericcurrency.GenericCurrencyVO;
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("GenericCurrencyChanged", genericCurrency);
							break;
						case 41:
							dailyLoginReward = component as com.alvoria.anno.dailyloginreward.DailyLoginRewardVO;
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("DailyLoginRewardChanged", dailyLoginReward);
							break;
						// Monument slot notifications carry no payload.
						case 42:
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("MonumentBuildup SlotChanged");
							building = ui.mComponentController.getComponentDataForEntityNr(component.parentEntityNr) as com.alvoria.anno.building.BuildingVO;
							break;
						case 43:
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("MonumentConstructionSlotChanged");
							building = ui.mComponentController.getComponentDataForEntityNr(component.parentEntityNr) as com.alvoria.anno.building.BuildingVO;
							break;
						case 44:
							com.alvoria.anno.gui.ApplicationFacade.sendNotification("MonumentConstructorSlotChanged");
							break;
						case 45:
							com.alvoria.anno.gui.model.TechTreeProxy.getInstance().updateLeaves();
							break;
					}
				}
			}
			// Each flag leads to at most one notification per batch, sent after every component
			// has been handled.
			if (haveToInformAboutInhabitantsChange) {
				com.alvoria.anno.gui.ApplicationFacade.sendNotification("InhabitantsChanged");
			}
			if (haveToInformAboutNeedsOrConsumptionsChange) {
				com.alvoria.anno.gui.ApplicationFacade.sendNotification("NeedOrConsumptionChanged");
			}
		}
	}
}
