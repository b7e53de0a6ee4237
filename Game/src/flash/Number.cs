using RalroTix;

namespace flash {
	/// <summary>
	/// Number helpers: ActionScript's text form of numbers and the ECMA integer conversions.
	/// </summary>
	public static class Number {
		private const double TWO_POW_32 = 4294967296.0;

		public static string toString(long value) {
			return E.toString(value);
		}
		/// <summary>
		/// Whole numbers print without a decimal point, NaN as "NaN" and infinities as
		/// "Infinity"/"-Infinity".
		/// </summary>
		public static string toString(double value) {
			return E.toString(value);
		}

		public static bool isNanOrZero(double n) {
			return double.IsNaN(n) || n == 0.0;
		}
		public static bool isNanOrInfinity(double n) {
			return double.IsNaN(n) || double.IsInfinity(n);
		}
		public static bool isInIntRange(double n) {
			return n >= int.MinValue && n <= int.MaxValue;
		}
		public static bool isInUintRange(double n) {
			return n >= 0.0 && n <= uint.MaxValue;
		}
		/// <summary>
		/// ECMA ToUint32: truncate toward zero, then wrap modulo 2^32. NaN and infinities give 0.
		/// </summary>
		public static uint toEcmaUint(double n) {
			if (isNanOrInfinity(n)) {
				return 0;
			}
			double m = System.Math.Truncate(n) % TWO_POW_32;
			if (m < 0) {
				m += TWO_POW_32;
			}
			return (uint)m;
		}
		/// <summary>
		/// ECMA ToInt32: the ToUint32 bits read as a signed value, so 2^31 gives -2^31.
		/// </summary>
		public static int toEcmaInt(double n) {
			return unchecked((int)toEcmaUint(n));
		}
	}

	public static class @int {
		public static string toString(int value) {
			return E.toString(value);
		}
	}
}
