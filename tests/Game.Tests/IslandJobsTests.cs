using System;
using System.Linq;
using com.alvoria.anno;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.enums;
using com.alvoria.anno.nlib;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.map;
using com.alvoria.anno.player;
using com.alvoria.anno.street;
using RalroTix;
using RalroTix.Gui;
using AOT.Gui;
using AOT.Views.Util;
using Assert = Xunit.Assert;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The rules of the island's streets, of placing a building and of the server's answers (jobs 6
	/// and 7) on the started program, through the client's messages and the game-server stand-in.
	/// </summary>
	public class IslandJobsTests
	{
		/// <summary>
		/// A building of the world's definitions: 2x2 cells, 200 coins and 10 wood, its details
		/// on the generic panel.
		/// </summary>
		internal const string HOUSE = "b_s_warehouse";

		/// <summary>
		/// A cell of the island's land where a house fits, away from the world's buildings.
		/// </summary>
		private static int freeCell(int grid = 60 << 7)
		{
			while (com.alvoria.anno.blocking.Blocking.checkIfPositionIsBlockedByAnyBlocking(GameSettingsVO.getBuildingDefinitionVO(HOUSE).blockingDefinitionName, grid))
			{
				grid++;
			}
			return grid;
		}

		/// <summary>
		/// A street the client sends is kept on the island's street list, which the client reads
		/// back; erased, its cells are empty again.
		/// </summary>
		[Fact]
		public void StreetsAreKeptInTheIslandsStreetListAndErased()
		{
			using (new StartedGame())
			{
				GeneralInterface ui = @global.ui;
				int start = freeCell();
				StreetPathVO path = new StreetPathVO();
				path.streetDefinitionId = 1;
				path.setPath(new flash.Vector<int>(new[] { start, start + 1, start + 2 }));
				ui.mClientMessages.sendMessage(COMMAND.ANNO_SET_STREET_END, path);
				StreetListVO streets() => (StreetListVO)ui.mComponentController.getFirstComponentData(ComponentTypes.STREET_LIST);
				StartedGame.runUntil(() => streets().getStreet(start + 2) == 1);

				Assert.Equal(1, streets().getStreet(start));
				Assert.Equal(0, streets().getStreet(start + 3));

				StreetEraseListVO erase = new StreetEraseListVO();
				erase.gridIds.push(start + 1);
				ui.mClientMessages.sendMessage(COMMAND.ANNO_ERASE_STREET, erase);
				StartedGame.runUntil(() => streets().getStreet(start + 1) == 0);
				Assert.Equal(1, streets().getStreet(start + 2));
			}
		}

		/// <summary>
		/// Without the server's answer to a placed building, placing fails after its time is up
		/// and the handle gives up.
		/// </summary>
		[Fact]
		public void PlacingFailsWhenTheServerDoesNotAnswerInTime()
		{
			using (var game = new StartedGame())
			{
				game.server<GameServer>().Dispose();
				Building house = Building.createFromString(@global.buildingGroup, HOUSE);
				bool failed = false;
				Assert.True(house.placeAt(freeCell(), BuildingHandle.SetMode.CREATE_NEW, () => failed = true));
				for (int i = 0; i < 5 / PlayerLoop.frameTime; i++)
				{
					PlayerLoop.step();
				}
				Assert.False(failed);
				for (int i = 0; i < 2 / PlayerLoop.frameTime; i++)
				{
					PlayerLoop.step();
				}
				Assert.True(failed);
			}
		}

		/// <summary>
		/// A building placed right after the server built the one before (PlacedBuilding) waits
		/// its own time for the server's answer: without it, placing fails once, and not earlier.
		/// </summary>
		[Fact]
		public void APlacementRightAfterABuiltOneWaitsItsOwnTime()
		{
			using (var game = new StartedGame())
			{
				game.server<GameServer>().Dispose();
				Assert.True(Building.createFromString(@global.buildingGroup, HOUSE).placeAt(freeCell(), BuildingHandle.SetMode.CREATE_NEW, null));
				for (int i = 0; i < 2.2 / PlayerLoop.frameTime; i++)
				{
					PlayerLoop.step();
				}
				ApplicationFacade.sendNotification(ApplicationFacade.PLACED_BUILDING);
				int failed = 0;
				Assert.True(Building.createFromString(@global.buildingGroup, HOUSE).placeAt(freeCell(), BuildingHandle.SetMode.CREATE_NEW, () => failed++));
				for (int i = 0; i < 5.5 / PlayerLoop.frameTime; i++)
				{
					PlayerLoop.step();
				}
				Assert.Equal(0, failed);
				for (int i = 0; i < 1 / PlayerLoop.frameTime; i++)
				{
					PlayerLoop.step();
				}
				Assert.Equal(1, failed);
			}
		}

		/// <summary>
		/// A server answer whose handling fails is dropped, not handled again in every frame.
		/// </summary>
		[Fact]
		public void AnAnswerThatFailsIsHandledOnce()
		{
			using (new StartedGame())
			{
				GeneralInterface ui = @global.ui;
				ServerResponseVO broken = new ServerResponseVO();
				broken.type = COMMAND.COLLECT_GOODS_FROM_OUTPUTSLOT;
				broken.data = new ServerActionResultVO();
				ui.mLastServerResponse.push(broken);

				Assert.ThrowsAny<Exception>(() => ui.compute());
				ui.compute();
				Assert.Equal(0, ui.mLastServerResponse.Length);
			}
		}

		/// <summary>
		/// A street whose end is clicked before any preview was drawn is built on the map.
		/// </summary>
		[Fact]
		public void AStreetEndedBeforeAnyPreviewIsBuilt()
		{
			using (new StartedGame())
			{
				GeneralInterface ui = @global.ui;
				int start = freeCell();
				ui.mStreetController.setStartPointState();
				ui.mStreetController.commandSetStreet(start, 0, 0, 1);
				ui.mStreetController.commandSetStreet(start + 2, 0, 0, 1);
				Assert.NotNull(ui.mIsoDataMap.mIsoMap_list[start + 2].mStreet);
			}
		}

		/// <summary>
		/// The island list follows the island overview the server sends when a building is torn
		/// down; the island keeps one population entry per civ level.
		/// </summary>
		[Fact]
		public void TheIslandListFollowsTheServersIslandOverview()
		{
			using (new StartedGame())
			{
				var home = com.alvoria.anno.gui.model.ZoneProxy.getInstance().getIslandList().getInternalList()
					.Cast<com.alvoria.anno.gui.model.vo.IslandGVO>().Single(i => i.id == 1);
				int buildings = home.buildings;
				BuildingController.getBuildingFromEntityId(7001).demolish();
				StartedGame.runUntil(() => home.buildings == buildings - 1);
				Assert.Equal(4, home.populationList.length);
			}
		}
	}

	/// <summary>
	/// The island view, build and finances (jobs 6, 7 and 9) on the started program, from the HUD's
	/// widgets to the game-server stand-in's world.
	/// </summary>
	public class IslandStartedGameTests
	{
		/// <summary>
		/// The player taps the building's item in the building list, on its tab, opening the list
		/// with the building button first when it is closed.
		/// </summary>
		internal static void tapListItem(string building)
		{
			if (!UiView.BuildingList.isShown())
			{
				UnityEngine.Object.FindObjectOfType<BuildingButtonView>().onButtonClick();
				StartedGame.runUntil(() => UiView.BuildingList.isShown());
			}
			BuildingListView list = UnityEngine.Object.FindObjectOfType<BuildingListView>();
			BuildingItemView item(BuildingListView.BuildingTab tab) => tab.buildingTables.SelectMany(t => t.buildingHolder.itemViews)
				.FirstOrDefault(v => v.isActive() && v.description.name == building);
			int index = Array.FindIndex(list.buildingTabs, t => item(t) != null);
			list.setState(index);
			item(list.buildingTabs[index]).spawnTriggerHolders[0].trigger.OnClick();
		}

		/// <summary>
		/// Job 7: the building button opens the building list; the warehouse's item, tapped, brings
		/// the handle up in the middle of the map, and confirming it has the server build the
		/// warehouse there and closes the handle with the list. The next handle keeps off the
		/// taken cells and, cancelled, builds nothing and closes with the list. In continuous
		/// building a confirmed lumberjack's hut moves the handle on to the next cell until it is
		/// cancelled; the button toggles the list.
		/// </summary>
		[Fact]
		public void TheBuildingButtonsListBuildsAWarehouseWhereTheHandleIsConfirmed()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				BuildingHandle handle = UnityEngine.Object.FindObjectOfType<BuildingHandleView>().handle.GetComponent<BuildingHandle>();
				int buildings = StartedGame.homeComponents(world).OfType<BuildingVO>().Count();
				int grid = -1;
				BuildingVO built() => StartedGame.homeComponents(world).OfType<BuildingVO>().FirstOrDefault(b => b.gridPos == grid);

				tapListItem(IslandJobsTests.HOUSE);
				StartedGame.runUntil(() => handle.buildingMetaName == IslandJobsTests.HOUSE);
				for (int i = 0; i < 100; i++) PlayerLoop.step();
				Assert.Equal(BuildingPlacementBase.BlockingMode.NOT_BLOCKED, handle.placement.blockingMode);
				grid = handle.placement.gridIndex;
				handle.gameObject.SendMessage("onConfirmClick");
				StartedGame.runUntil(() => built() != null && BuildingController.getBuildingFromEntityId(built().entityNr) != null);
				Assert.Equal(IslandJobsTests.HOUSE, built().buildingDefinition.name);
				StartedGame.runUntil(() => !UiView.BuildingHandle.isShown() && !UiView.BuildingList.isShown());

				BuildingPlacementBase first = handle.placement;
				tapListItem(IslandJobsTests.HOUSE);
				StartedGame.runUntil(() => UiView.BuildingHandle.isShown() && handle.placement != first);
				for (int i = 0; i < 100; i++) PlayerLoop.step();
				Assert.Equal(grid, handle.placement.gridIndex);
				Assert.NotEqual(BuildingPlacementBase.BlockingMode.NOT_BLOCKED, handle.placement.blockingMode);
				handle.onCancelClick();
				StartedGame.runUntil(() => !UiView.BuildingHandle.isShown() && !UiView.BuildingList.isShown());
				Assert.Equal(buildings + 1, StartedGame.homeComponents(world).OfType<BuildingVO>().Count());

				// Continuous building, as the interface achievement StickyBuildingModeEnabled turns it on.
				UiStateController.setState(UiButton.STICKY_BUILDING_MODE, UiInteractionState.ENABLED);
				// Away from the warehouse, on free land of the home island (row 80, column 40).
				IslandRender.instance.gameInputState.center(80 * 128 + 40);
				tapListItem("b_w_lumberjacks_hut");
				StartedGame.runUntil(() => UiView.BuildingHandle.isShown() && handle.buildingMetaName == "b_w_lumberjacks_hut");
				for (int i = 0; i < 100; i++) PlayerLoop.step();
				Assert.Equal(BuildingPlacementBase.BlockingMode.NOT_BLOCKED, handle.placement.blockingMode);
				int hut = handle.placement.gridIndex;
				handle.gameObject.SendMessage("onConfirmClick");
				StartedGame.runUntil(() => StartedGame.homeComponents(world).OfType<BuildingVO>().Count() == buildings + 2 && handle.placement.gridIndex != hut);
				Assert.True(UiView.BuildingHandle.isShown());
				handle.onCancelClick();
				StartedGame.runUntil(() => !UiView.BuildingHandle.isShown() && !UiView.BuildingList.isShown());
				Assert.Equal(buildings + 2, StartedGame.homeComponents(world).OfType<BuildingVO>().Count());
				UnityEngine.Object.FindObjectOfType<BuildingButtonView>().onButtonClick();
				StartedGame.runUntil(() => UiView.BuildingList.isShown());
			}
		}

		/// <summary>
		/// The handle, pressed and dragged as the interface sends a touch to it, carries the
		/// warehouse to another cell, where confirming it has the server build it.
		/// </summary>
		[Fact]
		public void DraggingTheHandleBuildsTheWarehouseWhereItIsDropped()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				BuildingHandle handle = UnityEngine.Object.FindObjectOfType<BuildingHandleView>().handle.GetComponent<BuildingHandle>();
				tapListItem(IslandJobsTests.HOUSE);
				StartedGame.runUntil(() => handle.buildingMetaName == IslandJobsTests.HOUSE);
				for (int i = 0; i < 100; i++) PlayerLoop.step();
				int first = handle.placement.gridIndex;

				handle.gameObject.SendMessage("OnPress", true);
				handle.gameObject.SendMessage("OnDrag", new Vector2(150, -150));
				for (int i = 0; i < 10; i++) PlayerLoop.step();
				handle.gameObject.SendMessage("OnPress", false);
				for (int i = 0; i < 100; i++) PlayerLoop.step();
				int grid = handle.placement.gridIndex;
				Assert.NotEqual(first, grid);
				Assert.Equal(BuildingPlacementBase.BlockingMode.NOT_BLOCKED, handle.placement.blockingMode);

				handle.gameObject.SendMessage("onConfirmClick");
				StartedGame.runUntil(() => StartedGame.homeComponents(world).OfType<BuildingVO>().Any(b => b.gridPos == grid && b.buildingDefinition.name == IslandJobsTests.HOUSE));
				Assert.DoesNotContain(game.log, line => line.Contains("Exception"));
			}
		}

		/// <summary>
		/// Jobs 8 and 9: tapping the collector's hut, whose collect-goods info layer shows goods in its
		/// output slot, has the server empty the slot and credit them as rubies; the layer goes, so
		/// a second tap collects nothing, and the server refuses a collect of the empty slot.
		/// </summary>
		[Fact]
		public void TappingABuildingWithGoodsToCollectCreditsThemAsRubies()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				Building hut = BuildingController.getBuildingFromEntityId(7001);
				var collect = new com.alvoria.anno.integration.IntegerVO { value = hut.mEntityNr };
				int rubies = @global.ui.mPlayerVO.hardCurrency;

				BuildingDetailsTests.tapOn(hut.getBuildingGrid());
				StartedGame.runUntil(() => !hut.mInfoLayerGO.hasInfoLayer(com.alvoria.anno.zone.InfoLayerType.CollectGoods));
				Assert.Equal(rubies + 3, @global.ui.mPlayerVO.hardCurrency);
				Assert.Equal(rubies + 3, StartedGame.zoneComponents(world).OfType<PlayerVO>().First().hardCurrency);
				Assert.Equal(0, hut.getProductionVO().outputStorage);

				BuildingDetailsTests.tapOn(hut.getBuildingGrid());
				@global.ui.mClientMessages.sendMessage(COMMAND.COLLECT_GOODS_FROM_OUTPUTSLOT, collect);
				StartedGame.runUntil(() => game.log.Any(l => l.Contains("showAlert(COLLECT_GOODS_FROM_OUTPUTSLOT, NOT_ENOUGH_RESOURCES)")));
				Assert.Equal(rubies + 3, @global.ui.mPlayerVO.hardCurrency);
				Assert.Equal(rubies + 3, StartedGame.zoneComponents(world).OfType<PlayerVO>().First().hardCurrency);
			}
		}

		/// <summary>
		/// Job 6: the home island the server sends is laid out for the renderer with its buildings,
		/// its name is on the island button, and pinching zooms the map out; pinching past the
		/// smallest zoom springs back to it. The island button opens the island info, with the
		/// island cycle (the home island in its middle) when more than one island is colonised, and
		/// closes both.
		/// </summary>
		[Fact]
		public void TheIslandFromTheServerIsRenderedNamedAndZoomedByPinching()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				GeneralInterface ui = @global.ui;
				Assert.Same(ui.mIsoDataMap, IslandRender.instance.getIsoDataMap());
				Assert.Equal(StartedGame.homeComponents(world).OfType<BuildingVO>().Count(), ui.mIsoDataMap.getBuildings_vector().Length);
				IslandInfoButtonView islandButton = UnityEngine.Object.FindObjectOfType<IslandInfoButtonView>();
				Assert.Equal("Home", islandButton.islandName.text);

				GameInputState state = IslandRender.instance.gameInputState;
				PinchGestureRecognizer pinch = AotGlobals.generalInputReader.pinchRecognizer;
				float zoom = state.zoom;
				pinch.feedPinchBegin(new Vector2(300, 384), new Vector2(700, 384));
				pinch.feedPinchMove(new Vector2(350, 384), new Vector2(650, 384));
				Assert.True(state.zoom < zoom);
				zoom = state.zoom;
				pinch.feedPinchMove(new Vector2(499, 384), new Vector2(501, 384));
				pinch.feedPinchEnd();
				for (int i = 0; i < 100; i++) PlayerLoop.step();
				Assert.InRange(state.zoom, state.zoomDefines.zoomMin - 0.001f, zoom);

				int colonised = com.alvoria.anno.gui.model.ZoneProxy.getInstance().getIslandList().getInternalList()
					.Cast<com.alvoria.anno.gui.model.vo.IslandGVO>().Count(i => i.islandState == IslandScreenDefines.IslandState.COLONIZED);
				islandButton.onButtonClick();
				StartedGame.runUntil(() => UiView.IslandInfoScreen.isShown());
				for (int i = 0; i < 60; i++) PlayerLoop.step();
				Assert.Equal(colonised > 1, UiView.IslandCycle.isShown());
				if (colonised > 1)
				{
					Assert.Equal("Home", UnityEngine.Object.FindObjectOfType<IslandCycleView>().itemHolder.itemViews[3].description.name);
				}
				islandButton.onButtonClick();
				StartedGame.runUntil(() => !UiView.IslandInfoScreen.isShown() && !UiView.IslandCycle.isShown());
			}
		}

		/// <summary>
		/// On the friend Bob's island, which is not one of the player's colonised islands, the
		/// island button opens the island info without the island cycle.
		/// </summary>
		[Fact]
		public void TheIslandInfoOnAFriendsIslandComesWithoutTheIslandCycle()
		{
			using (var game = new StartedGame())
			{
				int bob = game.server<GameServer>().world.others.Single(p => p.name == "Bob").id;
				com.alvoria.anno.gui.model.ZoneProxy.switchToNPC("Bob");
				StartedGame.runUntil(() => @global.ui.mVisibleZoneId == bob && Globals.isIslandLoaded);
				// Run apart, so that an endless loop in the island cycle fails the test.
				var click = System.Threading.Tasks.Task.Run(() =>
				{
					UnityEngine.Object.FindObjectOfType<IslandInfoButtonView>().onButtonClick();
					StartedGame.runUntil(() => UiView.IslandInfoScreen.isShown());
					for (int i = 0; i < 60; i++) PlayerLoop.step();
				});
				Assert.True(click.Wait(System.TimeSpan.FromSeconds(60)));
				Assert.False(UiView.IslandCycle.isShown());
			}
		}

		/// <summary>
		/// Job 9: the finances button shows the player's coins from the server; the warehouse's item
		/// in the building list brings up the handle, which shows what it will cost, and once the
		/// server has built it the button shows the coins left.
		/// </summary>
		[Fact]
		public void TheFinancesButtonShowsTheCoinsABuildingCostsAndRefusesWhatCannotBePaid()
		{
			using (var game = new StartedGame())
			{
				FinancesButtonView finances = UnityEngine.Object.FindObjectOfType<FinancesButtonView>();
				BuildingHandle handle = UnityEngine.Object.FindObjectOfType<BuildingHandleView>().handle.GetComponent<BuildingHandle>();
				double coins = @global.ui.mPlayerVO.coins;
				Assert.Equal(5000, finances.coinsVisualizer.amount);
				Assert.Equal(coins, finances.coinsVisualizer.amount);

				tapListItem(IslandJobsTests.HOUSE);
				StartedGame.runUntil(() => handle.buildingMetaName == IslandJobsTests.HOUSE);
				Assert.Equal(200, finances.coinsVisualizer.difference);
				handle.gameObject.SendMessage("onConfirmClick");
				StartedGame.runUntil(() => @global.ui.mPlayerVO.coins == coins - 200);
				Assert.Equal(coins - 200, finances.coinsVisualizer.amount);
				Assert.Equal(0, finances.coinsVisualizer.difference);

				@global.ui.mPlayerVO.coins = 100;
				BuildingPlacementBase first = handle.placement;
				tapListItem(IslandJobsTests.HOUSE);
				StartedGame.runUntil(() => UiView.BuildingHandle.isShown() && handle.placement != first);
				for (int i = 0; i < 100; i++) PlayerLoop.step();
				Assert.Equal(BuildingPlacementBase.BlockingMode.NOT_AFFORDABLE_AND_BLOCKED, handle.placement.blockingMode);
			}
		}
	}
}
