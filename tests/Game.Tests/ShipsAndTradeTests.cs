using System;
using System.Collections;
using System.Reflection;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.gui;
using com.alvoria.anno.map;
using com.alvoria.anno.player;
using com.alvoria.anno.ship;
using com.alvoria.anno.task;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using RalroTix.Gui;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// A screen as its prefab would hold it: a blank placeholder (the engine stand-in's rule) with
	/// the view.
	/// </summary>
	public static class BlankScreen
	{
		public static T make<T>(UiView description, Action<T> prepare = null) where T : Component
		{
			GameObject go = Placeholder.create(typeof(T).Name);
			go.SetActive(false);
			T view = go.AddComponent<T>();
			if (view is UiViewBehaviour screen)
			{
				screen.viewDescription = description;
			}
			prepare?.Invoke(view);
			go.SetActive(true);
			return view;
		}
	}

	/// <summary>
	/// Item production, ships, routes, exploration and trade (jobs 10 to 12) through the facade, the
	/// screens' mediators and proxies, the client's messages and the server stand-in.
	/// </summary>
	[Collection("Engine")]
	public class ShipsAndTradeTests : EngineTest
	{
		private readonly GameServer mServer;

		private class NoFsm : RalroTix.FSM.IFSM
		{
			public void signal(Enum sig) { }
			public void signal(Enum sig, object obj) { }
		}

		public ShipsAndTradeTests()
		{
			lock (typeof(UiLayerTests))
			{
				if (ApplicationFacade.instance == null)
				{
					UnityEngine.Resources.folder = ShippedResources.folder();
					ApplicationFacade.startup();
				}
			}
			new AOT.Commands.RegisterProxies().enter(new NoFsm(), null);
			UiLayoutTreeInstance.layoutTree = new AOT.Gui.Tree.UiLayoutTree();
			CoroutineHost.install();
			// On a free port of 127.0.0.1, so other servers on the settings' port do not collide.
			var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			mServer = new GameServer("http://127.0.0.1:" + port + "/");
		}

		public override void Dispose()
		{
			mServer.Dispose();
			com.alvoria.anno.gameobjects.GameSettingsVO.reset();
			foreach (string good in new[] { "wheat", "flour", "bread" })
			{
				@global.buildingsByResource.getInternalDict().Remove(good);
			}
			base.Dispose();
		}

		/// <summary>
		/// The game on the server's home island: the world's zone and the island components given,
		/// on the server and (as the client loads them) on the client, which talks to the server
		/// as the settings' player.
		/// </summary>
		private GeneralInterface startGame(params ComponentVO[] islandComponents)
		{
			new GameObject("tint colors").AddComponent<TintColors>().tintColors = new Color[5];
			com.alvoria.anno.gameobjects.GameSettingsVO.GOODS_MULTIPLIER = 1;
			com.alvoria.anno.gameobjects.GameSettingsVO.goodsAmounts = 10;
			com.alvoria.anno.gameobjects.GameSettingsVO.mSettings = (com.alvoria.anno.settings.SettingsVO)VoXml.read(mServer.world.settings.Element("SettingsVO"));
			GeneralInterface ui = new GeneralInterface();
			@global.ui = ui;
			var goods = new com.alvoria.anno.good.GoodsContainerVO();
			goods.entityNr = mServer.world.home.components.Find(c => c is com.alvoria.anno.good.GoodsContainerVO).entityNr;
			goods.componentId = com.alvoria.anno.components.ComponentTypes.GOODS_CONTAINER;
			goods.parentEntityNr = -1;
			World.put(mServer.world.home.components, goods);
			mServer.world.home.components.AddRange(islandComponents);
			ui.mComponentController_Zone.createNewComponentListFromComponentList(copies(mServer.world.zone));
			ui.mPlayerVO = (PlayerVO)ui.mComponentController_Zone.getFirstComponentData(com.alvoria.anno.components.ComponentTypes.PLAYER);
			ui.mVisibleZoneId = ui.mPlayerVO.playerID;
			ui.mVisibleIslandId = mServer.world.home.id;
			ui.mComponentController.createNewComponentListFromComponentList(copies(mServer.world.home.components));
			com.alvoria.anno.gui.model.GoodsProxy.getInstance().updateGoods((com.alvoria.anno.good.GoodsContainerVO)ui.mComponentController.getFirstComponentData(com.alvoria.anno.components.ComponentTypes.GOODS_CONTAINER));
			com.alvoria.anno.communication.ConnectionParameters.createFromDefinitions().setGlobals();
			com.alvoria.anno.serverstate.ConnectionManager.GetInstance().dsoAuthUser = mServer.world.player.id;
			com.alvoria.anno.serverstate.ConnectionManager.GetInstance().dsoAuthToken = mServer.world.player.token;
			ui.mClientMessages.mLastResultServerName = mServer.url + GameServer.AMF_PATH;
			return ui;
		}

		private static flash.Vector<ComponentVO> copies(System.Collections.Generic.List<ComponentVO> components)
		{
			var copy = new flash.Vector<ComponentVO>();
			foreach (ComponentVO component in components)
			{
				copy.push((ComponentVO)((com.alvoria.anno.Duplicable)component).duplicate());
			}
			return copy;
		}

		/// <summary>
		/// Runs the game until the server's answers have come back and are applied.
		/// </summary>
		private static void runUntil(Func<bool> done)
		{
			for (int i = 0; i < 1000 && !done(); i++)
			{
				PlayerLoop.step();
				@global.ui.compute();
				System.Threading.Thread.Sleep(5);
			}
			Assert.True(done());
		}

		/// <summary>
		/// A table of the game's definitions, which the settings stream fills.
		/// </summary>
		private static flash.utils.Dictionary setting(string table)
		{
			return (flash.utils.Dictionary)typeof(com.alvoria.anno.gameobjects.GameSettingsVO)
				.GetField(table, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
		}

		private static com.alvoria.anno.go.Building building(int entityNr, string definitionName)
		{
			var definition = new com.alvoria.anno.building.BuildingDefinitionVO();
			definition.name = definitionName;
			var vo = new com.alvoria.anno.building.BuildingVO();
			vo.entityNr = entityNr;
			vo.componentId = com.alvoria.anno.components.ComponentTypes.BUILDING;
			vo.buildingDefinition = definition;
			var go = new com.alvoria.anno.go.Building();
			go.setBuildingVO(vo);
			return go;
		}

		private static com.alvoria.anno.itemproduction.ProductionItemVO productionItem(int id, string name, double coins)
		{
			var definition = new com.alvoria.anno.item.ItemDefinitionVO();
			definition.id = id;
			definition.name = name;
			definition.limit = -1;
			setting("map_ItemDefinitionID_ItemDefinition")[id] = definition;
			var item = new com.alvoria.anno.itemproduction.ProductionItemVO();
			item.id = id;
			item.name = name;
			item.civLevel = string.Empty;
			item.visibleLevel = string.Empty;
			item.producible = true;
			item.productionTime = 60;
			item.displayIcon = name;
			item.itemDescription = new com.alvoria.anno.item.ItemDescriptionVO();
			item.itemDescription.data = new com.alvoria.anno.item.ItemDataVO();
			item.itemDescription.data.itemDefinitionId = id;
			item.itemDescription.data.amount = 1;
			item.itemDescription.data.itemQuality = com.alvoria.anno.item.ItemQuality.A;
			item.costs = new com.alvoria.anno.cost.CostContainerVO();
			var cost = new com.alvoria.anno.cost.CostEntryVO();
			cost.type = com.alvoria.anno.cost.CostType.COINS;
			cost.amount = coins;
			item.costs.list.push(cost);
			return item;
		}

		[Fact]
		public void ItemProducerScreenPlacesAnOrder()
		{
			var producer = building(50, "h_s_item_producer");
			GeneralInterface ui = startGame(producer.mBuildingVO);
			BlankScreen.make<InventoryView>(UiView.Inventory);
			ItemProducerScreenView view = BlankScreen.make<ItemProducerScreenView>(UiView.ITEM_PRODUCTION_SCREEN);
			var info = new ProductionInfo();
			info.productionBuilding = producer;
			info.availableItems = new System.Collections.Generic.List<com.alvoria.anno.itemproduction.ProductionItemVO> { productionItem(2100, "anchor", 2000) };
			info.separators = new System.Collections.Generic.List<ItemProducerScreenView.ItemProducerItemSeparatorDescription>();
			useLayoutWith(UiView.ITEM_PRODUCTION_SCREEN);
			UiView.ITEM_PRODUCTION_SCREEN.requestShow(info);

			Assert.True(view.expander.isExpanded());
			Assert.Single(view.items.itemViews);
			ItemProducerItemView row = view.items.itemViews[0];
			row.increaseAmount();
			row.increaseAmount();
			Assert.True(view.produceButton.isExpanded());
			row.increaseAmount();
			Assert.False(view.produceButton.isExpanded());
			row.decreaseAmount();
			view.produceItem();
			Assert.False(view.expander.isExpanded());
			var pending = (PendingItemProductionMediator)ApplicationFacade.instance.retrieveMediator(PendingItemProductionMediator.NAME);
			Assert.True(pending.isInPendingState(50));
			runUntil(() => pending.isProducing(50));
			var production = com.alvoria.anno.gui.model.ItemProductionProxy.getInstance().getItemProduction(50);
			Assert.Equal(2100, production.itemProductionOrderVO.productionItemID);
			Assert.Equal(2, production.itemProductionOrderVO.amount);
		}

		[Fact]
		public void ShipBuilderBuildsATradeShipAtTheShipyard()
		{
			var shipyard = building(60, "h_shipyard");
			GeneralInterface ui = startGame(shipyard.mBuildingVO);
			var config = new com.alvoria.anno.itemproduction.ProductionConfigurationVO();
			config.productionFacilityName = "h_shipyard";
			config.productionItems = new flash.Vector<com.alvoria.anno.itemproduction.ProductionItemVO>();
			config.productionItems.push(productionItem(2201, "trader1", 50));
			com.alvoria.anno.gameobjects.GameSettingsVO.map_BuildingName_ProductionConfigurationVO["h_shipyard"] = config;
			var ship = new com.alvoria.anno.ship.ShipDefinitionVO();
			ship.id = 3;
			ship.name = "trader1";
			ship.taskType = com.alvoria.anno.task.TaskType.PLAYER_TRADE;
			ship.size = com.alvoria.anno.ship.ShipSize.SMALL;
			com.alvoria.anno.gameobjects.GameSettingsVO.mShipDefinitions[3] = ship;
			com.alvoria.anno.gameobjects.GameSettingsVO.mMainTaskDefinitions[ship.taskType] = com.alvoria.anno.task.TaskCategory.TRADE;
			ShipBuilderView view = BlankScreen.make<ShipBuilderView>(UiView.ShipConstructionPanel);

			var launch = new ShipBuilderLaunchData { building = shipyard, shipType = ShipBuilderView.ShipType.TRADE };
			ApplicationFacade.sendUiNotification(UiView.ShipConstructionPanel, UiNotification.Type.SHOW, launch);

			view.advanceState();
			Assert.Equal((int)ShipBuilderView.States.COSTS, view.stateManager.currentState);
			Assert.True(view.buildButtonActive.activeSelf);
			view.build();
			runUntil(() => com.alvoria.anno.gui.model.ItemProductionProxy.getInstance().getItemProduction(60) != null);
			Assert.Equal(2201, com.alvoria.anno.gui.model.ItemProductionProxy.getInstance().getItemProduction(60).itemProductionOrderVO.productionItemID);
		}

		/// <summary>
		/// One layout above the start layout, whose auto-active group holds the given screens.
		/// </summary>
		private static void useLayoutWith(params UiView[] views)
		{
			var tree = new AOT.Gui.Tree.UiLayoutTree();
			var layout = new AOT.Gui.Tree.UiLayout("jobs", 1f, true);
			var group = new AOT.Gui.Tree.UiLayoutGroup("jobsGroup", true);
			foreach (UiView view in views)
			{
				group.addView((int)view);
			}
			tree.addLayout(layout);
			tree.addGroupToLayout(layout, group);
			var stateMediator = (UiViewStateMediator)ApplicationFacade.instance.retrieveMediator(UiViewStateMediator.NAME);
			stateMediator.layoutController.reset(tree);
		}

		private static SectorVO sector(int entityNr, int id, double coins)
		{
			var sector = new SectorVO();
			sector.entityNr = entityNr;
			sector.componentId = com.alvoria.anno.components.ComponentTypes.SECTOR;
			sector.id = id;
			sector.status = SectorStatus.NOT_DISCOVERED;
			sector.baseExplorationTime = 300;
			sector.instantBuyCost = 10;
			sector.definition = new SectorDefinitionVO();
			sector.definition.prerequisites = new flash.Vector<com.alvoria.anno.trigger.TriggerDefinitionVO>();
			sector.explorationCost = new com.alvoria.anno.cost.CostContainerVO();
			var cost = new com.alvoria.anno.cost.CostEntryVO();
			cost.type = com.alvoria.anno.cost.CostType.COINS;
			cost.amount = coins;
			sector.explorationCost.list.push(cost);
			sector.definition.explorationCost = sector.explorationCost;
			sector.definition.status = SectorStatus.NOT_DISCOVERED;
			return sector;
		}

		[Fact]
		public void ExplorationScreenExploresTheSelectedSector()
		{
			GeneralInterface ui = startGame(sector(70, 2, 1000), sector(71, 3, 9000));
			ExplorationView view = BlankScreen.make<ExplorationView>(UiView.EXPLORATION, v =>
			{
				foreach (ExplorationView.ExplorationCost cost in v.costs)
				{
					new GameObject("icon").transform.parent = cost.costIcon.transform;
				}
				foreach (GameObject button in v.buySectorButtons)
				{
					button.AddComponent<UIButtonMessage>();
				}
			});
			useLayoutWith(UiView.EXPLORATION);
			ApplicationFacade.sendNotification("sectorInitProxy", ui.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.SECTOR));
			ApplicationFacade.sendNotification("GlobalPlayerDataInitialized", ui.mPlayerVO);
			ApplicationFacade.sendNotification("GoodsInitialized", new com.alvoria.anno.good.GoodsContainerVO());

			ui.selectSector((SectorVO)ui.mComponentController.getComponentDataForEntityNr(71));
			Assert.True(view.visible);
			Assert.False(view.allowExploring);
			ui.selectSector((SectorVO)ui.mComponentController.getComponentDataForEntityNr(70));
			Assert.True(view.allowExploring);

			view.onExploreSectorClicked();
			runUntil(() => ui.mSectorState.Length > 2 && ui.mSectorState[2] == SectorStatus.DISCOVERY_IN_PROGRESS);
			Assert.False(view.visible);
			Assert.NotNull(ui.getExploreSectorTask(2));
		}

		/// <summary>
		/// A ship of the player's zone (on the server and the client), with its definition.
		/// </summary>
		private ShipVO ship(GeneralInterface ui, int entityNr, TaskType taskType, TaskCategory category)
		{
			var definition = new ShipDefinitionVO();
			definition.id = entityNr;
			definition.name = "ship" + entityNr;
			definition.taskType = taskType;
			definition.size = ShipSize.SMALL;
			definition.capacity = 100;
			definition.layerInfos = new ShipLayerDefinitionVO();
			definition.layerInfos.list = new flash.Vector<ShipDirectionDefinitionVO>();
			com.alvoria.anno.gameobjects.GameSettingsVO.mShipDefinitions[entityNr] = definition;
			var task = new TaskDefinitionVO();
			task.id = entityNr;
			task.category = category;
			task.type = taskType;
			com.alvoria.anno.gameobjects.GameSettingsVO.mTaskDefinitions.push(task);
			var ship = new ShipVO();
			ship.entityNr = entityNr;
			ship.componentId = com.alvoria.anno.components.ComponentTypes.SHIP;
			ship.state = ShipState.WAITING_AT_HOME_PORT;
			ship.cargo = new flash.Vector<com.alvoria.anno.good.GoodVO>();
			ship.visualShip = new VisualShipVO();
			ship.visualShip.definitionId = entityNr;
			ship.visualShip.name = definition.name;
			ship.visualShip.task = taskType;
			ship.visualShip.capacity = 100;
			mServer.world.zone.Add(ship);
			var onClient = copies(new System.Collections.Generic.List<ComponentVO> { ship });
			ui.mComponentController_Zone.updateComponentListFromComponentDataList(onClient, "zone");
			ui.mComponentEventExecutor.executeEvents(true, onClient, com.alvoria.anno.communication.COMMAND.GET_ZONE_DATA);
			return ship;
		}

		[Fact]
		public void RouteWizardStartsATransferRouteWithAnOwnShip()
		{
			GeneralInterface ui = startGame();
			ship(ui, 80, TaskType.TRANSFER_SMALL, TaskCategory.TRANSFER);
			BlankScreen.make<RouteWizardView>(UiView.ItemProducerRoutePlanner);
			var wizard = (RouteWizardMediator)ApplicationFacade.instance.retrieveMediator(RouteWizardMediator.NAME);
			var route = new RouteGVO();
			route.name = "wood run";
			route.ship = com.alvoria.anno.gui.model.ShipProxy.getInstance().findShipGVO(80);
			route.startIsland = new IslandGVO(1, "Home");
			route.targetIsland = new IslandGVO(2, "Second");

			wizard.onTradeRouteCreated(route);

			var routes = com.alvoria.anno.gui.model.ZoneProxy.getInstance().getRouteList();
			runUntil(() => routes.Length == 1);
			var started = (RouteGVO)routes.getItemAt(0);
			Assert.Equal("wood run", started.name);
			Assert.Same(route.ship, started.ship);
			Assert.False(route.ship.anchored);
		}

		private static com.alvoria.anno.trade.TradeContainerVO harbourSlot(int entityNr)
		{
			var slot = new com.alvoria.anno.trade.TradeContainerVO();
			slot.entityNr = entityNr;
			slot.componentId = com.alvoria.anno.components.ComponentTypes.TRADE_CONTAINER;
			slot.role = com.alvoria.anno.trade.TradeRole.NONE;
			return slot;
		}

		/// <summary>
		/// The harbourmaster with the island's pier slots, the first one picked.
		/// </summary>
		private static DetailHarbourmasterView harbourmaster(GeneralInterface ui)
		{
			var view = BlankScreen.make<DetailHarbourmasterView>(UiView.NONE);
			ui.mComponentEventExecutor.executeEvents(false, ui.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.TRADE_CONTAINER), com.alvoria.anno.communication.COMMAND.GET_ZONE_DATA);
			view.pierItems.itemViews[0].onClicked();
			return view;
		}

		[Fact]
		public void TradingScreenBuysAnOfferIntoThePickedPierSlot()
		{
			var wood = new com.alvoria.anno.good.GoodDefinitionVO();
			wood.id = 5;
			wood.name = "wood";
			setting("map_ID_GoodDefinition")[5] = wood;
			GeneralInterface ui = startGame(harbourSlot(90));
			ship(ui, 81, TaskType.PLAYER_TRADE, TaskCategory.TRADE);
			mServer.world.trades.Add(new com.alvoria.anno.trade.TradeInfoVO
			{
				interServerId = new com.alvoria.anno.interserver.data.vo.InterServerDataID { sourcePlayerId = 5, uuid = "offer" },
				type = com.alvoria.anno.trade.TradeRole.OFFER,
				tradeId = 5,
				amount = 50,
				costs = 200,
				owner = new com.alvoria.anno.trade.PlayerInfoVO { playerId = 5, name = "Merchant", online = OnlineState.ONLINE, monumentConstructionIslands = new flash.Vector<int>() },
			});
			DetailHarbourmasterView pier = harbourmaster(ui);
			var screen = BlankScreen.make<PlayerTradingScreenView>(UiView.PlayerTradeScreen);
			var trading = (PlayerTradingScreenMediator)ApplicationFacade.instance.retrieveMediator(PlayerTradingScreenMediator.NAME);
			ApplicationFacade.sendNotification("GlobalPlayerDataInitialized", ui.mPlayerVO);
			ApplicationFacade.sendUiNotification(UiView.PlayerTradeScreen, UiNotification.Type.SHOW, "buy");

			trading.onGoodSelected(new MarketHouseItemGVO { id = 5, resource = "wood" });
			runUntil(() => screen.vendorItems.items.Count == 1);
			trading.onVendorSelected(com.alvoria.anno.gui.model.TradeProxy.getInstance().trades.getItemAt(0) as TradeItemGVO);
			trading.onShipSelected(com.alvoria.anno.gui.model.ShipProxy.getInstance().findShipGVO(81));
			screen.buyAmountSelectionView.onSubmitAmount("40");
			Assert.False(screen.buyAmountSelectionView.buyButtonEnabled.activeSelf);
			screen.buyAmountSelectionView.onSubmitAmount("20");
			Assert.True(screen.buyAmountSelectionView.buyButtonEnabled.activeSelf);
			screen.onConfirmBuyTrade();

			runUntil(() => pier.pierItems.itemViews[0].itemState == PierState.BUYING);
			Assert.Equal(30, mServer.world.trades[0].amount);
		}

		[Fact]
		public void StoppedProductionFreesTheProducerOnceTheServerConfirms()
		{
			var producer = building(51, "h_s_item_producer");
			GeneralInterface ui = startGame(producer.mBuildingVO);
			var proxy = com.alvoria.anno.gui.model.ItemProductionProxy.getInstance();
			var pending = (PendingItemProductionMediator)ApplicationFacade.instance.retrieveMediator(PendingItemProductionMediator.NAME);
			var order = new com.alvoria.anno.itemproduction.ItemProductionOrderVO { productionFacilityName = "h_s_item_producer", productionItemID = 2100, amount = 1 };
			proxy.placeProductionOrder(order, 51);
			runUntil(() => pending.isProducing(51));

			proxy.stopProductionOrder(order, 51);
			Assert.True(pending.isInPendingState(51));
			runUntil(() => pending.isIdle(51));
			Assert.Null(proxy.getItemProduction(51));
		}

		[Fact]
		public void ARouteWithAShipThatIsNotThePlayersIsNotStarted()
		{
			GeneralInterface ui = startGame();
			ShipVO borrowed = ship(ui, 82, TaskType.TRANSFER_SMALL, TaskCategory.TRANSFER);
			borrowed.visualShip.flags = ShipFlags.TEMP_COPY.bitMask;
			ui.mComponentEventExecutor.executeEvents(true, copies(new System.Collections.Generic.List<ComponentVO> { borrowed }), com.alvoria.anno.communication.COMMAND.GET_ZONE_DATA);
			var route = new RouteGVO();
			route.ship = com.alvoria.anno.gui.model.ShipProxy.getInstance().findShipGVO(82);
			route.startIsland = new IslandGVO(1, "Home");
			route.targetIsland = new IslandGVO(2, "Second");

			Assert.Equal(com.alvoria.anno.enums.ErrorCodes.TASK_INVALID_ACTOR, com.alvoria.anno.gui.model.ZoneProxy.getInstance().createTransportRoute(route));
			Assert.DoesNotContain(mServer.world.zone, c => c is TradeRouteVO);
		}

		/// <summary>
		/// An offer goes into a free pier slot only; cancelling it takes it off the market and leaves
		/// its goods in the slot until they are dropped.
		/// </summary>
		[Fact]
		public void ASellOfferTakesAFreePierSlotUntilCancelledAndDropped()
		{
			GeneralInterface ui = startGame(harbourSlot(91));
			DetailHarbourmasterView pier = harbourmaster(ui);
			var trades = com.alvoria.anno.gui.model.TradeProxy.getInstance();
			var offer = new TradeItemGVO { amountToTrade = 20, price = 3 };
			offer.good.id = 5;

			trades.createOfferAndUpdateHarborSlot(offer);
			runUntil(() => pier.pierItems.itemViews[0].itemState == PierState.SELLING);
			Assert.Single(mServer.world.trades);
			trades.createOfferAndUpdateHarborSlot(offer);
			Assert.Equal(PierState.SELLING, pier.pierItems.itemViews[0].itemState);

			pier.onCancelSelling();
			runUntil(() => pier.pierItems.itemViews[0].itemState == PierState.CARGO_FULL);
			Assert.Empty(mServer.world.trades);
			pier.onDropCargo();
			runUntil(() => pier.pierItems.itemViews[0].itemState == PierState.IDLE);
		}

		[Fact]
		public void AnNpcTraderSellsNoMoreThanItHolds()
		{
			GeneralInterface ui = startGame(harbourSlot(92));
			var trader = new com.alvoria.anno.trade.AITradeVO { entityNr = 93, componentId = com.alvoria.anno.components.ComponentTypes.AI_TRADE, traderId = "npc", amount = 10 };
			ui.mComponentController_Zone.updateComponentListFromComponentDataList(copies(new System.Collections.Generic.List<ComponentVO> { trader }), "zone");

			Assert.Equal(com.alvoria.anno.enums.ErrorCodes.TRADE_TO_LESS_GOODS, com.alvoria.anno.trade.TradeController.acceptNPCTrade(93, 11, 81, 92));
			Assert.Equal(com.alvoria.anno.enums.ErrorCodes.TRADE_CONTAINER_INVALID_OR_MISSING, com.alvoria.anno.trade.TradeController.acceptNPCTrade(93, 10, 81, 94));
		}

		private static com.alvoria.anno.clientlogic.BuildingGVO chainBuilding(int id, string name, string input, string output)
		{
			var definition = new com.alvoria.anno.building.BuildingDefinitionVO();
			definition.id = id;
			definition.name = name;
			definition.type = com.alvoria.anno.building.BuildingType.None;
			com.alvoria.anno.gameobjects.GameSettingsVO.setBuildingDefinition(definition);
			var building = new com.alvoria.anno.clientlogic.BuildingGVO(name);
			if (input != null)
			{
				building.input.push(input);
			}
			building.output = output;
			building.isUnlocked = true;
			building.buildCosts = new mx.collections.ArrayCollection();
			if (output != null)
			{
				var producers = new flash.Vector<com.alvoria.anno.clientlogic.BuildingGVO>();
				producers.push(building);
				@global.buildingsByResource[output] = producers;
			}
			return building;
		}

		/// <summary>
		/// The chain window opens for a building whose chain has a view of its shape, and not for
		/// one whose chain has none.
		/// </summary>
		[Fact]
		public void ProductionChainShowsOnlyChainsItHasAViewFor()
		{
			startGame();
			var view = BlankScreen.make<ProductionChainWindowView>(UiView.ItemProducerProductionChain, v => v.productionChains[0].rawTreeDescription = new byte[] { 1, 1, 1 });
			useLayoutWith(UiView.ItemProducerProductionChain);
			chainBuilding(401, "mill", "wheat", "flour");
			var bakery = chainBuilding(402, "bakery", "flour", "bread");
			var farm = chainBuilding(403, "farm", null, "wheat");

			Assert.False(ProductionChainMediator.tryShowProductionChain(farm, false));
			Assert.True(ProductionChainMediator.tryShowProductionChain(bakery, true));
			Assert.True(UiView.ItemProducerProductionChain.isShown());
			Assert.True(view.productionChains[0].holder.activeSelf);
		}
	}
}
