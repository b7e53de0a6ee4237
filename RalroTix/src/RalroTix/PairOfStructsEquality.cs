/*
 * Two pairs of value types are equal only when both a and b are equal through IEquatable. The hash
 * passes both component hashes to M.hash.
 */
using System;
using System.Collections.Generic;

namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class PairOfStructsEquality<A,B> : IEqualityComparer<Pair<A,B>>
        where A : struct, IEquatable<A>
        where B : struct, IEquatable<B>
    {
        static PairOfStructsEquality() {
            F.ignore(enforceCodeGeneration);
        }
        static void enforceCodeGeneration() {
            var equality = new PairOfStructsEquality<A,B>();
            var d = default(Pair<A,B>);
            equality.Equals(d,d);
            equality.GetHashCode(d);
        }
        public bool Equals(Pair<A,B> x, Pair<A,B> y) {
            // The && stops after a when the first components differ, so b.Equals runs only for
            // pairs that already match on a.
            return x.a.Equals(y.a) && x.b.Equals(y.b);
        }
        public int GetHashCode(Pair<A,B> p) {
            return M.hash(p.a.GetHashCode(),p.b.GetHashCode());
        }
    }
}
