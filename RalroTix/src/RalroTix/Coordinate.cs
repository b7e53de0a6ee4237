/*
 * Defines an integer grid position whose equality, hash and ordering let it serve as a key in
 * hashed collections and as a sort key.
 */
using System;

namespace RalroTix
{
    //================================================================
    // An integer position or size on a grid. Equality is by both
    // components; ordering is row-major (y first, then x), the order in
    // which CoordinateExtensions.loop visits cells.
    //================================================================
    public struct Coordinate : IEquatable<Coordinate>, IComparable<Coordinate>
    {
        public int x;
        public int y;

        public Coordinate(int x, int y) {
            this.x = x;
            this.y = y;
        }

        public bool Equals(Coordinate other) {
            return x == other.x && y == other.y;
        }

        public override bool Equals(object obj) {
            return obj is Coordinate && Equals((Coordinate)obj);
        }

        public override int GetHashCode() {
            return M.hash(x, y);
        }

        /// <summary>
        /// Compares y before x, so (5, 1) sorts before (0, 2) because 1 &lt; 2. It returns only -1,
        /// 0 or 1, never a difference, so extreme values cannot overflow.
        /// </summary>
        public int CompareTo(Coordinate other) {
            if (y != other.y) {
                return y < other.y ? -1 : 1;
            }
            if (x != other.x) {
                return x < other.x ? -1 : 1;
            }
            return 0;
        }

        /// <summary>
        /// Compares the same two components as Equals, so == and Equals always agree.
        /// </summary>
        public static bool operator ==(Coordinate a, Coordinate b) {
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(Coordinate a, Coordinate b) {
            return !(a == b);
        }

        /// <summary>
        /// Gives, for example, "(3, -1)" for x 3 and y -1.
        /// </summary>
        public override string ToString() {
            return string.Format("({0}, {1})", x, y);
        }
    }
}
