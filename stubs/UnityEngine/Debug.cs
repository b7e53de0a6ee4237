// Stand-in for the engine (Unity): the log, written to the console.
using System;

namespace UnityEngine
{
	public class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); }

		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }

		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }

		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }

		// The engine pauses the editor here; a player has nothing to pause.
		public static void Break() { Console.Error.WriteLine("Debug.Break"); }
	}
}
