/*
 * Orders any value type by boxing both arguments into Comparers.compareStructs. That method uses
 * the non-generic IComparable of x, or of y with the sign flipped, and throws ArgumentException
 * when T implements neither.
 */
namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class DefaultStructComparer<T> : DefaultStructEquality<T>, IFullComparer<T> where T : struct
    {
        static DefaultStructComparer() {
            F.ignore(enforceCodeGeneration);
        }
        static new void enforceCodeGeneration() {
            var comparer = new DefaultStructComparer<T>();
            T d = default(T);
            comparer.Compare(d,d);
        }
        public int Compare(T x, T y) {
            return Comparers.compareStructs(x,y);
        }
    }
}
