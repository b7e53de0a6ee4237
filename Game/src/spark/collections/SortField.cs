/*
 * Names one field to sort by, with descending and numeric flags; the constructor defaults to a
 * null name and both flags false.
 */
namespace spark.collections
{
    public class SortField
    {
        public string name;

        public bool descending;

        public bool numeric;

        public SortField(string name = null, bool descending = false,
                         bool numeric = false)
        {
            this.name = name;
            this.descending = descending;
            this.numeric = numeric;
        }
    }
}
