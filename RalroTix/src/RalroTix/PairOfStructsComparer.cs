/*
 * Orders pairs of value types by the second component b first, and uses the first component a only
 * to break a tie.
 */
using System;

namespace RalroTix
{
    //================================================================
    // different Comparers for structs, classes and references
    //================================================================
    public class PairOfStructsComparer<A,B> : PairOfStructsEquality<A,B>, IFullComparer<Pair<A,B>>
        where A : struct, IEquatable<A>, IComparable<A>
        where B : struct, IEquatable<B>, IComparable<B>
    {
        static PairOfStructsComparer() {
            F.ignore(enforceCodeGeneration);
        }
        static new void enforceCodeGeneration() {
            var comparer = new PairOfStructsComparer<A,B>();
            var d = default(Pair<A,B>);
            comparer.Compare(d,d);
        }
        public int Compare(Pair<A,B> x, Pair<A,B> y) {
            // For example, a pair with a = 5, b = 1 sorts before one with a = 0, b = 2, because b
            // decides before a is looked at.
            var diff_b = x.b.CompareTo(y.b);
            return diff_b != 0 ? diff_b : x.a.CompareTo(y.a);
        }
    }
}
