using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.building;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.map;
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
				Assert.DoesNotContain(game.server<GameServer>().world.home.components, c => c.entityNr == warehouse.entityNr);
				Assert.False(UiView.GaugeDetail.isShown());

				tapOn(warehouse.gridPos);
				Assert.Null(ui.mCurrentlySelectededBuilding);

				BuildingVO harbour = buildings.First(b => b.buildingDefinition.name == "b_s_harbourmaster");
				BuildingVO onServer = game.server<GameServer>().world.home.components.OfType<BuildingVO>().First(b => b.entityNr == harbour.entityNr);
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
