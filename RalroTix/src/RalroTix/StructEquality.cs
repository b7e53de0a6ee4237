/*
 * Provides equality and hashing for value types that implement IEquatable<T>. The constraint lets
 * Equals call Equals(T) directly on the struct without boxing either argument, and GetHashCode
 * uses the type's own hash.
 */
using System;
using System.Collections.Generic;

namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class StructEquality<T> : IEqualityComparer<T> where T : struct, IEquatable<T>
    {
        static StructEquality() {
            F.ignore(enforceCodeGeneration);
        }
        static void enforceCodeGeneration() {
            var equality = new StructEquality<T>();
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
