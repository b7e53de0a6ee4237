/*
 * Draws a grid overlay of blocked-area and darkened-area sprites over the island map, and converts
 * between display-canvas positions and street-grid positions. Asset-load callbacks started in the
 * constructor fill in the sprites; until the cursor asset arrives, the blocked-area table holds
 * null rows and those calls are skipped. Other code hands in buffers of cached draw calls through
 * updateBlockedAreas and updateDarkenedAreas. Each draw stores the view scale, offset and screen
 * rect in fields, replays both buffers through drawGridElement into one RenderBatcher, and then
 * ends batching. show and dontShow start a fade that each update call steps, rescaling the tint
 * every sprite is drawn with.
 */
using System;
using UnityEngine;
using RalroTix;
using RalroTix.Render;
using com.alvoria.anno;
using com.alvoria.anno.map.submaps;
using com.alvoria.anno.nlib;
using com.alvoria.anno.enums;
using com.alvoria.anno.map;
using Sprite = RalroTix.Render.Sprite;
using Bounds = RalroTix.Render.Bounds;
namespace AOT.Render
{
    public class Grid : ILayer, IRenderable
    {
        /// <summary>
        /// Fade step added on each update call while fading, and also the snap distance: once the
        /// fade is closer than this to its target, it is set to the target. The step is not scaled
        /// by frame time, so a fade from 0 to 1 takes about 20 calls.
        /// </summary>
        private const float FADE_SPEED = .05f;
        private const String mAreaBlackBorderSpriteName = "cursor_just_copied/area_black_border";
        private const String mAreaBlocCursorSpriteName = "cursor_just_copied/block_cursor";
        public bool hide { get; set; }

        private float mScale = 1f;
        private float mOffsetX = 0;
        private float mOffsetY = 0;
        private FastRect mScreen;
        private Color mTint = Color.white;
        private Color mCurrentTint = Color.white;
        /// <summary>
        /// Blocked-area sprites have eight frames each. Red is row 0 and green is row 1 of
        /// mBlockedAreas, chosen by a cached call's subType and frame.
        /// </summary>
        private Sprite[] mRedAreas = new Sprite[8];
        private Sprite[] mGreenAreas = new Sprite[8];
        /// <summary>
        /// Rows are set to mRedAreas and mGreenAreas only when the cursor asset arrives; until then
        /// both rows are null.
        /// </summary>
        private Sprite[][] mBlockedAreas = new Sprite[2][];
        /// <summary>
        /// Two darkened-area sprites, taken from subtypes 0 and 1 of the black-border asset and
        /// indexed directly by a cached call's subType.
        /// </summary>
        private Sprite[] mDarkenedAreas = new Sprite[2];

        private IsoDataMap mIsoDataMap;

        /// <summary>
        /// mCurrentFade moves by mFadeSpeed on each update until it reaches mFadeTarget; a speed of
        /// 0 means no fade is running.
        /// </summary>
        private float mCurrentFade;
        private float mFadeTarget;
        private float mFadeSpeed;

        /// <summary>
        /// Cached draw calls replayed on every draw; each holds map-wide x and y plus a subType and
        /// frame that pick the sprite.
        /// </summary>
        private Buffer<CachedRenderDirectCall> mBlockedAreaCalls;
        private Buffer<CachedRenderDirectCall> mDarkenedAreaCalls;

        private RenderBatcher mRenderBatcher;
        public Grid(IsoDataMap isoDataMap)
        {
            this.mIsoDataMap = isoDataMap;
            this.mRenderBatcher = new RenderBatcher();

            // Both loads report through callbacks that fill the sprite arrays. Errors go to an
            // empty handler, so a failed load leaves those sprites unset.
            ResourceBehaviour.resourceDatabase.getAsset<TextureContainer>(mAreaBlackBorderSpriteName, setBlackBorderAsset, e => assetdDownloadError(e, mAreaBlackBorderSpriteName));
            ResourceBehaviour.resourceDatabase.getAsset<TextureContainer>(mAreaBlocCursorSpriteName, setAreaBlockCursorAsset, e => assetdDownloadError(e, mAreaBlocCursorSpriteName));

            // Sets mCurrentTint to 30% of the white tint; mCurrentFade itself stays 0 until show
            // runs.
            setFade( .3f );
        }

