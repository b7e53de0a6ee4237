/*
 * Keeps a registry that maps each type to a comparer, holds shared comparer instances, and
 * supplies the object-level equality, ordering and hashing helpers that the generic comparer
 * classes fall back on. The static fields are created first; the static constructor then builds
 * the dictionary and registers each comparer under the type argument of its equality interface.
 * Callers add more with register and look them up with forType, which returns null for a type with
 * no entry. The helpers take boxed objects, so they work when a type is only known at run time.
 */
using System;
using System.Collections.Generic;

namespace RalroTix
{
    //================================================================
    public static class Comparers
    {
        //================================================================
        // fields
        //================================================================
        static readonly Dictionary<Type, object> REGISTERED_COMPARERS;

        //================================================================
        // Primitives
        //================================================================

        //====================================================================
        public static readonly StructComparer<bool> BOOL = new StructComparer<bool>();
        public static readonly StructComparer<byte> BYTE = new StructComparer<byte>();
        public static readonly StructComparer<sbyte> SBYTE = new StructComparer<sbyte>();
        public static readonly StructComparer<short> SHORT = new StructComparer<short>();
        public static readonly StructComparer<ushort> USHORT = new StructComparer<ushort>();
        public static readonly StructComparer<int> INT = new StructComparer<int>();
        public static readonly StructComparer<uint> UINT = new StructComparer<uint>();
        public static readonly StructComparer<long> LONG = new StructComparer<long>();
        public static readonly StructComparer<ulong> ULONG = new StructComparer<ulong>();
        public static readonly StructComparer<float> FLOAT = new StructComparer<float>();
        public static readonly StructComparer<double> DOUBLE = new StructComparer<double>();
        public static readonly StructComparer<decimal> DECIMAL = new StructComparer<decimal>();
        public static readonly StructComparer<char> CHAR = new StructComparer<char>();
        public static readonly FastStringComparer STRING = new FastStringComparer();
        public static readonly OrdinalStringComparer ORDINAL_STRING = new OrdinalStringComparer();

        //================================================================
        // Reference types
        //================================================================
        public static readonly DefaultClassComparer<object> OBJECT = new DefaultClassComparer<object>();
        public static readonly ReferenceEquality<System.Type> TYPE = new ReferenceEquality<System.Type>();
        public static readonly EnumComparer ENUM = new EnumComparer();
        public static readonly DelegateComparer DELEGATE = new DelegateComparer();
        public static readonly StructComparer<Coordinate> COORDINATE =
            new StructComparer<Coordinate>();
        public static readonly StructComparer<Pair<int,int>> PAIR_INT_INT =
            new StructComparer<Pair<int,int>>();

        //================================================================
        static Comparers() {
            // Static field initializers run before this constructor body, so every comparer field
            // is already set when it is registered below.
            REGISTERED_COMPARERS = new Dictionary<Type, object>(100, new DefaultClassEquality<Type>());
            // Primitives
            register(BOOL);
            register(BYTE);
            register(SBYTE);
            register(SHORT);
            register(USHORT);
            register(INT);
            register(UINT);
            register(LONG);
            register(ULONG);
            register(FLOAT);
            register(DOUBLE);
            register(DECIMAL);
            register(CHAR);
            // ORDINAL_STRING is left out of this list, so forType does not return it unless it is
            // registered elsewhere.
            register(STRING);
            // Reference types
            register(OBJECT);
            register(TYPE);
            register(ENUM);
            register(DELEGATE);
            register(COORDINATE);
            register(PAIR_INT_INT);
        }

        //================================================================
        public static void register<T>(IEqualityComparer<T> comparer) {
            // The key is the T inferred from the comparer's IEqualityComparer<T> interface, not
            // the comparer's own class.
            register(typeof(T), comparer);
        }

        //================================================================
        public static void register(Type type, object comparer) {
            // Dictionary.Add throws ArgumentException when the type already has an entry, so a
            // second registration fails instead of replacing the first. This also covers every
            // type registered in the static constructor.
            REGISTERED_COMPARERS.Add(type, comparer);
        }

        //================================================================
        public static object forType(Type type) {
            object comparer;
            return REGISTERED_COMPARERS.TryGetValue(type, out comparer) ? comparer : null;
        }

        //================================================================
        // Comparing
        //================================================================

        //================================================================
        internal static bool isEqualTo(this object x, object y) {
            // Reference equality comes first, so two nulls or the same instance return true before
            // any virtual call.
            if (x == y) {
                return true;
            }
            if (x == null || y == null) {
                return false;
            }
            var xs = x as string;
            var ys = y as string;
            // Two strings are compared by value with string.Equals; any other pair goes to the
            // virtual Equals of x.
            if (xs != null && ys != null) {
                return string.Equals(xs, ys);
            }
            return x.Equals(y);
        }

        //================================================================
        internal static int compareStructs(object x, object y) {
            // There is no null path here. Whichever argument implements the non-generic
            // IComparable does the comparison, and if only y does, its result is negated so the
            // sign still describes x relative to y. When neither does, ArgumentException is
            // thrown.
            var xc = x as IComparable;
            if (xc != null) {
                return xc.CompareTo(y);
            }
            var yc = y as IComparable;
            if (yc != null) {
                return -yc.CompareTo(x);
            }
            throw new System.ArgumentException("Comparers.compareStructs()");
        }

        //================================================================
        internal static int compareWith(this object x, object y) {
            if (x == y) {
                return 0;
            }
            // Null sorts first: compareWith(null, "a") is -1 and compareWith("a", null) is 1,
            // while two nulls have already returned 0 above.
            if (x == null) {
                return -1;
            }
            if (y == null) {
                return 1;
            }
            var xs = x as string;
            var ys = y as string;
            if (xs != null && ys != null) {
                // Two strings go to FastStringComparer.compareLengthAndOrdinal instead of their
                // own CompareTo.
                return FastStringComparer.compareLengthAndOrdinal(xs, ys);
            }
            var xc = x as IComparable;
            if (xc != null) {
                return xc.CompareTo(y);
            }
            var yc = y as IComparable;
            if (yc != null) {
                return -yc.CompareTo(x);
            }
            throw new System.ArgumentException("Comparers.compareWith()");
        }

        //================================================================
        // Hashing
        //================================================================

        //================================================================
        internal static int hash(this object obj) {
            // Null hashes to 0, which lets the equality comparers hash null values without
            // throwing.
            return obj == null ? 0 : obj.GetHashCode();
        }
    }
}
