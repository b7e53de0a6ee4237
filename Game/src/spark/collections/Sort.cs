/*
 * Plain sort settings: an array of fields plus a compare delegate.
 */
#pragma warning disable 1591

namespace spark.collections
{
    public class Sort
    {
        public flash.Array fields;
        public System.Delegate compareFunction;
    }
}
