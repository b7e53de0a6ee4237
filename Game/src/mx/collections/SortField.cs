/*
 * Describes one sort key: a field name plus flags for descending order and numeric comparison,
 * defaulting to null and false.
 */
namespace mx.collections
{
    public class SortField : ISortField
    {
        public string name;
        public bool descending;
        public bool numeric;

        public SortField(string name = null, bool descending = false, bool numeric = false)
        {
            this.name = name;
            this.descending = descending;
            this.numeric = numeric;
        }
    }
}
