using System;
using System.Threading;
using AOT.Commands;
using com.alvoria.anno;
using com.alvoria.anno.components;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.player;
using com.alvoria.anno.serverstate;
using com.alvoria.anno.settings;
using com.alvoria.anno.communication;
using RalroTix;
using RalroTix.Error;
using RalroTix.FSM;
using RalroTix.Resources;
using UnityEngine;
using Xunit;
using Assert = Xunit.Assert;

namespace Game.Tests
{
	/// <summary>
	/// Connection, zone and updates (job 4): the start-up's connect and game-data states against
	/// the game-server stand-in on the settings' address, then the client's ClientMessagesII.
	/// </summary>
	[Collection("Engine")]
	public class GameServerTests : EngineTest
	{
		private class Reached : IState
		{
			public bool entered;
			public void enter(IFSM fsm, object obj) { entered = true; }
			public void exit() { }
			public string name() { return "Reached"; }
		}

		private readonly GameServer mServer;

		public GameServerTests()
		{
			lock (typeof(UiLayerTests))
			{
				if (ApplicationFacade.instance == null)
				{
					UnityEngine.Resources.folder = ShippedResources.folder();
					ApplicationFacade.startup();
				}
			}
			CoroutineHost.install();
			// The island scene's renderer, which the zone's island is handed to.
			new GameObject("IslandRender").AddComponent<IslandRender>();
			// What InitializeGameData resets before it runs again.
			InitZone.reset();
			ConnectionManager.reset();
			BigBrotherMessage.reset();
			mServer = new GameServer(Definitions.instance.annoServer);
		}

		public override void Dispose()
		{
			if (@global.ui != null)
			{
				@global.ui.reset();
			}
			mServer.Dispose();
			base.Dispose();
		}

		/// <summary>One frame as Main runs it once the start-up is done.</summary>
		private static void frame(bool game)
		{
			PlayerLoop.step();
			if (game)
			{
				@global.ui.compute();
			}
			flash.utils.Timer.advanceAllTimers(16);
			Thread.Sleep(5);
		}

		private static void runUntil(bool game, Func<bool> done)
		{
			for (int i = 0; i < 1000 && !done(); i++)
			{
				frame(game);
			}
			Assert.True(done());
		}

		/// <summary>The start-up's proxies, connection and game data, then the zone's first frames.</summary>
		private static void loadZone()
		{
			var fsm = new FSM();
			var proxies = new RegisterProxies();
			var connect = new ConnectToServer();
			var gameData = new InitializeGameData();
			var reached = new Reached();
			fsm.addTransition(proxies, connect, TransitionSignal.CONTINUE);
			fsm.addTransition(connect, gameData, TransitionSignal.SUCCESS);
			fsm.addTransition(gameData, reached, TransitionSignal.SUCCESS);
			fsm.start(proxies);
			runUntil(false, () => reached.entered);
			runUntil(true, () => @global.ui.mClientMessages.mZoneInitialized);
		}

		private static T zoneComponent<T>(ComponentTypes type) where T : class
		{
			return @global.ui.mComponentController_Zone.getFirstComponentData(type) as T;
		}

		[Fact]
		public void StartUpLoadsTheZoneAndLongPollingBringsTheServersChanges()
		{
			loadZone();

			IslandEntry home = mServer.world.home;
			Assert.Equal(home.id, @global.ui.mVisibleIslandId);
			Assert.Equal(mServer.world.player.name, @global.ui.mPlayerVO.name);
			Assert.Equal(home.components.FindAll(c => c.componentId == ComponentTypes.BUILDING).Count,
				@global.ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING).Length);
			Assert.NotNull(GameSettingsVO.getBuildingDefinitionVO("b_w_fishermans_hut"));

			PlayerVO player = (PlayerVO)mServer.world.zone.Find(c => c is PlayerVO);
			mServer.world.change(request => request.setZoneComponent(new PlayerVO { entityNr = player.entityNr, componentId = ComponentTypes.PLAYER, playerID = player.playerID, name = player.name, coins = player.coins + 250 }));
			runUntil(true, () => zoneComponent<PlayerVO>(ComponentTypes.PLAYER).coins == player.coins + 250);
		}

		/// <summary>
		/// The options' sound switch, saved as the options screen saves it: the server's accepted
		/// result replaces the client's settings, and so does the zone data of a full
		/// resynchronisation.
		/// </summary>
		[Fact]
		public void SavedClientSettingsAreAcceptedAndInTheNextZoneData()
		{
			loadZone();
			ClientSettingsVO sent = zoneComponent<ClientSettingsVO>(ComponentTypes.CLIENT_SETTINGS);
			Assert.True(sent.soundMusic);

			OptionsProxy.getInstance().updateSound(false, 0.5, 0.5);
			OptionsProxy.getInstance().updateOptionsToServer();
			runUntil(true, () => zoneComponent<ClientSettingsVO>(ComponentTypes.CLIENT_SETTINGS) != sent);
			ClientSettingsVO accepted = zoneComponent<ClientSettingsVO>(ComponentTypes.CLIENT_SETTINGS);
			Assert.False(accepted.soundMusic);

			@global.ui.mClientMessages.reinitializeComponentController(true);
			runUntil(true, () => zoneComponent<ClientSettingsVO>(ComponentTypes.CLIENT_SETTINGS) != accepted);
			Assert.False(zoneComponent<ClientSettingsVO>(ComponentTypes.CLIENT_SETTINGS).soundMusic);
		}

		/// <summary>
		/// The server leaves out an island map the client keeps (IslandCache), so switching to the
		/// island again keeps the kept map.
		/// </summary>
		[Fact]
		public void IslandMapTheClientKeepsIsNotSentAgain()
		{
			loadZone();
			IslandEntry home = mServer.world.home;
			object kept = IslandCache.saveCachedZoneData(home.mapName, null);
			object islandData = @global.ui.mComponentController.getFirstComponentData(ComponentTypes.ISLAND_DATA);

			ZoneProxy.switchToIsland(home.id);
			runUntil(true, () => @global.ui.mComponentController.getFirstComponentData(ComponentTypes.ISLAND_DATA) != islandData);

			Assert.Equal(home.id, @global.ui.mVisibleIslandId);
			Assert.Same(kept, IslandCache.saveCachedZoneData(home.mapName, null));
		}

		[Fact]
		public void CallOfAnotherSessionIsRefusedAndStopsTheUpdates()
		{
			loadZone();
			ConnectionManager.GetInstance().dsoAuthToken = "other";

			@global.ui.mClientMessages.sendMessage(COMMAND.MOBILE_REFRESH, new com.alvoria.anno.integration.IntegerVO());
			runUntil(true, () => @global.ui.mDisableUpdatesMessages);
		}

		/// <summary>A call the server fails on reaches the client as a fault: the fatal server error.</summary>
		[Fact]
		public void ServerFaultShowsTheFatalServerError()
		{
			loadZone();
			Action<ErrorCode, object> before = E.showFatalServerErrorAction;
			ErrorCode shown = 0;
			E.showFatalServerErrorAction = (code, variable) => shown = code;
			try
			{
				// A request for island data that names no island.
				@global.ui.mClientMessages.sendMessage(COMMAND.GET_ISLAND_DATA, null);
				runUntil(true, () => shown != 0);
				Assert.Equal(ErrorCode.ERR_201, shown);
			}
			finally
			{
				E.showFatalServerErrorAction = before;
			}
		}
	}
}