        private static void assetdDownloadError(String reason, String name)
        {
        }

        /// <summary>
        /// Copies one frame's offset, size, texture page, UV rectangle and flip flag into the given
        /// sprite; ref lets it write straight into the array element.
        /// </summary>
        private void initSprite(ref Sprite sprite, AnimationContainer ac, int subtype, int frameNo)
        {
            AnimationContainer.Subtype.Frame frame = ac.subtypes[subtype].frames[frameNo];
            sprite.initialize(frame.offset.x, frame.offset.y, frame.entry.size.x, frame.entry.size.y);
            sprite.sprite_.set(frame.entry.page, ref frame.entry.uv, frame.entry.flipped);
        }

        private void setBlackBorderAsset(TextureContainer asset)
        {
            AnimationContainer ac = (AnimationContainer)asset;
            initSprite(ref mDarkenedAreas[0], ac, 0, 0);
            initSprite(ref mDarkenedAreas[1], ac, 1, 0);
        }

        private void setAreaBlockCursorAsset(TextureContainer asset)
        {
            AnimationContainer ac = (AnimationContainer)asset;
            // Frame i of subtype 0 becomes the red sprite and frame i of subtype 1 the green one.
            // The asset needs at least eight frames in each of these subtypes, or the frame lookup
            // throws.
            for (int i = 0; i < 8; i++)
            {
                initSprite(ref mRedAreas[i], ac, 0, i);
                initSprite(ref mGreenAreas[i], ac, 1, i);
            }
            // The rows are published only after all sixteen sprites are set, which is what the
            // null check in renderBlockedAreas relies on.
            mBlockedAreas[0] = mRedAreas;
            mBlockedAreas[1] = mGreenAreas;
        }

        public void update(IsoDataMap isoDataMap)
        {
            this.mIsoDataMap = isoDataMap;
        }

        /// <summary>
        /// Only advances a running fade; the view parameters are taken in draw instead.
        /// </summary>
        public void update(float scale, float offsetX, float offsetY, ref UnityEngine.Rect screen)
        {
            if(mFadeSpeed != 0f)
            {
                updateFade();
                setFade( mCurrentFade );
            }
        }
       
        private void updateFade()
        {
            // Fade-in example: 0, 0.05, 0.10 and so on; once the value is within 0.05 of 1, it
            // snaps to 1 and the speed resets to 0. A fade-out that reaches 0 also sets hide.
            if (System.Math.Abs( mCurrentFade - mFadeTarget ) < FADE_SPEED)
            {
                mCurrentFade = mFadeTarget;
                mFadeSpeed = 0f;
                if (mFadeTarget == 0f)
                {
                   hide = true;
                }
            }
            else
            {
                mCurrentFade += mFadeSpeed;
            }
        }
        /// <summary>
        /// Scales all four tint channels, alpha included, by fade without storing fade. With a
        /// white tint and fade 0.5, the draw color is (0.5, 0.5, 0.5, 0.5).
        /// </summary>
        private void setFade( float fade )
        {
            mCurrentTint = new Color( mTint.r * fade, mTint.g * fade, mTint.b * fade, mTint.a * fade );
        }

        public void setTint(float r, float g, float b, float a)
        {
            // Recomputes the draw color at once with the current fade, so a tint change shows even
            // when no fade is running.
            mTint.r = r; mTint.g = g; mTint.b = b; mTint.a = a;
            setFade( mCurrentFade );
        }

