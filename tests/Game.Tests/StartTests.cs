using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.gui;
using com.alvoria.anno.map;
using RalroTix.Logging;
using UnityEngine;
using Xunit;
using Logger = RalroTix.Logging.Logger;

namespace Game.Tests
{
	/// <summary>
	/// Job 1: the start (Start/Program.cs) does the engine's part and Main runs the start-up
	/// against the stand-in servers until the player's island is loaded under the HUD.
	/// </summary>
	[Collection("Engine")]
	public class StartTests : EngineTest
	{
		private static readonly string[] STATES = {
			"CheckInternet", "ShowLogo", "ShowLoading", "InitializeResource", "InitializeAtlas",
			"localization initialization", "ReloadLoadingResource", "SocialInitialize", "Startup",
			"RegisterProxies", "LoadSavegame", "Authentication", "Connect To Server", "InitAudio",
			"InitializeGameData", "UiInit", "EndOfStartUp", "ShowWaiting"
		};

		// The facade and its cores are made once per process; Main makes its own here, so the
		// ones of the other tests are put aside meanwhile.
		private static readonly Type[] CORES = {
			typeof(PureMVC.Patterns.Facade), typeof(PureMVC.Core.Controller), typeof(PureMVC.Core.Model), typeof(PureMVC.Core.View)
		};

		private readonly object[] mCores = new object[CORES.Length];
		private readonly string mDataPath = Application.persistentDataPath;
		private readonly GeneralInterface mUi = @global.ui;

		/// <summary>
		/// The warnings and errors logged, in order.
		/// </summary>
		private class Lines : ILogWriter, ILogFilter
		{
			public readonly List<string> lines = new List<string>();

			public bool matches(LogLevel level, string category, string fmt, params object[] args) { return level <= LogLevel.WARN; }

			public void write(LogLevel level, string message) { lock (lines) lines.Add(message); }
		}

		public StartTests()
		{
			for (int i = 0; i < CORES.Length; i++)
			{
				IDictionary cores = instances(CORES[i]);
				mCores[i] = cores[ApplicationFacade.NAME];
				cores.Remove(ApplicationFacade.NAME);
			}
			Globals.isIslandLoaded = false;
		}

		public override void Dispose()
		{
			base.Dispose();
			for (int i = 0; i < CORES.Length; i++)
			{
				instances(CORES[i])[ApplicationFacade.NAME] = mCores[i];
			}
			Application.persistentDataPath = mDataPath;
			@global.ui = mUi;
		}

		private static IDictionary instances(Type core)
		{
			return (IDictionary)core.GetField("INSTANCES", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		}

		/// <summary>
		/// A step of the start: Start/Program.cs as built beside these tests (same configuration).
		/// </summary>
		private static void start(string step, params object[] args)
		{
			var tests = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
			string assembly = Path.Combine(ShippedResources.folder(), "..", "..", "Start", "bin", tests.Parent.Name, tests.Name, "Start.dll");
			Assembly.LoadFrom(assembly).GetType("Program").GetMethod(step).Invoke(null, args);
		}

		[Fact]
		public void TheStartRunsTheStartUpStatesToTheLoadedIslandUnderTheHudAndKeepsTheGameTicking()
		{
			var log = new Lines();
			Logger logger = new GameObject("Logger").AddComponent<Logger>();
			logger.writeToConsole = false;
			logger.addFilter(log);
			logger.addWriter(log);

			start("prepareFolders", Directory.CreateTempSubdirectory().FullName);
			start("startServers");
			try
			{
				start("registerScenes");
				start("buildStartScene");
				for (int frame = 0; frame < 3000 && !(Globals.isIslandLoaded && "HUD" == UiViewStateMediator.getCurrentLayoutItem().layout.name); frame++)
				{
					PlayerLoop.step();
					System.Threading.Thread.Sleep(1);
				}
				Assert.True(Globals.isIslandLoaded);
				Assert.Equal("HUD", UiViewStateMediator.getCurrentLayoutItem().layout.name);
				for (int frame = 0; frame < 30; frame++)
				{
					PlayerLoop.step();
				}
			}
			finally
			{
				start("quit");
			}

			Assert.True(PlayerLoop.hasQuit);
			var states = new List<string>();
			foreach (string line in log.lines)
			{
				if (line.StartsWith("WARN FSM: FSM.enter(")) states.Add(line.Substring(20, line.Length - 21));
			}
			Assert.Equal(STATES, states);
			Assert.DoesNotContain(log.lines, line => line.Contains("Main.tickGame"));
		}
	}
}
