/*
 * Orders a value type through its own IComparable<T>.CompareTo. Because T is constrained to that
 * interface, the call needs no boxing, unlike DefaultStructComparer; the equality half comes from
 * StructEquality.
 */
using System;

namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class StructComparer<T> : StructEquality<T>, IFullComparer<T> where T : struct, IEquatable<T>, IComparable<T>
    {
        static StructComparer() {
            F.ignore(enforceCodeGeneration);
        }
        static new void enforceCodeGeneration() {
            var comparer = new StructComparer<T>();
            var d = default(T);
            comparer.Compare(d,d);
        }
        public int Compare(T x, T y) {
            return x.CompareTo(y);
        }
    }
}
