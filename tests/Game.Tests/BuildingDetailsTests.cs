using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.building;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.map;
using com.alvoria.anno.population;
using E = RalroTix.E;
using RalroTix.Gui;
using AOT.Gui;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class BuildingDetailsTests
	{
		/// <summary>
		/// The player taps a cell of the island where the map shows it.
		/// </summary>
		internal static void tapOn(int grid)
		{
			IslandRender render = IslandRender.instance;
			render.gameInputState.center(grid);
			Vector2 canvas = AOT.Render.Grid.displayCanvasPositionFromGridPosition(grid & 127, grid >> 7) + render.offset;
			float zoom = render.gameInputState.zoom;
			AotGlobals.generalInputReader.tapRecognizer.feedTap(new Vector2(canvas.x * zoom, Screen.height - canvas.y * zoom));
		}

		/// <summary>
		/// Job 8: tapping the warehouse on the started island opens its details; demolishing it
		/// from there has the server take it down and closes the details. A tap on the cell it
		/// left selects nothing. In the harbourmaster's details the player upgrades it to its next
		/// level (world.xml: level 1 for 300 coins); the level after it, beyond the player's coins,
		/// is not sent.
		/// </summary>
		[Fact]
		public void TappingABuildingOpensItsDetailsWhereItIsDemolishedOrUpgraded()
		{
			using (var game = new StartedGame())
			{
				GeneralInterface ui = @global.ui;
				var buildings = ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING).getInternalList().OfType<BuildingVO>().ToList();
				BuildingVO warehouse = buildings.First(b => b.buildingDefinition.name == "b_s_warehouse");
				DetailView details = Object.FindObjectOfType<DetailView>();

				tapOn(warehouse.gridPos);
				StartedGame.runUntil(() => UiView.GaugeDetail.isShown());
				Assert.Equal(warehouse.entityNr, ui.mCurrentlySelectededBuilding.mEntityNr);
				Assert.True(details.isBuildingEntityNrSame(warehouse.entityNr));

				details.demolishVisualizedBuilding();
				StartedGame.runUntil(() => ui.mIsoDataMap.isAtGridPosition(LevelEnumObjectType.BUILDING, warehouse.gridPos) == null);
				Assert.DoesNotContain(StartedGame.homeComponents(game.server<GameServer>().world), c => c.entityNr == warehouse.entityNr);
				Assert.False(UiView.GaugeDetail.isShown());

				tapOn(warehouse.gridPos);
				Assert.Null(ui.mCurrentlySelectededBuilding);

				BuildingVO harbour = buildings.First(b => b.buildingDefinition.name == "b_s_harbourmaster");
				BuildingVO onServer = StartedGame.homeComponents(game.server<GameServer>().world).OfType<BuildingVO>().First(b => b.entityNr == harbour.entityNr);
				double coins = ui.mPlayerVO.coins;

				tapOn(harbour.gridPos);
				DetailHarbourmasterView panel = null;
				StartedGame.runUntil(() => (panel = Object.FindObjectOfType<DetailHarbourmasterView>()) != null && panel.upgrades.itemHolder.itemViews.Count > 0);
				pressUpgrade(panel, 1).OnClick();
				StartedGame.runUntil(() => panel.level.text == "1");
				Assert.Equal(coins - 300, ui.mPlayerVO.coins);
				Assert.Equal(1, onServer.upgradeLevel);

				pressUpgrade(panel, 2).OnClick();
				int frames = 0;
				StartedGame.runUntil(() => ++frames > 100);
				Assert.Equal(1, onServer.upgradeLevel);
				Assert.Equal(coins - 300, ui.mPlayerVO.coins);
				Assert.DoesNotContain(game.log, l => l.Contains("ERROR"));
			}
		}

		/// <summary>
		/// Job 8: the lumberjack's details show its production as the server keeps it (2 of 10
		/// wood, 30 seconds a unit, full efficiency), the residence's its peasants (5 of the
		/// peasants' 10); from its details the residence is moved, which brings up the handle with
		/// the building list (in whose layout it sits).
		/// </summary>
		[Fact]
		public void TheDetailsShowAProductionAndInhabitantsAndAResidenceIsMovedFromThem()
		{
			using (var game = new StartedGame())
			{
				GeneralInterface ui = @global.ui;
				var buildings = ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING).getInternalList().OfType<BuildingVO>().ToList();
				BuildingVO lumberjack = buildings.First(b => b.buildingDefinition.name == "b_w_lumberjacks_hut");
				BuildingVO residence = buildings.First(b => b.buildingDefinition.name == "b_r_peasant_residence");

				tapOn(lumberjack.gridPos);
				DetailWorkyardView workyard = null;
				StartedGame.runUntil(() => (workyard = Object.FindObjectOfType<DetailWorkyardView>()) != null && workyard.title.text == "b_w_lumberjacks_hut");
				StartedGame.runUntil(() => workyard.productionTimeLabel.text == "0:00:30");
				Assert.Equal("2", workyard.outputGoodAmount.text);
				Assert.Equal("10", workyard.outputGoodCapacity.text);
				Assert.Equal(100, workyard.efficiencyVisualizer.amount);

				tapOn(residence.gridPos);
				DetailResidenceView panel = null;
				StartedGame.runUntil(() => (panel = Object.FindObjectOfType<DetailResidenceView>()) != null && panel.title.text == "b_r_peasant_residence");
				Assert.Equal("5", panel.currentInhabitants.text);
				Assert.Equal("10", panel.maxInhabitants.text);

				// What the panel's move button (one of its move controls) sends.
				Object.FindObjectOfType<DetailView>().moveVisualizedBuilding(panel.moveObjects[0]);
				StartedGame.runUntil(() => UiView.BuildingHandle.isShown());
				Assert.True(UiView.BuildingList.isShown());
				Assert.Equal(residence.entityNr, ui.mBuildingController.mCurrentMovingBuilding.mEntityNr);
				Assert.DoesNotContain(game.log, l => l.Contains("Exception"));
			}
		}

		/// <summary>
		/// A residence built from the build menu gets the residents the world gives a new one
		/// (world.xml's settings: residents): the island info counts them with their residence,
		/// and the residence, tapped, shows them in its details; erased from there, it takes them
		/// off the island.
		/// </summary>
		[Fact]
		public void AResidenceBuiltFromTheBuildMenuHasResidentsWhoLeaveWhenItIsErased()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				var info = Object.FindObjectOfType<IslandInfoScreenView>();
				void counts(int peasants, int residences)
				{
					UiView.IslandInfoScreen.requestShow();
					StartedGame.runUntil(() => info.populationNumber[0].text == peasants.ToString() && info.residenceNumber[0].text == residences.ToString());
					UiView.IslandInfoScreen.requestHide();
					StartedGame.runUntil(() => !UiView.IslandInfoScreen.isShown());
				}
				BuildingHandle handle = Object.FindObjectOfType<BuildingHandleView>().handle.GetComponent<BuildingHandle>();
				IslandRender.instance.gameInputState.center(80 * 128 + 40);
				IslandStartedGameTests.tapListItem("b_r_peasant_residence");
				StartedGame.runUntil(() => UiView.BuildingHandle.isShown() && handle.buildingMetaName == "b_r_peasant_residence");
				for (int i = 0; i < 100; i++) PlayerLoop.step();
				int grid = handle.placement.gridIndex;
				handle.gameObject.SendMessage("onConfirmClick");
				BuildingVO built = null;
				StartedGame.runUntil(() => (built = StartedGame.homeComponents(world).OfType<BuildingVO>().FirstOrDefault(b => b.gridPos == grid)) != null && !UiView.BuildingHandle.isShown());
				InhabitantVO residents = StartedGame.homeComponents(world).OfType<InhabitantVO>().Single(r => r.parentEntityNr == built.entityNr);
				counts(5 + residents.inhabitants, 2);

				tapOn(grid);
				DetailResidenceView panel = null;
				StartedGame.runUntil(() => (panel = Object.FindObjectOfType<DetailResidenceView>()) != null && @global.ui.mCurrentlySelectededBuilding?.mEntityNr == built.entityNr);
				StartedGame.runUntil(() => panel.currentInhabitants.text == residents.inhabitants.ToString());
				Object.FindObjectOfType<DetailView>().demolishVisualizedBuilding();
				StartedGame.runUntil(() => @global.ui.mIsoDataMap.isAtGridPosition(LevelEnumObjectType.BUILDING, grid) == null);
				Assert.DoesNotContain(StartedGame.homeComponents(world), c => c.parentEntityNr == built.entityNr);
				counts(5, 1);
				Assert.DoesNotContain(game.log, l => l.Contains("Exception"));
			}
		}

		/// <summary>
		/// The island's residents pay the taxes world.xml's tax generations give their number: the
		/// finances screen's gains; a residence's share of them by its residents is what
		/// ZoneProxy gives its details. Five peasants pay 10 gold, ten (five more move in) 25.
		/// </summary>
		[Fact]
		public void TheFinancesAndAResidenceShowTheTaxesOfTheIslandsResidents()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				var finances = Object.FindObjectOfType<FinancesScreenView>();
				Object.FindObjectOfType<FinancesButtonView>().onButtonClick();
				StartedGame.runUntil(() => UiView.FinancesScreen.isShown());
				Assert.Equal(E.toThreeRoundedRelevantDigits(10, true), finances.uiGains.text);

				BuildingVO residence = @global.ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING).getInternalList().OfType<BuildingVO>().First(b => b.buildingDefinition.name == "b_r_peasant_residence");
				var zone = (ZoneProxy)ApplicationFacade.getInstance().retrieveProxy(ZoneProxy.NAME);
				tapOn(residence.gridPos);
				StartedGame.runUntil(() => Object.FindObjectOfType<DetailResidenceView>() != null && @global.ui.mCurrentlySelectededBuilding?.mEntityNr == residence.entityNr);
				Assert.Equal(10, zone.getTaxesForEntityId(@global.ui.mCurrentlySelectededBuilding));

				world.change(request =>
				{
					InhabitantVO peasants = StartedGame.homeComponents(world).OfType<InhabitantVO>().Single(r => r.parentEntityNr == residence.entityNr);
					peasants.inhabitants += 5;
					request.setIslandComponent(peasants);
				});
				StartedGame.runUntil(() => finances.uiGains.text == E.toThreeRoundedRelevantDigits(25, true));
				Assert.Equal(25, zone.getTaxesForEntityId(@global.ui.mCurrentlySelectededBuilding));
				Assert.DoesNotContain(game.log, l => l.Contains("Exception"));
			}
		}

		/// <summary>
		/// The upgrade button of the details opens the levels; the one asked for is unlocked.
		/// </summary>
		private static UpgradeItemView pressUpgrade(DetailHarbourmasterView panel, int level)
		{
			panel.clickUpgrade();
			UpgradeItemView item = panel.upgrades.itemHolder.itemViews.First(i => i.level == level);
			StartedGame.runUntil(() => !item.lockedGraphics.activeSelf);
			return item;
		}
	}
}
