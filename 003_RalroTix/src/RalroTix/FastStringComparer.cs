namespace RalroTix
{
    //================================================================
    // String comparer for dictionaries: ordinal equality, and an order
    // by length first, then ordinal, which settles most pairs without
    // looking at the characters.
    //================================================================
    public class FastStringComparer : IFullComparer<string>
    {
        public bool Equals(string x, string y) {
            return string.Equals(x, y);
        }

        public int GetHashCode(string obj) {
            return obj.hash();
        }

        public int Compare(string x, string y) {
            if (ReferenceEquals(x, y)) {
                return 0;
            }
            if (x == null) {
                return -1;
            }
            if (y == null) {
                return 1;
            }
            return compareLengthAndOrdinal(x, y);
        }

        /// <summary>
        /// Shorter strings sort first; strings of one length sort ordinally, so "b" comes before
        /// "aa".
        /// </summary>
        public static int compareLengthAndOrdinal(string x, string y) {
            int diff = x.Length - y.Length;
            return diff != 0 ? diff : string.CompareOrdinal(x, y);
        }
    }
}
