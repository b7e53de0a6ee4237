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
	/// A first-contact character's callback target: it keeps the messages it receives.
	/// </summary>
	public class FirstContactCallbackProbe : MonoBehaviour
	{
		public readonly System.Collections.Generic.List<string> received = new System.Collections.Generic.List<string>();

		public void onCharacterInit(GameObject sender) { received.Add("init"); }
		public void onCharacterFinish(GameObject sender) { received.Add("finish"); }
	}

	/// <summary>
	/// Screens of the started game that rest on what the start and the placeholder rule hold:
	/// the island map, the ship builder's costs and first contact's callbacks.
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

		/// <summary>
		/// First contact sends a character's init and finish callbacks to the target the character
		/// names, when it appears and when the player has tapped it away.
		/// </summary>
		[Fact]
		public void FirstContactCallsTheCharactersCallbackTarget()
		{
			using (new StartedGame())
			{
				FirstContactView firstContact = Object.FindObjectOfType<FirstContactView>();
				FirstContactCallbackProbe probe = new GameObject("callbackTarget").AddComponent<FirstContactCallbackProbe>();
				FirstContactCharacter first = firstContact.characters[0];
				first.callbackInitTarget = probe.gameObject;
				first.callbackInitFunction = "onCharacterInit";
				first.callbackFinishTarget = probe.gameObject;
				first.callbackFinishFunction = "onCharacterFinish";

				UiView.FIRST_CONTACT.requestShow();
				StartedGame.runUntil(() => probe.received.Count > 0);
				Assert.Equal(new[] { "init" }, probe.received);
				StartedGame.runUntil(() =>
				{
					firstContact.onQuestMoodClick();
					return probe.received.Count > 1;
				});
				Assert.Equal(new[] { "init", "finish" }, probe.received);
			}
		}
	}
}
