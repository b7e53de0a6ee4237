using System.Linq;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.player;
using RalroTix.Gui;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>
	/// Screens of the started game that rest on what the start and the placeholder rule hold:
	/// the island map and the ship builder's costs.
	/// </summary>
	public class StartSceneTests
	{
		/// <summary>
		/// Job 6: the island map (a view the facade prepares under a name of its own) shows the
		/// tapped warehouse's description.
		/// </summary>
		[Fact]
		public void TheIslandMapDescribesTheTappedBuilding()
		{
			using (new StartedGame())
			{
				IslandMapView map = Object.FindObjectOfType<IslandMapView>();
				BuildingDetailsTests.tapOn(BuildingController.getBuildingFromEntityId(13).getBuildingGrid());
				StartedGame.runUntil(() => map.targetAreaDescriptionTransform.childCount > 0);
			}
		}

		/// <summary>
		/// Job 11: the ship builder lists the trade ship's cost (1000 coins, world.xml) and the
		/// shipyard builds it for them; the next one, beyond the 500 coins left, is refused before
		/// the server is asked.
		/// </summary>
		[Fact]
		public void TheShipBuilderChargesTheShipsCostAndRefusesAShipThePlayerCannotAfford()
		{
			using (var game = new StartedGame(beforeStart: g => g.server<GameServer>().world.zone.OfType<PlayerVO>().First().coins = 1500))
			{
				World world = game.server<GameServer>().world;
				ShipBuilderView builder = Object.FindObjectOfType<ShipBuilderView>();
				void open()
				{
					UiView.ShipConstructionPanel.requestShow(new ShipBuilderLaunchData { building = BuildingController.getBuildingFromEntityId(3002), shipType = ShipBuilderView.ShipType.TRADE });
					StartedGame.runUntil(() => UiView.ShipConstructionPanel.isShown());
					builder.advanceState();
				}

				open();
				Assert.True(Assert.Single(builder.shipCosts.itemViews).isAffordable);
				builder.build();
				StartedGame.runUntil(() => StartedGame.homeComponents(world).OfType<ItemProductionVO>().Any(p => p.parentEntityNr == 3002) && @global.ui.mPlayerVO.coins == 500);

				open();
				Assert.False(Assert.Single(builder.shipCosts.itemViews).isAffordable);
				builder.build();
				for (int i = 0; i < 20; i++) PlayerLoop.step();
				Assert.True(UiView.ShipConstructionPanel.isShown());
				Assert.Single(StartedGame.homeComponents(world).OfType<ItemProductionVO>(), p => p.parentEntityNr == 3002);
				Assert.Equal(500, @global.ui.mPlayerVO.coins);
			}
		}
	}
}
