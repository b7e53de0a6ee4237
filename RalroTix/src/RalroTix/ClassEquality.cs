/*
 * Tests equality through IEquatable<T>.Equals after two shortcuts: identical references give true
 * and a single null gives false. Hashes go through the hash extension in Comparers, which yields 0
 * for null.
 */
using System;
using System.Collections.Generic;

namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class ClassEquality<T> : IEqualityComparer<T> where T : class, IEquatable<T>
    {
        static ClassEquality() {
            F.ignore(enforceCodeGeneration);
        }
        static void enforceCodeGeneration() {
            var equality = new ClassEquality<T>();
            T d = null;
            equality.Equals(d,d);
            equality.GetHashCode(d);
        }
        public bool Equals(T x, T y) {
            // Because T is only constrained to class, == compares references here, and two nulls
            // return true.
            if (x == y) {
                return true;
            }
            if (x == null || y == null) {
                return false;
            }
            return x.Equals(y);
        }
        public int GetHashCode(T obj) {
            return obj.hash();
        }
    }
}
