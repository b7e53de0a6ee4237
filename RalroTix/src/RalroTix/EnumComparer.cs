using System;

namespace RalroTix
{
    //================================================================
    // Compares enum values of any enum type by type and numeric value,
    // without the reflection of Enum.Equals.
    //================================================================
    public class EnumComparer : IFullComparer<Enum>
    {
        public bool Equals(Enum x, Enum y) {
            if (ReferenceEquals(x, y)) {
                return true;
            }
            if (x == null || y == null) {
                return false;
            }
            return x.GetType() == y.GetType() && toLong(x) == toLong(y);
        }

        public int GetHashCode(Enum e) {
            return e == null ? 0 : toLong(e).GetHashCode();
        }

        /// <summary>
        /// Orders by numeric value; values of different enum types with the same number compare
        /// equal here.
        /// </summary>
        public int Compare(Enum x, Enum y) {
            if (ReferenceEquals(x, y)) {
                return 0;
            }
            if (x == null) {
                return -1;
            }
            if (y == null) {
                return 1;
            }
            return toLong(x).CompareTo(toLong(y));
        }

        private static long toLong(Enum e) {
            return Convert.ToInt64(e, E.INVARIANT_CULTURE);
        }
    }
}