        public void draw(float scale, float offsetX, float offsetY, ref UnityEngine.Rect screen)
        {
                // These must be set before renderMap, since drawGridElement reads them for every
                // sprite.
                this.mScale = scale;
                this.mOffsetX = offsetX;
                this.mOffsetY = offsetY;

                this.mScreen = new FastRect(ref screen);
                renderMap();
                   
                 // Flushes everything queued on the batcher during this draw.
                 mRenderBatcher.endRendering();
        }

        public void show()
        {
            hide = false;
            // Restarts the fade from 0 every time, even if the grid was already visible.
            mCurrentFade = 0f;
            mFadeSpeed = FADE_SPEED;
             mFadeTarget = 1f;
        }

        public void dontShow()
        {
            mFadeSpeed = -FADE_SPEED;
             mFadeTarget = 0f;
             // Resets both cached call buffers to their default value; they are not replayed until
             // updateBlockedAreas or updateDarkenedAreas hands in new ones.
             mBlockedAreaCalls = default(Buffer<CachedRenderDirectCall>);
            mDarkenedAreaCalls = default(Buffer<CachedRenderDirectCall>);
        }

        /// <summary>
        /// Undoes the display transform (subtract offset, divide by scale) and truncates toward
        /// zero to a pixel position, then maps that to a street-grid index. The border check runs
        /// only when isBoundsCheckRequired is true. Example: displayScale 2 and displayOffsetX 10
        /// turn canvasX 31 into pixel x 10.
        /// </summary>
        public static int gridIndexFromDisplayCanvasPosition(float canvasX, float canvasY, bool isBoundsCheckRequired = false)
        {
            int goX = (int)goXFromDisplayCanvasX(canvasX);
            int goY = (int)goYFromDisplayCanvasY(canvasY);
            return isBoundsCheckRequired ? Calculations.convertPixelPosToStreetGridPos(goX, goY) : Calculations.ConvertPixelPosToStreetGridPosNoBorderCheck(goX, goY);
        }

        /// <summary>
        /// Same conversion without the border check; the grid x and y also come back through the
        /// out parameters.
        /// </summary>
        public static int gridPositionFromDisplayCanvasPosition(float canvasX, float canvasY, out int gridPosX, out int gridPosY)
        {
            int goX = (int)goXFromDisplayCanvasX(canvasX);
            int goY = (int)goYFromDisplayCanvasY(canvasY);
            return Calculations.ConvertPixelPosToStreetGridPosNoBorderCheck(goX, goY, out gridPosX, out gridPosY);
        }

        private static float goXFromDisplayCanvasX(float canvasX)
        {
            Configuration.Render r = Configuration.render;
            return (canvasX - r.displayOffsetX) / r.displayScale;
        }

        private static float goYFromDisplayCanvasY(float canvasY)
        {
            Configuration.Render r = Configuration.render;
            return (canvasY - r.displayOffsetY) / r.displayScale;
        }

        /// <summary>
        /// Inverse direction: grid index to pixel position, then pixel * displayScale +
        /// displayOffset. With scale 2 and offset 10, pixel x 10 gives canvas x 30.
        /// </summary>
        public static Vector2 displayCanvasPositionFromGridIndex(int gridIndex)
        {
            PosInt pos = Calculations.getPixelPosFromStreetGridPos(gridIndex);
            Configuration.Render r = Configuration.render;
            return new Vector2(pos.x * r.displayScale + r.displayOffsetX, pos.y * r.displayScale + r.displayOffsetY);
        }

        /// <summary>
        /// Uses a different Calculations conversion, from grid x and y, then applies the same
        /// display transform.
        /// </summary>
        public static Vector2 displayCanvasPositionFromGridPosition(int gridPosX, int gridPosY)
        {
            Coordinate isoPos = Calculations.convertGridIndexToCursorPos(gridPosX, gridPosY);
            Configuration.Render r = Configuration.render;
            return new Vector2(isoPos.x * r.displayScale + r.displayOffsetX, isoPos.y * r.displayScale + r.displayOffsetY);
        }

