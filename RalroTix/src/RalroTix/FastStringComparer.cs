namespace RalroTix
{
    //================================================================
    // String comparer for dictionaries: ordinal equality, and an order
    // by length first, then ordinal, which settles most pairs without
    // looking at the characters. DefaultClassComparer already orders
    // strings that way (Comparers.compareWith).
    //================================================================
    public class FastStringComparer : DefaultClassComparer<string>
    {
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
