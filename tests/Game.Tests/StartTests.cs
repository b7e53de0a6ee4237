using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// Job 1: the start (Start/Program.cs) does the engine's part and Main runs the start-up
	/// against the stand-in servers until the player's island is loaded under the HUD.
	/// </summary>
	public class StartTests
	{
		private static readonly string[] STATES = {
			"CheckInternet", "ShowLogo", "ShowLoading", "InitializeResource", "InitializeAtlas",
			"localization initialization", "ReloadLoadingResource", "SocialInitialize", "Startup",
			"RegisterProxies", "LoadSavegame", "Authentication", "Connect To Server", "InitAudio",
			"InitializeGameData", "UiInit", "EndOfStartUp", "ShowWaiting"
		};

		[Fact]
		public void TheStartRunsTheStartUpStatesToTheLoadedIslandUnderTheHudAndKeepsTheGameTicking()
		{
			List<string> log;
			using (var game = new StartedGame())
			{
				for (int frame = 0; frame < 30; frame++)
				{
					PlayerLoop.step();
				}
				Program.quit();
				Assert.True(PlayerLoop.hasQuit);
				log = game.log;
			}

			var states = new List<string>();
			foreach (string line in log)
			{
				if (line.StartsWith("WARN FSM: FSM.enter(")) states.Add(line.Substring(20, line.Length - 21));
			}
			Assert.Equal(STATES, states);
			Assert.DoesNotContain(log, line => line.Contains("Main.tickGame") || line.StartsWith("ERROR") || line.StartsWith("Exception"));
		}
	}
}
