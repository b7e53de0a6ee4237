using System;
using System.Collections;
using System.Linq;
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
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.trade;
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
	/// Item production, ships, routes, exploration and trade (jobs 10 to 12) on the started program.
	/// </summary>
	public class ShipsAndTradeTests
	{
		private static Building building(int entityNr)
		{
			return com.alvoria.anno.clientlogic.BuildingController.getBuildingFromEntityId(entityNr);
		}

		/// <summary>
		/// The naval engineer's screen, opened for the building as its detail panel opens it: three
		/// anchors (2000 coins each) are more than the player's 5000 coins, two are ordered; the
		/// server records the production and takes the coins.
		/// </summary>
		[Fact]
		public void TheNavalEngineerProducesItems()
		{
			using (var game = new StartedGame())
			{
				var view = UnityEngine.Object.FindObjectOfType<ItemProducerScreenView>();
				var items = (ProductionConfigurationVO)GameSettingsVO.map_BuildingName_ProductionConfigurationVO["h_s_item_producer"];
				UiView.ITEM_PRODUCTION_SCREEN.requestShow(new ProductionInfo { productionBuilding = building(3001), availableItems = items.productionItems.getInternalList(), separators = new System.Collections.Generic.List<ItemProducerScreenView.ItemProducerItemSeparatorDescription>() });
				StartedGame.runUntil(() => view.expander.isExpanded());

				StartedGame.runUntil(() => ZoneProxy.getIslandGoodsContainer() != null);
				ItemProducerItemView row = Assert.Single(view.items.itemViews);
				row.increaseAmount();
				row.increaseAmount();
				row.increaseAmount();
				Assert.False(view.produceButton.isExpanded());
				row.decreaseAmount();
				Assert.True(view.produceButton.isExpanded());
				view.produceItem();
				var pending = (PendingItemProductionMediator)ApplicationFacade.instance.retrieveMediator(PendingItemProductionMediator.NAME);
				Assert.True(pending.isInPendingState(3001));
				StartedGame.runUntil(() => pending.isProducing(3001));

				Assert.False(view.expander.isExpanded());
				Assert.Equal(1000, @global.ui.mPlayerVO.coins);
				ItemProductionVO production = StartedGame.homeComponents(game.server<GameServer>().world).OfType<ItemProductionVO>().Single();
				Assert.Equal(3001, production.parentEntityNr);
				Assert.Equal(2, production.itemProductionOrderVO.amount);
			}
		}

		/// <summary>
		/// The island screen's home slot shows the ships at home; once all have sailed it shows
		/// none, and when they are back (the same size as before) it shows them again.
		/// </summary>
		[Fact]
		public void TheShipsOfAnIslandSlotShowAgainWhenTheyAreBack()
		{
			using (new StartedGame())
			{
				var screen = UnityEngine.Object.FindObjectOfType<IslandScreenView>();
				UiView.IslandScreen.requestShow(null);
				StartedGame.runUntil(() => UiView.IslandScreen.isShown());
				IslandSlotView home = screen.islandSlotTableView.getIslandSlotView(1);
				StartedGame.runUntil(() => home.shipsAnchor.gameObject.activeSelf && home.shipsAnchor.childCount == 1);

				var ships = @global.ui.mShipController.mShips_vector.getInternalList();
				foreach (Ship ship in ships) ship.mShipVO.state = ShipState.ON_VOYAGE;
				StartedGame.runUntil(() => !home.shipsAnchor.gameObject.activeSelf && home.shipsAnchor.childCount == 0);
				foreach (Ship ship in ships) ship.mShipVO.state = ShipState.WAITING_AT_HOME_PORT;
				for (int i = 0; i < 30; i++) PlayerLoop.step();
				Assert.True(home.shipsAnchor.gameObject.activeSelf);
				Assert.Equal(1, home.shipsAnchor.childCount);
			}
		}

		/// <summary>
		/// The player pays rubies to finish the naval engineer's anchor and selects the shipyard
		/// (the same panel) while the bar fills: the shipyard's details stay as they are, and the
		/// anchor is neither collected for the shipyard nor shown in the inventory.
		/// </summary>
		[Fact]
		public void SelectingAnotherProducerWhileAPaidFinishFillsLeavesItAlone()
		{
			using (var game = new StartedGame())
			{
				var view = UnityEngine.Object.FindObjectOfType<ItemProducerScreenView>();
				var items = (ProductionConfigurationVO)GameSettingsVO.map_BuildingName_ProductionConfigurationVO["h_s_item_producer"];
				UiView.ITEM_PRODUCTION_SCREEN.requestShow(new ProductionInfo { productionBuilding = building(3001), availableItems = items.productionItems.getInternalList(), separators = new System.Collections.Generic.List<ItemProducerScreenView.ItemProducerItemSeparatorDescription>() });
				StartedGame.runUntil(() => view.expander.isExpanded() && ZoneProxy.getIslandGoodsContainer() != null);
				Assert.Single(view.items.itemViews).increaseAmount();
				view.produceItem();
				var pending = (PendingItemProductionMediator)ApplicationFacade.instance.retrieveMediator(PendingItemProductionMediator.NAME);
				StartedGame.runUntil(() => pending.isProducing(3001) && !view.expander.isExpanded());

				DetailItemProducerView panel = null;
				BuildingDetailsTests.tapOn(building(3001).getBuildingGrid());
				StartedGame.runUntil(() => (panel = UnityEngine.Object.FindObjectOfType<DetailItemProducerView>()) != null && panel.inProgressDetailsHolder.activeSelf);
				panel.buyItem();
				BuildingDetailsTests.tapOn(building(3002).getBuildingGrid());
				StartedGame.runUntil(() => panel.visualizedBuilding == building(3002) && panel.idleDetailsHolder.activeSelf);
				for (int i = 0; i < 150; i++) PlayerLoop.step();

				Assert.True(panel.idleDetailsHolder.activeSelf);
				Assert.False(UiView.Inventory.isShown());
				Assert.DoesNotContain(game.log, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// A selected ship's panel counts its arrival time down each second.
		/// </summary>
		[Fact]
		public void TheSelectedShipsArrivalCountdownRunsDown()
		{
			using (new StartedGame())
			{
				Ship ship = @global.ui.mShipController.getFlashShip((ShipVO)@global.ui.mComponentController_Zone.getComponentDataForEntityNr(3102));
				DetailSimpleShipView panel = null;
				ApplicationFacade.sendNotification("ShipSelected", ship);
				StartedGame.runUntil(() => (panel = UnityEngine.Object.FindObjectOfType<DetailSimpleShipView>()) != null && panel.shipFunctionality.mShip == ship);
				string eta = panel.shipFunctionality.etaUpdater.etaLabel.text;
				StartedGame.runUntil(() => panel.shipFunctionality.etaUpdater.etaLabel.text != eta);
			}
		}

		/// <summary>
		/// A ship row of the route list, set up as its list sets it up, lets its timer tick while it
		/// has no ship yet, without an exception.
		/// </summary>
		[Fact]
		public void AShipRouteRowWithoutItsShipLetsItsTimerTick()
		{
			using (var game = new StartedGame())
			{
				ShipRouteView row = Placeholder.create("ShipRouteView").AddComponent<ShipRouteView>();
				row.setup();
				for (int i = 0; i < 90; i++) PlayerLoop.step();
				Assert.DoesNotContain(game.log, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// The shipyard builds a trade ship; a sector is explored from its screen.
		/// </summary>
		[Fact]
		public void ShipsAreBuiltAndSectorsExplored()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				var builder = UnityEngine.Object.FindObjectOfType<ShipBuilderView>();
				UiView.ShipConstructionPanel.requestShow(new ShipBuilderLaunchData { building = building(3002), shipType = ShipBuilderView.ShipType.TRADE });
				StartedGame.runUntil(() => UiView.ShipConstructionPanel.isShown());
				builder.advanceState();
				builder.build();
				StartedGame.runUntil(() => StartedGame.homeComponents(world).OfType<ItemProductionVO>().Any(p => p.parentEntityNr == 3002));

				var exploration = UnityEngine.Object.FindObjectOfType<ExplorationView>();
				ApplicationFacade.sendNotification("SectorSelected", @global.ui.mComponentController.getComponentDataForEntityNr(3021));
				StartedGame.runUntil(() => exploration.visible && exploration.allowExploring);
				exploration.onExploreSectorClicked();
				StartedGame.runUntil(() => @global.ui.getExploreSectorTask(1) != null);
				Assert.Equal(SectorStatus.DISCOVERY_IN_PROGRESS, StartedGame.homeComponents(world).OfType<SectorVO>().Single().status);
			}
		}

		/// <summary>
		/// The route page, opened from the transport ship's add-route button on the island screen:
		/// the player's two islands are picked on their slots (the home island first), then the
		/// ship (its row, tapped, opens in its list's draggable panel), two wood from the home island and the name; the server holds the route. A route
		/// with a ship the player only borrowed is refused before it reaches the server.
		/// </summary>
		[Fact]
		public void ARouteBetweenTwoIslandsIsMadeOnTheRoutePage()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				var screen = UnityEngine.Object.FindObjectOfType<IslandScreenView>();
				var wizard = UnityEngine.Object.FindObjectOfType<RouteWizardView>();
				UiView.IslandScreen.requestShow(null);
				StartedGame.runUntil(() => screen.shipTableView.canAddRoute);
				screen.shipTableView.ships.itemViews.Single(v => v.shipInfo.ship.id == 3102).addRoute();
				StartedGame.runUntil(() => wizard.isShown);
				screen.islandSlotTableView.getIslandSlotView(1).gameObject.SendMessage("select");
				screen.islandSlotTableView.getIslandSlotView(2).gameObject.SendMessage("select");
				Assert.Equal((int)RouteWizardView.States.SELECT_SHIPS, wizard.stateManager.currentState);

				AvailableShipView row = wizard.availableShips.itemViews.Single(v => v.shipInfo.ship.id == 3102);
				row.press();
				row.release();
				row.select();
				StartedGame.runUntil(() => row.expanderCollapser.isExpanded() && wizard.pickShipButton.activeSelf);
				wizard.onShipPicked();
				var wood = wizard.departureResourceTabs.SelectMany(tab => tab.itemViews).Cast<RouteWizardResourcesItemView>().Single(r => r.marketHouseItem.resource == "Wood");
				wood.OnClick();
				wood.OnClick();
				wizard.onStartCargoSelected();
				wizard.onDestinationCargoSelected();
				Assert.True(wizard.finishWizardButton.activeSelf);
				wizard.onRouteFinished();
				var naming = UnityEngine.Object.FindObjectOfType<AlertScreenInputView>();
				StartedGame.runUntil(() => UiView.alert.isShown());
				naming.alertInput.text = "wood run";
				naming.alertOkButtonCallback.OnClick();

				StartedGame.runUntil(() => ZoneProxy.getInstance().getRouteList().Length == 1);
				TradeRouteVO route = Assert.Single(StartedGame.zoneComponents(world).OfType<TradeRouteVO>());
				Assert.Equal("wood run", route.name);
				var islands = StartedGame.zoneComponents(world).OfType<TradeRouteIslandVO>().Where(i => i.parentEntityNr == route.entityNr).ToList();
				Assert.Equal(new[] { 1, 2 }, islands.Select(i => i.islandId));
				TradeRouteEntryVO cargo = Assert.Single(StartedGame.zoneComponents(world).OfType<TradeRouteEntryVO>());
				Assert.Equal(islands[0].entityNr, cargo.parentEntityNr);
				Assert.Equal(44, cargo.goodId);
				Assert.Equal(2, cargo.amount);

				ShipGVO carrier = ShipProxy.getInstance().findShipGVO(3102);
				carrier.myOwnShip = false;
				UiView.ItemProducerRoutePlanner.requestShow();
				((RouteWizardMediator)ApplicationFacade.instance.retrieveMediator(RouteWizardMediator.NAME)).onTradeRouteCreated(
					new RouteGVO { name = "borrowed", ship = carrier, startIsland = new IslandGVO(1, "Home"), targetIsland = new IslandGVO(2, "Second") });
				for (int i = 0; i < 20; i++) PlayerLoop.step();
				Assert.Single(StartedGame.zoneComponents(world).OfType<TradeRouteVO>());
				Assert.False(UiView.ItemProducerRoutePlanner.isShown());
				Assert.DoesNotContain(game.log, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// A pier slot of the harbourmaster is chosen, the trading screen buys wood from the NPC
		/// trader: asking more than the trader's 40 stays on the client, 10 fill the slot.
		/// </summary>
		[Fact]
		public void GoodsAreBoughtFromTheTraderIntoAPierSlot()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				var view = UnityEngine.Object.FindObjectOfType<PlayerTradingScreenView>();
				var trading = (PlayerTradingScreenMediator)ApplicationFacade.instance.retrieveMediator(PlayerTradingScreenMediator.NAME);
				HarbourSlotGVO slot = (HarbourSlotGVO)TradeProxy.getInstance().tradeSlots.getItemAt(0);
				TradeProxy.getInstance().setCurrentSelectedSlot(slot);
				UiView.PlayerTradeScreen.requestShow("buy");
				StartedGame.runUntil(() => UiView.PlayerTradeScreen.isShown());
				trading.onGoodSelected(new MarketHouseItemGVO { id = 41 });
				StartedGame.runUntil(() => TradeProxy.getInstance().trades.Length > 0);
				var offer = (TradeItemGVO)TradeProxy.getInstance().trades[0];
				Assert.Equal("Tools", offer.good.resource);
				trading.onVendorSelected(offer);
				trading.onShipSelected(ShipProxy.getInstance().findShipGVO(3102));

				offer.amountToTrade = 41;
				view.onConfirmBuyTrade();
				Assert.Equal(1, slot.type);
				offer.amountToTrade = 10;
				view.onConfirmBuyTrade();
				StartedGame.runUntil(() => slot.type == 2);

				Assert.Equal(30, StartedGame.zoneComponents(world).OfType<AITradeVO>().Single().amount);
				TradeContainerVO container = StartedGame.homeComponents(world).OfType<TradeContainerVO>().Single(c => c.entityNr == slot.id);
				Assert.Equal(TradeRole.REQUEST, container.role);
				Assert.Equal(10, container.amount);
			}
		}
	}
}
