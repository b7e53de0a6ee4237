namespace flash {
	/// <summary>
	/// ActionScript Math: every function works on Numbers (double).
	/// </summary>
	public static class Math {
		private static readonly System.Random sRandom = new System.Random();

		public static double abs(double x) { return System.Math.Abs(x); }
		public static double ceil(double x) { return System.Math.Ceiling(x); }
		public static double floor(double x) { return System.Math.Floor(x); }
		/// <summary>
		/// Halves round up (toward +Infinity), so round(-2.5) is -2 and round(2.5) is 3.
		/// </summary>
		public static double round(double x) { return System.Math.Floor(x + 0.5); }
		public static double max(double a, double b) { return (double.IsNaN(a) || double.IsNaN(b)) ? double.NaN : System.Math.Max(a, b); }
		public static double min(double a, double b) { return (double.IsNaN(a) || double.IsNaN(b)) ? double.NaN : System.Math.Min(a, b); }
		public static int Max(int a, int b) { return System.Math.Max(a, b); }
		public static int Min(int a, int b) { return System.Math.Min(a, b); }
		/// <summary>
		/// A number from 0 (inclusive) to 1 (exclusive).
		/// </summary>
		public static double random() { return sRandom.NextDouble(); }
	}
}
