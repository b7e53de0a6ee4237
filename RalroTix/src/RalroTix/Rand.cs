using UnityEngine;



namespace RalroTix {


	/// <summary>
	/// A unity-based random number generator.
	/// </summary>
	public class UnityRng : IRandomNumberGenerator {
		
		public UnityRng () {
		}

		public UnityRng ( int seed ) {
			setSeed( seed );
		}
		
		#region IRandomNumberGenerator implementation
		
		public void setSeed( int seed ) {
			// Sets Unity's global random state, so this affects every other user of
			// UnityEngine.Random.
			Random.seed = seed;
		}
		
		public float drawFloat() {
			return Random.value;
		}
		
		public float drawFloat( float min, float max ) {
			// Float Range includes both min and max.
			return Random.Range( min, max );
		}
		
		public int drawInt( int min, int max ) {
			// Int Range excludes max. For example, (0, 3) yields 0, 1 or 2.
			return Random.Range( min, max );
		}
		
		public bool drawBool() {
			// Range(0,2) yields 0 or 1, each with even odds.
			return Random.Range( 0, 2 ) == 1;
		}

		public void drawColor( out Color color ) {
			color.r = drawFloat();
			color.g = drawFloat();
			color.b = drawFloat();
			// Alpha is fixed at opaque; only the RGB channels are random.
			color.a = 1;
		}

		#endregion
		
	}
	
	
	
	
	/// <summary>
	/// A simple help class, in the context of a game, for quickly creating random numbers.
	/// It draws from a default number generator, which can be replaced by setting @mGenerator.
	/// </summary>
	static public class Rand {

		/// <summary>
		/// The internal random number generator used by default behaviour of this class.
		/// Can be switched to any other number generation scheme.
		/// </summary>
		public static IRandomNumberGenerator mGenerator = new UnityRng();



		/// <summary>
		/// Seeds the default generator with the provided seed.
		/// </summary>
		/// <param name="seed">Seed.</param>
		public static void setSeed( int seed ) {
			mGenerator.setSeed( seed );
		}

		/// <summary>
		/// Gets a random float between zero and one.
		/// </summary>
		/// <returns>The random float.</returns>
		public static float drawFloat() {
			return mGenerator.drawFloat();
		}

		/// <summary>
		/// Gets a random float between the specified minimum and maximum.
		/// </summary>
		/// <param name="min">Minimum.</param>
		/// <param name="max">Maximum.</param>
		/// <returns>The random float.</returns>
		public static float drawFloat( float min, float max ) {
			return mGenerator.drawFloat( min, max );
		}

		/// <summary>
		/// Gets a random integer in the specified minimum and maximum.
		/// </summary>
		/// <param name="min">Minimum.</param>
		/// <param name="max">Maximum.</param>
		/// <returns>The random int.</returns>
		public static int drawInt( int min, int max ) {
			return mGenerator.drawInt( min, max );
		}

		/// <summary>
		/// Gets a random bool.
		/// </summary>
		/// <returns>The random bool.</returns>
		public static bool drawBool() {
			return mGenerator.drawBool();
		}

		/// <summary>
		/// Draws a random color.
		/// </summary>
		/// <param name="color">The resulting color.</param>
		public static void drawColor( out Color color ) {
			mGenerator.drawColor( out color );
		}

	} // class Rand
}
