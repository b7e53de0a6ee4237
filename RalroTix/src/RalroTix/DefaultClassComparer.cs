/*
 * Orders any reference type through Comparers.compareWith. Null sorts first and identical
 * references give 0; strings use compareLengthAndOrdinal, and other values use the non-generic
 * IComparable of either side, with ArgumentException when neither has one.
 */
namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class DefaultClassComparer<T> : DefaultClassEquality<T>, IFullComparer<T> where T : class
    {
        static DefaultClassComparer() {
            F.ignore(enforceCodeGeneration);
        }
        static new void enforceCodeGeneration() {
            var comparer = new DefaultClassComparer<T>();
            T c = null;
            comparer.Compare(c,c);
        }
        public int Compare(T x, T y) {
            return Comparers.compareWith(x,y);
        }
    }
}
