/*
 * Orders instances of a reference type through their own CompareTo. Null sorts before any
 * instance, and two references to the same object, including two nulls, compare as 0 without
 * calling CompareTo.
 */
using System;

namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class ClassComparer<T> : ClassEquality<T>, IFullComparer<T> where T : class, IEquatable<T>, IComparable<T>
    {
        static ClassComparer() {
            F.ignore(enforceCodeGeneration);
        }
        /// <summary>
        /// Hides the base method of the same name; it builds a comparer and runs Compare on two
        /// nulls, which returns 0 at the first check.
        /// </summary>
        static new void enforceCodeGeneration() {
            var comparer = new ClassComparer<T>();
            T d = null;
            comparer.Compare(d,d);
        }
        public int Compare(T x, T y) {
            if (x == y) {
                return 0;
            }
            if (x == null) {
                return -1;
            }
            if (y == null) {
                return 1;
            }
            return x.CompareTo(y);
        }
    }
}
