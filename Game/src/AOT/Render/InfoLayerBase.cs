/*
 * Base for map overlay layers that load sprite assets asynchronously and skip updating and drawing
 * until assetsLoaded reports true. The renderer-facing draw stores the view scale, offset and
 * screen rect in protected fields, calls the subclass draw, then flushes the batcher. Subclasses
 * use computeRenderRange and the offset helpers to place sprites.
 */
using System;
using com.alvoria.anno;
using com.alvoria.anno.map.submaps;
using com.alvoria.anno.nlib;
using UnityEngine;
using RalroTix.Render;
using RalroTix;
using Object = UnityEngine.Object;

namespace AOT.Render
{
    public abstract class InfoLayerBase : ILayer, IRenderable
    {
        protected readonly IslandRender mIslandRender;
        protected readonly Material mMaterial;
        protected float mScale;
        protected float mOffsetX = 0;
        protected float mOffsetY = 0;
        protected FastRect mScreen;
        protected RenderBatcher mRenderBatcher;
        public InfoLayerBase(IslandRender islandRender, Material material)
        {
            this.mIslandRender = islandRender;
            this.mMaterial = material;
            // Runs during base construction, before the subclass constructor body, so overrides
            // must not rely on state set there; the batcher is created only after it.
            loadAssets();
            this.mRenderBatcher = new RenderBatcher();
        }

        public bool hide
        {
            get;
            set;
        }

        private static void infoLayerAssetDownloadError(String reason, String name)
        {
        }

        public abstract void loadAssets();
        public abstract bool assetsLoaded();
        public abstract void update( float deltaTime );
        /// <summary>
        /// View parameters are ignored here; subclasses receive Time.smoothDeltaTime.
        /// </summary>
        public void update(float scale, float offsetX, float offsetY, ref UnityEngine.Rect screen)
        {
            if(assetsLoaded()) update( Time.smoothDeltaTime );
        }

        public void draw(float scale, float offsetX, float offsetY, ref UnityEngine.Rect screen)
        {
            if(assetsLoaded())
            {
                mScale = scale;
                mOffsetX = offsetX;
                mOffsetY = offsetY;
                mScreen = new FastRect(ref screen);
                draw();
                mRenderBatcher.endRendering();
            }
        }

        public abstract void draw();

        public Array2dRange computeRenderRange()
        {
            // Visible area in layer units: the origin is at the negated view offset, and the size
            // is the screen size divided by scale.
            FastRect render = new FastRect(-mOffsetX, -mOffsetY, mScreen.width / mScale, mScreen.height / mScale);

            Configuration.Render r = Configuration.render;
            float invDs = 1f / r.displayScale;
            // Undoing displayOffset and displayScale gives pixel positions, truncated toward zero.
            int p1x = (int)((render.xMin - r.displayOffsetX) * invDs);
            int p2x = (int)((render.xMax - r.displayOffsetX) * invDs);
            int p1y = (int)((render.yMin - r.displayOffsetY) * invDs);
            int p2y = (int)((render.yMax - r.displayOffsetY) * invDs);

            Coordinate c1 = Calculations.convertPixelPosToIsoPos(p1x, p1y);
            Coordinate c2 = Calculations.convertPixelPosToIsoPos(p2x, p2y);

            // Padding: x widens by 2 tiles on each side, while y begins 1 row early and ends 10
            // rows late. Example: corners (10, 20) and (40, 60) give x 8..42 and y 19..70 before
            // clamping.
            int gridOffset = 2;

            int beginX = c1.x - gridOffset;
            int endX = c2.x + gridOffset;
            int beginY = c1.y - 1;
            int endY = c2.y + gridOffset * 5;

            Array2dRange range;
            range.beginX = clampX(beginX);
            range.beginY = clampY(beginY);
            range.endX = clampX(endX);
            range.endY = clampY(endY);
            range.stride = 1;

            return range;
        }

        /// <summary>
        /// Limits match a 128 by 256 tile map indexed as x + y * 128.
        /// </summary>
        private static int clampX(int x)
        {
            return M.clamp(x, 0, 127);
        }

        private static int clampY(int y)
        {
            return M.clamp(y, 0, 255);
        }

        /// <summary>
        /// Subtracts the map's minimum corner times displayScale, for objects whose coordinates are
        /// map-wide.
        /// </summary>
        public Vector2 computeRenderOffsetBuildings()
        {
            Configuration.Render r = Configuration.render;
            ClippingRectangle pos = isoDataMap.mMapPos;
            return new Vector2(mOffsetX - (pos.minX * r.displayScale) + r.displayOffsetX, mOffsetY - (pos.minY * r.displayScale) + r.displayOffsetY);
        }

        public Vector2 computeRenderOffset()
        {
            Configuration.Render r = Configuration.render;
            return new Vector2(mOffsetX + r.displayOffsetX, mOffsetY + r.displayOffsetY);
        }

        /// <summary>
        /// Fetched from the island render on each access, so it follows map changes.
        /// </summary>
        protected IsoDataMap isoDataMap
        {
            get
            {
                return mIslandRender.getIsoDataMap();
            }
        }
    }
}
