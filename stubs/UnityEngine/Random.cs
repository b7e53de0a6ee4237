// Stand-in for the engine (Unity): the engine's random numbers.
namespace UnityEngine
{
	public class Random
	{
		private static System.Random sRandom = new System.Random();

		public static int seed
		{
			set { sRandom = new System.Random(value); }
		}

		public static float value { get { return (float)sRandom.NextDouble(); } }

		/// Between min and max, both included.
		public static float Range(float min, float max) { return min + (float)sRandom.NextDouble() * (max - min); }

		/// From min included to max excluded; min when they are equal.
		public static int Range(int min, int max) { return max <= min ? min : sRandom.Next(min, max); }
	}
}
