// Stand-in for the engine (Unity): device services — asset cache, movie player, screen modes.
namespace UnityEngine
{
	public sealed class Caching
	{
		public static bool ready { get { return true; } }
	}

	public class Handheld
	{
		// A phone plays the movie full screen; here the request is only logged.
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("Handheld.PlayFullScreenMovie: " + path);
			return true;
		}
	}

	public enum FullScreenMovieControlMode
	{
		CancelOnInput
	}

	public struct Resolution
	{
	}
}
