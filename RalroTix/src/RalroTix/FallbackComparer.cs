/*
 * Works for any T with no constraint by handing the values as objects to Comparers.isEqualTo, hash
 * and compareWith. Value types are boxed on each call; Compare sorts null first, and null hashes
 * to 0.
 */
using System;

namespace RalroTix {
    //================================================================
    // Targetted towards reusing implementations when types are only
    // known at runtime.
    public class FallbackComparer<T> : IFullComparer<T> {
        static FallbackComparer() {
            F.ignore(enforceCodeGeneration);
        }
        static void enforceCodeGeneration() {
            var comparer = new FallbackComparer<T>();
            T d = default(T);
            comparer.Equals(d,d);
            comparer.GetHashCode(d);
            comparer.Compare(d,d);
        }
        public bool Equals(T x, T y) {
            return Comparers.isEqualTo(x,y);
        }
        public int GetHashCode(T obj) {
            return obj.hash();
        }
        public int Compare(T x, T y) {
            return Comparers.compareWith(x,y);
        }
    }
}
