/*
 * Treats two references as equal only when they point to the same object, ignoring any Equals
 * override; Comparers uses it this way for System.Type. Hashing still uses the object's
 * GetHashCode, or 0 for null.
 */
using System.Collections.Generic;

namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class ReferenceEquality<T> : IEqualityComparer<T> where T : class
    {
        static ReferenceEquality() {
            F.ignore(enforceCodeGeneration);
        }
        static void enforceCodeGeneration() {
            var equality = new ReferenceEquality<T>();
            T c = null;
            equality.Equals(c,c);
        }
        public bool Equals(T x, T y) {
            return x == y;
        }
        public int GetHashCode(T obj) {
            return obj.hash();
        }
    }
}
