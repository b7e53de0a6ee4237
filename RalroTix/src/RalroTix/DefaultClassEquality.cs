/*
 * Provides equality for any reference type without requiring IEquatable<T>. Identical references,
 * including two nulls, are equal and a single null is unequal; otherwise the virtual object.Equals
 * of x decides.
 */
using System;
using System.Collections.Generic;

namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class DefaultClassEquality<T> : IEqualityComparer<T> where T : class
    {
        static DefaultClassEquality() {
            F.ignore(enforceCodeGeneration);
        }
        static void enforceCodeGeneration() {
            var equality = new DefaultClassEquality<T>();
            T c = null;
            equality.Equals(c,c);
            equality.GetHashCode(c);
        }
        // virtual call
        public bool Equals(T x, T y) {
            if (x == y) {
                return true;
            }
            if (x == null || y == null) {
                return false;
            }
            // T has only the class constraint, so this binds to object.Equals(object) and runs any
            // override in the runtime type.
            return x.Equals(y);
        }
        public int GetHashCode(T obj) {
            return obj.hash();
        }
    }
}
