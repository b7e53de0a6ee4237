using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.component;
using com.alvoria.anno.gui;
using com.alvoria.anno.map;
using RalroTix.Logging;
using UnityEngine;
using Xunit;
using Logger = RalroTix.Logging.Logger;

// The game keeps its state in statics (the facade, global.ui, the settings, the player loop), so
// no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>
	/// A test class of the "Engine" collection: each test starts and ends with the engine
	/// stand-in's player loop reset, and stops the game's timers when it ends.
	/// </summary>
	public abstract class EngineTest : IDisposable
	{
		protected EngineTest()
		{
			PlayerLoop.reset();
		}

		public virtual void Dispose()
		{
			PlayerLoop.reset();
			flash.utils.Timer.clearAll();
		}
	}

	public static class ShippedResources
	{
		/// <summary>
		/// The resources folder the game ships, found from the calling source file's folder upwards.
		/// </summary>
		public static string folder([CallerFilePath] string sourceFile = "")
		{
			for (var dir = new DirectoryInfo(Path.GetDirectoryName(sourceFile)); dir != null; dir = dir.Parent)
			{
				string path = Path.Combine(dir.FullName, "Game", "Resources");
				if (File.Exists(Path.Combine(path, "definitions.bytes")))
				{
					return path;
				}
			}
			throw new DirectoryNotFoundException("Game/Resources");
		}
	}

	/// <summary>
	/// The program as a player starts it: Start/Program.cs's steps (its folders, the stand-in
	/// servers of the settings, its scenes), then frames until the welcome screen, where the
	/// player presses Play (unless play is false: then it stays at the welcome screen), and on until
	/// the player's island is loaded under the HUD. The warnings and errors logged meanwhile are
	/// kept in order, the engine's (Debug.LogWarning, LogError, LogException) with them. Dispose
	/// ends the program as Start does.
	/// </summary>
	public sealed class StartedGame : IDisposable, ILogWriter, ILogFilter
	{
		/// <summary>The engine's log, written to the console's error stream, kept in the log too.</summary>
		private sealed class EngineLog : TextWriter
		{
			private readonly StartedGame mGame;
			private readonly TextWriter mConsole;

			public EngineLog(StartedGame game, TextWriter console)
			{
				mGame = game;
				mConsole = console;
			}

			public override Encoding Encoding { get { return mConsole.Encoding; } }

			public override void Write(char value) { mConsole.Write(value); }

			public override void WriteLine(string value)
			{
				mGame.write(LogLevel.ERROR, value);
				mConsole.WriteLine(value);
			}
		}

		// The facade and its cores are made once per process; Main makes its own here, so those
		// of other tests are put aside meanwhile.
		private static readonly Type[] CORES = {
			typeof(PureMVC.Patterns.Facade), typeof(PureMVC.Core.Controller), typeof(PureMVC.Core.Model), typeof(PureMVC.Core.View)
		};

		private readonly object[] mCores = new object[CORES.Length];
		private readonly string mDataPath = Application.persistentDataPath;
		private readonly GeneralInterface mUi = @global.ui;
		private readonly TextWriter mConsoleError = Console.Error;

		public readonly List<string> log = new List<string>();

		/// <summary>
		/// The stand-in server of that type the start started.
		/// </summary>
		public T server<T>()
		{
			foreach (IDisposable server in Program.servers)
			{
				if (server is T found) return found;
			}
			return default(T);
		}

		/// <param name="beforeStart">Sets the started servers up before Main starts.</param>
		public StartedGame(bool play = true, Action<StartedGame> beforeStart = null)
		{
			PlayerLoop.reset();
			for (int i = 0; i < CORES.Length; i++)
			{
				IDictionary cores = instances(CORES[i]);
				mCores[i] = cores[ApplicationFacade.NAME];
				cores.Remove(ApplicationFacade.NAME);
			}
			resetGameState();
			Logger logger = new GameObject("Logger").AddComponent<Logger>();
			logger.writeToConsole = false;
			logger.addFilter(this);
			logger.addWriter(this);
			Console.SetError(new EngineLog(this, mConsoleError));
			Program.prepareFolders(Directory.CreateTempSubdirectory().FullName);
			try
			{
				Program.startServers();
				beforeStart?.Invoke(this);
				Program.registerScenes();
				Program.buildStartScene();
				LoadingView loading = null;
				runUntil(() => (loading = UnityEngine.Object.FindObjectOfType<LoadingView>()) != null && loading.buttonsWelcome.activeSelf);
				if (!play) return;
				loading.onPlayPressed();
				// The island under the HUD, or the event screen the start shows over it.
				runUntil(() => Globals.isIslandLoaded && UiViewStateMediator.getCurrentLayoutItem().layout.name is "HUD" or "EventScreen");
			}
			catch
			{
				Dispose();
				throw;
			}
		}

		/// <summary>
		/// The game's static state as a new process has it: what the program's own restart
		/// (Teardown) resets, after other tests.
		/// </summary>
		private static void resetGameState()
		{
			InitZone.reset();
			com.alvoria.anno.gameobjects.GameSettingsVO.reset();
			com.alvoria.anno.serverstate.ConnectionManager.reset();
			com.alvoria.anno.serverstate.BigBrotherMessage.reset();
			com.alvoria.anno.advisor.AdvisorDefinitionManager.reset();
			com.alvoria.anno.advisor.AdvisorManager.reset();
			com.alvoria.anno.userTrigger.UserTriggerController.reset();
			@global.reset();
			Globals.reset();
			AOT.Commands.Authentication.reset();
			mx.amf.AMFContext.clearIds();
			flash.utils.Timer.clearAll();
			AOT.Gui.UiStateController.reset();
			RalroTix.Network.Internet.available = true;
		}

		/// <summary>
		/// Runs frames until the condition holds, for at most 30 seconds.
		/// </summary>
		public static void runUntil(Func<bool> condition)
		{
			var clock = System.Diagnostics.Stopwatch.StartNew();
			while (clock.Elapsed.TotalSeconds < 30 && !condition())
			{
				PlayerLoop.step();
				System.Threading.Thread.Sleep(1);
			}
			Assert.True(condition());
		}

		/// <summary>
		/// The components of the server's home island as they stand now, copied under the world's
		/// lock: the server's handlers change them on threads of their own.
		/// </summary>
		public static List<ComponentVO> homeComponents(World world)
		{
			lock (world.sync) return world.home.components.ToList();
		}

		/// <summary>
		/// The components of the server's player zone as they stand now, copied the same way.
		/// </summary>
		public static List<ComponentVO> zoneComponents(World world)
		{
			lock (world.sync) return world.zone.ToList();
		}

		/// <summary>
		/// The registration form filled in as a player does: e-mail, password, name, both boxes ticked.
		/// </summary>
		public static RegisterScreenView fillRegistration(string eMail, string password, string name)
		{
			RegisterScreenView register = UnityEngine.Object.FindObjectOfType<RegisterScreenView>();
			register.eMail.text = eMail;
			register.uPlayPassword.text = password;
			register.username.text = name;
			register.termsAndConditionsAccepted.isChecked = register.acceptingDataCollection.isChecked = true;
			return register;
		}

		public bool matches(LogLevel level, string category, string fmt, params object[] args) { return level <= LogLevel.WARN; }

		public void write(LogLevel level, string message) { lock (log) log.Add(message); }

		public void Dispose()
		{
			Program.quit();
			PlayerLoop.reset();
			flash.utils.Timer.clearAll();
			for (int i = 0; i < CORES.Length; i++)
			{
				IDictionary cores = instances(CORES[i]);
				cores.Remove(ApplicationFacade.NAME);
				if (mCores[i] != null) cores[ApplicationFacade.NAME] = mCores[i];
			}
			Application.persistentDataPath = mDataPath;
			@global.ui = mUi;
			Console.SetError(mConsoleError);
		}

		private static IDictionary instances(Type core)
		{
			return (IDictionary)core.GetField("INSTANCES", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		}
	}
}