        /// <summary>
        /// Stores the buffer as given; it is read on every draw until replaced.
        /// </summary>
        public void updateBlockedAreas(Buffer<CachedRenderDirectCall> cachedCalls)
        {
            mBlockedAreaCalls = cachedCalls;
        }

        public void updateDarkenedAreas(Buffer<CachedRenderDirectCall> cachedCalls)
        {
            mDarkenedAreaCalls = cachedCalls;
        }

        private void renderMap()
        {
            renderBlockedAreas();
            renderDarkenedAreas();
        }

        private void renderBlockedAreas()
        {
            // Call coordinates are map-wide; subtracting the map's minimum corner makes them local
            // to this map.
            ClippingRectangle pos = mIsoDataMap.mMapPos;
            int xOffset = pos.minX;
            int yOffset = pos.minY;
            CachedRenderDirectCall[] cachedCalls = mBlockedAreaCalls.items;
            int cachedCallCount = mBlockedAreaCalls.count;
            for (int i = 0; i < cachedCallCount; i++)
            {
                CachedRenderDirectCall call = cachedCalls[i];
                int gridX = call.x - xOffset;
                int gridY = call.y - yOffset;
                // Also filters out calls made before the cursor asset loaded, while
                // mBlockedAreas[subType] is still null.
                if (call.subType >= 0 && call.subType < mBlockedAreas.Length
                    && mBlockedAreas[call.subType] != null
                    && call.frame >= 0 && call.frame < mBlockedAreas[call.subType].Length)
                {
                    drawGridElement(gridX, gridY, ref mBlockedAreas[call.subType][call.frame]);
                }
            }
        }

        /// <summary>
        /// subType indexes the two-element mDarkenedAreas directly, so callers may only pass 0 or
        /// 1. These sprites stay default until the black-border asset loads.
        /// </summary>
        private void renderDarkenedAreas()
        {
            ClippingRectangle pos = mIsoDataMap.mMapPos;
            int xOffset = pos.minX;
            int yOffset = pos.minY;
            CachedRenderDirectCall[] cachedCalls = mDarkenedAreaCalls.items;
            int cachedCallCount = mDarkenedAreaCalls.count;
            for (int i = 0; i < cachedCallCount; i++)
            {
                CachedRenderDirectCall call = cachedCalls[i];
                int gridX = call.x - xOffset;
                int gridY = call.y - yOffset;
                drawGridElement(gridX, gridY, ref mDarkenedAreas[call.subType]);
            }
        }
        /// <summary>
        /// Screen position is (sprite offset + view offset + canvas position) * view scale.
        /// Example: isomPosX 3, displayScale 16 and displayOffsetX 8 give canvasX 56; with sprite.x
        /// -4, mOffsetX 100 and mScale 0.5, x = 76. Sprites whose scaled rectangle misses the
        /// screen rect are skipped.
        /// </summary>
        private void drawGridElement(int isomPosX, int isomPosY, ref Sprite sprite)
        {
            Configuration.Render r = Configuration.render;
            float canvasX = isomPosX * r.displayScale + r.displayOffsetX;
            float canvasY = isomPosY * r.displayScale + r.displayOffsetY;

            float x = (sprite.x + mOffsetX + canvasX) * mScale;
            float y = (sprite.y + mOffsetY + canvasY) * mScale;
            float w = sprite.width * mScale;
            float h = sprite.height * mScale;
            if (Bounds.overlaps(x,y, x + w, y + h, ref mScreen))
            {
                sprite.sprite_.draw(mRenderBatcher, gridMaterial, ref mCurrentTint, x, y, w, h);
            }
        }

        /// <summary>
        /// Looked up from the global island materials on every draw rather than cached.
        /// </summary>
        private static Material gridMaterial
        {
            get
            {
                return IslandMaterials.global.landscape.renderGrid;
            }
        }
    }
}
