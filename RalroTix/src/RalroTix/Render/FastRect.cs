/*
 * An axis-aligned rectangle stored as its four edges rather than origin and size, so overlap tests
 * can read the edges directly. Width and height are derived from the edges, and setting them moves
 * only the far edge.
 */
using UnityEngine;

namespace RalroTix.Render
{
    public struct FastRect
    {
        public float xMin;
        public float xMax;  
        public float yMin;
        public float yMax;

        public FastRect(ref Rect rect)
        {
            xMin = rect.xMin;
            xMax = rect.xMax;
            yMin = rect.yMin;
            yMax = rect.yMax;
        }

        /// <summary>
        /// The arguments are origin and size. For (10, 20, 5, 5) the edges are x 10..15 and y
        /// 20..25.
        /// </summary>
        public FastRect(float left, float top, float w, float h)
        {
            xMin = left;
            yMin = top;
            xMax = left + w;
            yMax = top + h;
        }

        public float width
        {
            get { return xMax - xMin; }
            // xMin stays fixed and xMax moves, so a negative value puts xMax before xMin.
            set { xMax = xMin + value; }
        }

        public float height
        {
            get { return yMax - yMin; }
            set { yMax = yMin + value; }
        }

        public Vector2 center
        {
            get { Vector2 temp; temp.x = (xMin + xMax) * 0.5f; temp.y = (yMin + yMax) * 0.5f; return temp; }
        }

        public override string ToString()
        {
            // Prints the minimum corner and the derived size, in the same form as origin plus
            // size.
            return string.Format("(x:{0}, y:{1}, w:{2}, h:{3})", xMin, yMin, width, height);
        }
    }
}
