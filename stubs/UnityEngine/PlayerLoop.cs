// Stand-in for the engine (Unity): the player loop that the start and the tests run frames with.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		/// Seconds one frame takes; Time advances by it each step.
		public static float frameTime { get; set; } = 1f / 30f;

		/// How the start builds each scene that Application.LoadLevelAdditive loads, by name.
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		/// Runs one frame: Start for new components, Update, invokes, coroutines, LateUpdate, the
		/// cameras' OnPreRender/OnPostRender and OnGUI (nothing is drawn), end-of-frame coroutines,
		/// then the objects whose destruction is due.
		public static void step() { Engine.frame(frameTime); }

		/// Runs that many frames, or fewer if the application quits.
		public static void run(int frames)
		{
			for (int i = 0; i < frames && !Engine.sHasQuit; i++) Engine.frame(frameTime);
		}

		/// True once Application.Quit was called and the frame it was called in has ended:
		/// OnApplicationQuit has been sent and every object destroyed.
		public static bool hasQuit { get { return Engine.sHasQuit; } }

		/// What the engine sends when the application gains or loses focus (OnApplicationFocus).
		public static void focus(bool hasFocus) { Engine.applicationMessage("OnApplicationFocus", hasFocus); }

		/// What the engine sends when the application is paused or resumed (OnApplicationPause).
		public static void pause(bool paused) { Engine.applicationMessage("OnApplicationPause", paused); }

		/// Destroys every object and sets the clock back to zero.
		public static void reset() { Engine.reset(); }
	}
}
