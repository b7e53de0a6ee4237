/*
 * Provides equality and hashing for any value type without requiring IEquatable<T>. Equals binds
 * to the Equals(object) override of T, so y is boxed on each call, and GetHashCode uses the hash
 * of T directly.
 */
using System;
using System.Collections.Generic;

namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class DefaultStructEquality<T> : IEqualityComparer<T> where T : struct
    {
        static DefaultStructEquality() {
            F.ignore(enforceCodeGeneration);
        }
        static void enforceCodeGeneration() {
            var equality = new DefaultStructEquality<T>();
            T d = default(T);
            equality.Equals(d,d);
            equality.GetHashCode(d);
        }
        public bool Equals(T x, T y) {
            return x.Equals(y);
        }
        public int GetHashCode(T obj) {
            return obj.GetHashCode();
        }
    }
}
