/*
 * Value-type triple of three generic fields. Equality, hashing and ordering are handed field by
 * field to Comparers, so equal triples hash alike and it can serve as a dictionary key or sort
 * key.
 */
using System;

namespace RalroTix
{
    public struct Triple<A, B, C> : IComparable, IEquatable<Triple<A, B, C>>, IComparable<Triple<A, B, C>>
    {

        public A a;
        public B b;
        public C c;

        public Triple(A first, B second, C third)
        {
            a = first;
            b = second;
            c = third;
        }

        /// <summary>
        /// The static constructor passes enforceCodeGeneration to F.ignore as a delegate; that
        /// method creates a default Triple and calls each equality, comparison, hash and string
        /// member on it once.
        /// </summary>
        static Triple()
        {
            F.ignore(new Action(enforceCodeGeneration)); 
        }

        private static void enforceCodeGeneration()
        {
            var t = new Triple<A, B, C>();
            var o = (object)t;

            t.Equals(o);
            t.Equals(t);
            t.CompareTo(o);
            t.CompareTo(t);
            t.GetHashCode();
            t.ToString();
        }

        public bool Equals(Triple<A, B, C> t)
        {
            return Comparers.isEqualTo(a, t.a)
                && Comparers.isEqualTo(b, t.b)
                && Comparers.isEqualTo(c, t.c);
        }

        public override bool Equals(object obj)
        {
            return obj.hasType(typeof(Triple<A, B, C>)) && Equals((Triple<A, B, C>)obj);
        }

        public int CompareTo(object obj)
        {
            // Casting throws InvalidCastException for an object of another type, and unboxing null
            // throws NullReferenceException.
            return CompareTo((Triple<A, B, C>)obj);
        }

        /// <summary>
        /// The first nonzero result of comparing c, then b, then a decides, so a is consulted only
        /// when both c and b compare equal.
        /// </summary>
        public int CompareTo(Triple<A, B, C> t)
        {
            var cmpC = Comparers.compareWith(c, t.c);
            if (cmpC != 0)
            {
                return cmpC;
            }

            var cmpB = Comparers.compareWith(b, t.b);
            if (cmpB != 0)
            {
                return cmpB;
            }

            return Comparers.compareWith(a, t.a);
        }

        public override int GetHashCode()
        {
            return M.hash(Comparers.hash(a), Comparers.hash(b), Comparers.hash(c));
        }

        public override string ToString()
        {
            return string.Format("({0} {1} {2})", a, b, c);
        }
    }
}
