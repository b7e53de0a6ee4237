/*
 * Compares strings by character codes alone. string.Equals and string.CompareOrdinal both accept
 * null, with null ordered before any string, and null hashes to 0.
 */
namespace RalroTix
{
    //================================================================
    public class OrdinalStringComparer : IFullComparer<string>
    {
        #region IEqualityComparer<string>
        public bool Equals(string x, string y) {
            return string.Equals(x, y);
        }

        public int GetHashCode(string obj) {
            return obj.hash();
        }

        #endregion

        #region IComparer<string>
        public int Compare(string x, string y) {
            return string.CompareOrdinal(x, y);
        }
        #endregion
    }
}
