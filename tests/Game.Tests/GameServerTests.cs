using System;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.components;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.player;
using com.alvoria.anno.serverstate;
using com.alvoria.anno.settings;
using RalroTix.Error;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Connection, zone and updates (job 4) on the started program, against the game-server
	/// stand-in on the settings' address.
	/// </summary>
	public class GameServerTests
	{
		private static object zoneComponent(ComponentTypes type)
		{
			return @global.ui.mComponentController_Zone.getFirstComponentData(type);
		}

		private static object islandComponent(ComponentTypes type)
		{
			return @global.ui.mComponentController.getFirstComponentData(type);
		}

		[Fact]
		public void TheServersChangeReachesTheHudAndGoingHomeReloadsTheIslandUntilAServerFaultShowsTheFatalError()
		{
			using (var game = new StartedGame())
			{
				// The server hands the player rubies on its own: the long poll brings them to the HUD.
				World world = game.server<GameServer>().world;
				PlayerVO player = (PlayerVO)world.zone.Find(c => c is PlayerVO);
				world.change(request => { player.hardCurrency += 10; request.setZoneComponent(player); });
				RubyView rubies = UnityEngine.Object.FindObjectOfType<RubyView>();
				StartedGame.runUntil(() => rubies.uiRubies.text == player.hardCurrency.ToString());

				// The go-home button loads the home island anew.
				object islandData = islandComponent(ComponentTypes.ISLAND_DATA);
				UnityEngine.Object.FindObjectOfType<GoHomeView>().onButtonClick();
				StartedGame.runUntil(() => islandComponent(ComponentTypes.ISLAND_DATA) != islandData && Globals.isIslandLoaded);
				Assert.Equal(world.home.id, @global.ui.mVisibleIslandId);

				// A call the server fails on (island data that names no island): the fatal server
				// error, an alert without a button.
				@global.ui.mClientMessages.sendMessage(COMMAND.GET_ISLAND_DATA, null);
				AlertScreenOkView alert = UnityEngine.Object.FindObjectOfType<AlertScreenOkView>();
				StartedGame.runUntil(() => alert.loadingRoot.activeSelf && alert.alertText.text == new ErrorMsg(ErrorCode.ERR_201).msg);
				Assert.False(alert.isOkButtonActive());
			}
		}
	}
}
