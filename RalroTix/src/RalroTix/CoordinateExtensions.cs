/*
 * Walks a rectangular grid whose size is given as a Coordinate, visiting cells row by row. The
 * outer loop runs over y and the inner loop over x, so (0,0) and (1,0) come before (0,1). The loop
 * methods call an action for each cell at once, while select and range are iterators that do
 * nothing until they are enumerated.
 */
using System;
using System.Collections.Generic;

namespace RalroTix
{
    using CoordF  = System.Func<Coordinate,bool>;
    using CoordP  = System.Action<Coordinate>;
    using Coord2P = System.Action<int,int>;

    //================================================================
    // Extensions for coordinates used in grid systems.
    //================================================================
    public static class CoordinateExtensions
    {
        //================================================================
        // Converts a nonnegative index into a two dimensional coordinate.
        public static Coordinate toCoordinate(this int index, int width) {
            // Splits the index row by row: index 7 with width 3 gives x = 1 and y = 2, and a width
            // of 0 throws DivideByZeroException.
            int x = index % width;
            int y = index / width;
            return new Coordinate(x,y);
        }

        //================================================================
        // Loops over the position of each element starting at the upper left corner
        // and skipping to the next line when reaching the width.
        public static void loop(this Coordinate size, CoordP action) {
            // A null action is ignored. A size with a zero or negative component also makes no
            // calls, because the loops never start.
            if(action == null) {
                return;
            }
            int w = size.x;
            int h = size.y;
            for (int y=0; y < h; ++y) {
                for (int x=0; x < w; ++x) {
                    action.Invoke(new Coordinate(x,y));
                }
            }
        }
        // Same as above, passing both components separately.
        public static void loop(this Coordinate size, Coord2P action) {
            if(action == null) {
                return;
            }
            int w = size.x;
            int h = size.y;
            for (int y=0; y < h; ++y) {
                for (int x=0; x < w; ++x) {
                    action.Invoke(x,y);
                }
            }
        }

        //================================================================
        public static IEnumerable<Coordinate> select(this Coordinate size, CoordF matches) {
            // With a null predicate the iterator yields nothing instead of throwing; otherwise the
            // predicate is called once per cell, in the same order as loop.
            if (matches != null) {
                int w = size.x;
                int h = size.y;
                for (int y=0; y < h; ++y) {
                    for (int x=0; x < w; ++x) {
                        var c = new Coordinate(x,y);
                        if (matches(c)) {
                            yield return c;
                        }
                    }
                }
            }
        }

        //================================================================
        public static IEnumerable<Coordinate> range(this Coordinate size) {
            // Lazy: the size is read only when enumeration starts, and a size of (2,1) yields
            // (0,0) and then (1,0).
            int w = size.x;
            int h = size.y;
            for (int y=0; y < h; ++y) {
                for (int x=0; x < w; ++x) {
                    yield return new Coordinate(x,y);
                }
            }
        }
    }
}
