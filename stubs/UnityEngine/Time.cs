// Stand-in for the engine (Unity): frame times, advanced by the player loop.
namespace UnityEngine
{
	public class Time
	{
		internal static float sTime;
		internal static float sDeltaTime;
		internal static float sSmoothDeltaTime;
		internal static float sUnscaledTime;
		internal static int sFrameCount;

		public static float time { get { return sTime; } }
		public static float deltaTime { get { return sDeltaTime; } }
		public static float smoothDeltaTime { get { return sSmoothDeltaTime; } }
		public static float unscaledTime { get { return sUnscaledTime; } }
		// Real time here is the player loop's unscaled time, so runs are repeatable.
		public static float realtimeSinceStartup { get { return sUnscaledTime; } }
		public static int frameCount { get { return sFrameCount; } }
	}
}
