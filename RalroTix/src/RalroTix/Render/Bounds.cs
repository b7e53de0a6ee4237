/*
 * Rectangle helpers for rendering. They provide inclusive overlap tests on FastRect or Unity Rect,
 * the fraction of an element left visible after clipping to a rectangle, and growing a Rect so it
 * also covers another.
 */
using UnityEngine;

namespace RalroTix.Render
{
    public static class Bounds
    {
        public static bool overlaps(ref FastRect lhs, ref FastRect rhs)
        {
            // The comparisons are inclusive, so rectangles that only share an edge count as
            // overlapping.
            return lhs.xMin <= rhs.xMax && lhs.xMax >= rhs.xMin && lhs.yMin <= rhs.yMax && lhs.yMax >= rhs.yMin;
        }

        public static void calculateClipValues(float x, float y, float width, float height, ref Rect rhs,
                                               ref float clipXMin, ref float clipXMax, ref float clipYMin, ref float clipYMax)
        {
            // Each value is a 0..1 fraction of the element's size, measured from its left or top
            // edge. For x=0, width=100 and rhs.xMin=20, xMax=80, clipXMin is 1-(100-20)/100 = 0.2
            // and clipXMax is 80/100 = 0.8.
            clipXMin = Mathf.Clamp01(1f - ((x + width) - rhs.xMin) / width);
            clipXMax = Mathf.Clamp01((rhs.xMax - x) / width);
            clipYMin = Mathf.Clamp01(1f - ((y + height) - rhs.yMin) / height);
            clipYMax = Mathf.Clamp01((rhs.yMax - y) / height);
        }

        public static void calculateClipValues(float x, float y, float width, float height, ref Rect rhs, int overlap, 
                                               ref float clipXMin, ref float clipXMax, ref float clipYMin, ref float clipYMax)
        {
            // overlap widens rhs by that many units on every side. With overlap 4 in the example
            // above, clipXMin becomes 0.16 and clipXMax becomes 0.84.
            clipXMin = Mathf.Clamp01(1f - ((x + width) - rhs.xMin + overlap) / width);
            clipXMax = Mathf.Clamp01((rhs.xMax + overlap - x) / width);
            clipYMin = Mathf.Clamp01(1f - ((y + height) - rhs.yMin + overlap) / height);
            clipYMax = Mathf.Clamp01((rhs.yMax + overlap - y) / height);
        }

        public static bool overlaps(float xMin, float yMin, float xMax, float yMax, ref Rect rhs)
        {
            return xMin <= rhs.xMax && xMax >= rhs.xMin && yMin <= rhs.yMax && yMax >= rhs.yMin;
        }

        public static bool overlaps(float xMin, float yMin, float xMax, float yMax, ref FastRect rhs)
        {
            return xMin <= rhs.xMax && xMax >= rhs.xMin && yMin <= rhs.yMax && yMax >= rhs.yMin;
        }

        public static void extend(ref Rect bounds, ref Rect another)
        {
            var x1 = Mathf.Min(bounds.x, another.x);
            var y1 = Mathf.Min(bounds.y, another.y);

            // The new width and height are computed from the original far edges before x and y
            // move, so the union keeps both rectangles' right and bottom edges.
            bounds.width = Mathf.Max(bounds.xMax, another.xMax) - x1;
            bounds.height = Mathf.Max(bounds.yMax, another.yMax) - y1;
            bounds.x = x1;
            bounds.y = y1;
        }

        public static void extend(ref Rect bounds, float x_, float y_, float width, float height)
        {
            var x1 = Mathf.Min(bounds.x, x_);
            var y1 = Mathf.Min(bounds.y, y_);

            bounds.width = Mathf.Max(bounds.xMax, x_ + width) - x1;
            bounds.height = Mathf.Max(bounds.yMax, y_ + height) - y1;
            bounds.x = x1;
            bounds.y = y1;
        }
    }
}
