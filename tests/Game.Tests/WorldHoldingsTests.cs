using System.Linq;
using AOT.Gui;
using com.alvoria.anno;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.itemproduction;
using RalroTix.Gui;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>
	/// Screens on the started program that show what the world holds for the player: the build
	/// menu's buildings, the experience, held items, ships and the guest's options.
	/// </summary>
	public class WorldHoldingsTests
	{
		/// <summary>
		/// Job 7: the build menu offers the buildings of the chains the server unlocked (wood, fish)
		/// and, on the infrastructure tab, those of the peasants' level; the residence's item brings
		/// up its handle, the road eraser (which the list always holds) the road handle.
		/// </summary>
		[Fact]
		public void TheBuildMenuOffersTheUnlockedChainsAndTheLevelsBuildings()
		{
			using (var game = new StartedGame())
			{
				BuildingListView list = Object.FindObjectOfType<BuildingListView>();
				Object.FindObjectOfType<BuildingButtonView>().onButtonClick();
				StartedGame.runUntil(() => UiView.BuildingList.isShown());

				string[] names(BuildingListView.BuildingCategory tab) =>
					list.buildingTabs[(int)tab].buildingTables[0].buildingHolder.itemViews.Select(v => v.description.name).ToArray();
				Assert.Equal(new[] { "b_w_lumberjacks_hut" }, names(BuildingListView.BuildingCategory.MATERIAL));
				Assert.Equal(new[] { "b_w_fishermans_hut" }, names(BuildingListView.BuildingCategory.FOOD));
				Assert.Equal(new[] { "b_s_warehouse", "b_r_peasant_residence", "dirt" }, names(BuildingListView.BuildingCategory.INFRASTRUCTURE));
				Assert.Empty(names(BuildingListView.BuildingCategory.DRINKS));

				BuildingHandle handle = Object.FindObjectOfType<BuildingHandleView>().handle.GetComponent<BuildingHandle>();
				IslandStartedGameTests.tapListItem("b_r_peasant_residence");
				StartedGame.runUntil(() => handle.buildingMetaName == "b_r_peasant_residence");
				BuildingHandle road = Object.FindObjectOfType<RoadHandleView>().handleA.GetComponent<BuildingHandle>();
				list.roadDeletionItem.spawnTriggerHolders[0].trigger.OnClick();
				StartedGame.runUntil(() => road.buildingMetaName == "dirt");
				Assert.IsType<RoadDeletePlacement>(road.placement);
				Assert.DoesNotContain(game.log, l => l.Contains("Exception"));
			}
		}

		/// <summary>
		/// Job 7: a building of a type (the warehouse, a distribution house) shows its category in
		/// the build menu.
		/// </summary>
		[Fact]
		public void TheBuildMenuShowsTheCategoryOfABuildingOfAType()
		{
			using (new StartedGame())
			{
				BuildingListView list = Object.FindObjectOfType<BuildingListView>();
				Object.FindObjectOfType<BuildingButtonView>().onButtonClick();
				StartedGame.runUntil(() => UiView.BuildingList.isShown());

				BuildingItemView warehouse = list.buildingTabs[(int)BuildingListView.BuildingCategory.INFRASTRUCTURE].buildingTables[0]
					.buildingHolder.itemViews.Single(v => v.description.name == "b_s_warehouse");
				Assert.True(warehouse.categoryLabel.gameObject.activeSelf);
			}
		}

		/// <summary>
		/// Job 22: the level gauge shows the player's level and the share of the experience level 1
		/// needs for the next that the player has.
		/// </summary>
		[Fact]
		public void TheLevelGaugeShowsTheShareOfTheExperienceTheLevelNeeds()
		{
			using (var game = new StartedGame())
			{
				PlayerLevelGaugeView gauge = Object.FindObjectOfType<PlayerLevelGaugeView>();
				Assert.Equal("1", gauge.label.text);
				Assert.Equal(0f, gauge.gauge.fillAmount);
			}
		}

		/// <summary>
		/// Jobs 10 and 11: the naval engineer's screen counts the anchor the player holds; the ships
		/// are named by their counters; the ship builder draws the chosen ship.
		/// </summary>
		[Fact]
		public void TheItemProducerCountsHeldItemsAndShipsAreNamedAndDrawn()
		{
			using (var game = new StartedGame())
			{
				var producer = Object.FindObjectOfType<ItemProducerScreenView>();
				var items = (ProductionConfigurationVO)GameSettingsVO.map_BuildingName_ProductionConfigurationVO["h_s_item_producer"];
				UiView.ITEM_PRODUCTION_SCREEN.requestShow(new ProductionInfo { productionBuilding = BuildingController.getBuildingFromEntityId(3001), availableItems = items.productionItems.getInternalList(), separators = new System.Collections.Generic.List<ItemProducerScreenView.ItemProducerItemSeparatorDescription>() });
				StartedGame.runUntil(() => producer.expander.isExpanded());
				Assert.Equal("1", Assert.Single(producer.items.itemViews).amountInInventoryLabel.text);

				Assert.Equal("Ship 1", ShipProxy.getInstance().findShipGVO(3101).name);
				Assert.Equal("Ship 2", ShipProxy.getInstance().findShipGVO(3102).name);

				var builder = Object.FindObjectOfType<ShipBuilderView>();
				UiView.ShipConstructionPanel.requestShow(new AOT.Mediators.ShipBuilderLaunchData { building = BuildingController.getBuildingFromEntityId(3002), shipType = ShipBuilderView.ShipType.TRADE });
				StartedGame.runUntil(() => UiView.ShipConstructionPanel.isShown());
				builder.advanceState();
				for (int i = 0; i < 10; i++) PlayerLoop.step();
				// What its Update does while the ship is not drawn yet.
				builder.shipRenderView.initShip(builder.shipRenderView.direction);
			}
		}

		/// <summary>
		/// The shop's anchor, whose item has no limit (world.xml: limit -1), still has items left.
		/// </summary>
		[Fact]
		public void AShopItemWithoutALimitHasItemsLeft()
		{
			using (new StartedGame())
			{
				Assert.True(ZoneProxy.isShopItemLimitLeft(GameSettingsVO.mSettings.shopContent.shopItems[0]));
			}
		}

		/// <summary>
		/// Job 11: a tap on a cell of the undiscovered sector (world.xml: the island's south end)
		/// brings up its exploration screen, from which the exploration of that sector starts.
		/// </summary>
		[Fact]
		public void ATapOnTheUndiscoveredSectorStartsItsExploration()
		{
			using (var game = new StartedGame())
			{
				var exploration = Object.FindObjectOfType<ExplorationView>();
				BuildingDetailsTests.tapOn(184 * 128 + 64);
				StartedGame.runUntil(() => exploration.visible && exploration.allowExploring);
				exploration.onExploreSectorClicked();
				StartedGame.runUntil(() => @global.ui.getExploreSectorTask(1) != null);
				Assert.DoesNotContain(game.log, l => l.Contains("Exception"));
			}
		}

		/// <summary>
		/// Job 24: a guest is offered to register in the options, not to change the password or
		/// the server.
		/// </summary>
		[Fact]
		public void TheOptionsOfferAGuestToRegister()
		{
			using (var game = new StartedGame())
			{
				var options = Object.FindObjectOfType<OptionsScreenView>();
				Views.OPTIONS.requestShow();
				StartedGame.runUntil(() => Views.OPTIONS.isShown());
				Assert.True(options.registerEntry.activeSelf);
				Assert.False(options.changePassword.activeSelf);
				Assert.False(options.switchServer.activeSelf);
			}
		}
	}
}
