using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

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
				string path = Path.Combine(dir.FullName, "001_com", "Resources");
				if (File.Exists(Path.Combine(path, "definitions.bytes")))
				{
					return path;
				}
			}
			throw new DirectoryNotFoundException("001_com/Resources");
		}
	}
}
