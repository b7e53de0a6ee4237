/*
 * Base for a layer made of equally sized cells held in an Array2D. At construction each cell gets
 * its pixel origin, its size and a linear id. Each draw turns the screen rectangle into a range of
 * cell indices, and it stores scale, offset and screen origin in fields. Only then does it hand
 * each cell in range to the subclass's per-cell draw, which can read those stored values.
 */
using UnityEngine;

namespace RalroTix.Render
{
    public abstract class Grid<Element> : IRenderable, ILayer where Element : IGridElement
    {
        public Array2D<Element> entries;
        protected int mElementsWidth;
        protected int mElementsHeight;
        /// <summary>
        /// Cached delegate, so draw does not create a new delegate from the method group every
        /// frame.
        /// </summary>
        RefAction<Element> mDraw;

        // Init

        protected Grid(int numElementsWidth, int numElementsHeight, int elementsWidth, int elementsHeight)
        {
            mElementsWidth = elementsWidth;
            mElementsHeight = elementsHeight;
            entries = new Array2D<Element>(numElementsWidth, numElementsHeight);
            // entries.width is passed as the grid width, so the linear id is x + y * width.
            entries.applyToAll(initializeEntry, entries.width);
            initGrid();
        }

        // Visibility

        public bool hide { get; set; }

        // Preliminary grid-index calculations

        public Array2dRange calculateRange(float x, float y, float width, float height)
        {
            Array2dRange range;

            // The cell indices cover the box. For x=150, width=100 and 64-pixel cells, beginX is 2
            // and endX is (int)(1+250/64) = 4, one past the cell that holds the right edge.
            range.beginX = (int)(x / mElementsWidth);
            range.endX = (int)(1 + (x + width) / mElementsWidth);
            range.beginY = (int)(y / mElementsHeight);
            range.endY = (int)(1 + (y + height) / mElementsHeight);
            range.stride = entries.width;

            return range;
        }

        public Array2dRange calculateRange(ref Rect box)
        {
            Array2dRange range;

            range.beginX = (int)(box.xMin / mElementsWidth);
            range.endX = (int)(1 + box.xMax / mElementsWidth);
            range.beginY = (int)(box.yMin / mElementsHeight);
            range.endY = (int)(1 + box.yMax / mElementsHeight);
            range.stride = entries.width;

            return range;
        }

        public Array2dRange calculateRange(float scale, float offsetX, float offsetY, ref Rect box)
        {
            // Maps screen space into grid space by dividing by scale and then subtracting the
            // offset. With scale 2 and offsetX 10, a screen x of 100 becomes 40.
            var boxZoomed = new Rect(box.x / scale - offsetX, box.y / scale - offsetY, box.width / scale, box.height / scale);
            return calculateRange(ref boxZoomed);
        }

        protected virtual void initializeEntry(ref Element entry, int x, int y, int gridWidth)
        {
            // The cell's origin is its index times the cell size. For example, cell (2,1) with
            // 64-pixel cells starts at (128, 64).
            entry.initialize(x * mElementsWidth, y * mElementsHeight, mElementsWidth, mElementsHeight, (uint)(x + y * gridWidth));
        }

        void initGrid()
        {
            mDraw = draw;
        }

        /// Preventing the use of a generic IGridElement without 'elementwise update' nor 'elementwise draw' access
        public abstract void update(float scale, float x, float y, ref Rect screen);

        public abstract void draw(ref Element tile);

        public virtual void draw(float scale, float x, float y, ref Rect screen)
        {
            var range = calculateRange(scale, x, y, ref screen);
            // These fields must be set before applyToRange, because per-cell draw overrides run
            // during that call and may read them.
            mScale = scale;
            mOffsetX = x;
            mOffsetY = y;
            mScreenX = screen.x;
            mScreenY = screen.y;
            entries.applyToRange(ref range, mDraw);
        }

        protected float mScale;
        protected float mOffsetX;
        protected float mOffsetY;
        protected float mScreenX;
        protected float mScreenY;
    }
}
