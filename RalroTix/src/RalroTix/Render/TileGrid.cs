using System.Collections.Generic;

using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// The island as a grid of tiles, each rendered once into a slot of a render texture and then
    /// drawn from there every frame until it changes. update renders the visible dirty tiles, at
    /// most the frame's tile budget of them (tiles that must show at once are never held back),
    /// and gives the slots of tiles farther than the distance threshold from the view back to the
    /// pool. Subclasses fill the tiles' sprite lists and call finishUpdateTiles when done.
    /// </summary>
    public class TileGrid : Grid<Tile>
    {
        /// <summary>
        /// The layer other elements are sorted against.
        /// </summary>
        protected int mRelevantLayer;
        /// <summary>
        /// Pixels each tile draws beyond its edges, so neighbouring tiles meet without seams.
        /// </summary>
        protected int mOverlap;
        protected ColorTransform mColorTransform;

        private readonly float mDistanceThreshold;
        private readonly int mFogLayer;
        private readonly Material mRenderColor;
        private readonly Material mUpdateColor;
        private readonly Material mUpdateColorFog;
        private readonly Material mUpdateMask;
        private readonly Material mUpdateMaskFog;
        private readonly Material mClear;
        private readonly RenderBatcher mRenderBatcher = new RenderBatcher();
        private readonly Dictionary<RenderTexturePool.Page, int[]> mMaskUsers = new Dictionary<RenderTexturePool.Page, int[]>();
        private RenderTexturePool.Slot mOpenMask;
        private int mOpenMaskChannels;
        private readonly RefAction<Tile> mUpdateTile;
        private readonly RefAction<Tile> mFinishTile;
        private readonly RefAction<Tile, float, float> mReleaseFarTile;

        /// <summary>
        /// The tile budget counted is the one Render.initialize was given; tileBudget is not kept.
        /// </summary>
        public TileGrid(int numTilesX, int numTilesY, int tilesWidth, int tilesHeight, int tileBudget, float distanceThreshold,
                        int overlap, ColorTransform colorTransform,
                        Material renderColor, Material updateColor, Material updateColorFog, int fogLayer,
                        Material updateMask, Material updateMaskFog, Material clear)
            : base(numTilesX, numTilesY, tilesWidth, tilesHeight)
        {
            mDistanceThreshold = distanceThreshold;
            mOverlap = overlap;
            mColorTransform = colorTransform;
            mRenderColor = renderColor;
            mUpdateColor = updateColor;
            mUpdateColorFog = updateColorFog;
            mFogLayer = fogLayer;
            mUpdateMask = updateMask;
            mUpdateMaskFog = updateMaskFog;
            mClear = clear;
            mUpdateTile = updateTile;
            mFinishTile = finishTile;
            mReleaseFarTile = releaseFarTile;
        }

        /// <summary>
        /// The tiles around the point (x, y): the one it lies on and its neighbours.
        /// </summary>
        public Array2dRange getRangeFromCoord(float x, float y)
        {
            return calculateRange(x - mElementsWidth, y - mElementsHeight, 2 * mElementsWidth, 2 * mElementsHeight);
        }

        /// <summary>
        /// The tile is rendered again, its change fading in.
        /// </summary>
        public void invalidateTile(ref Tile tile)
        {
            tile.dirty = true;
            tile.showIfDirty = false;
        }

        /// <summary>
        /// The tile is rendered again; the caller decides with showIfDirty whether the change
        /// shows at once.
        /// </summary>
        public void invalidateTileNoFadeIn(ref Tile tile)
        {
            tile.dirty = true;
        }

        /// <summary>
        /// Sorts the sprites of every dirty tile, once all elements of an update are added.
        /// </summary>
        protected void finishUpdateTiles()
        {
            entries.applyToAll(mFinishTile);
        }

        private void finishTile(ref Tile tile)
        {
            if (tile.dirty)
            {
                tile.sortSprites(mRelevantLayer);
            }
        }

        public override void update(float scale, float x, float y, ref Rect screen)
        {
            var range = calculateRange(scale, x, y, ref screen);
            entries.applyToRange(ref range, mUpdateTile);
            var center = new Vector2((screen.x + screen.width * 0.5f) / scale - x, (screen.y + screen.height * 0.5f) / scale - y);
            entries.applyToAll(mReleaseFarTile, center.x, center.y);
        }

        private void updateTile(ref Tile tile)
        {
            if (!tile.dirty || (!tile.showIfDirty && tile.tile_.allocated && !RalroTix.Render.Render.takeTileBudget()))
            {
                return;
            }
            if (!tile.tile_.allocated)
            {
                allocate(ref tile);
            }
            renderTile(ref tile);
            tile.dirty = false;
            tile.showIfDirty = false;
            if (mColorTransform != null)
            {
                mColorTransform.forceTileUpdate(ref tile);
            }
        }

        /// <summary>
        /// Draws the tile's sprites into its colour slot and their sort indices into its mask
        /// channel.
        /// </summary>
        private void renderTile(ref Tile tile)
        {
            Color clear = Constants.alphaBlack;
            var slotQuad = new TexturedQuad();
            slotQuad.mTexture = tile.tile_.color.entry.texture;
            slotQuad.draw(mRenderBatcher, mClear, ref clear, 0f, 0f, tile.width + 2 * mOverlap, tile.height + 2 * mOverlap);
            int sortIndex = 0;
            for (int i = 0; i < tile.mSprites.Length; ++i)
            {
                bool fog = tile.mSprites.array[i].drawElement.layer == mFogLayer;
                Color color = Color.white;
                var sprite = tile.mSprites.array[i].sprite;
                sprite.sprite_.draw(mRenderBatcher, fog ? mUpdateColorFog : mUpdateColor, ref color, sprite.x, sprite.y, sprite.width, sprite.height);
                if (i >= tile.getStartIndex() && i < tile.getEndIndex())
                {
                    Color mask = Color.white;
                    sprite.sprite_.draw(mRenderBatcher, fog ? mUpdateMaskFog : mUpdateMask, ref mask, 1f, sprite.x, sprite.y, sprite.width, sprite.height,
                                        tile.tile_.mask.colIdx, (2 + sortIndex++) / 255f);
                }
            }
            mRenderBatcher.endRendering();
        }

        public override void draw(ref Tile tile)
        {
            if (!tile.tile_.allocated)
            {
                return;
            }
            Color color = Color.white;
            var quad = new TexturedQuad();
            quad.set(tile.tile_.color.entry.texture, ref tile.tile_.color.uv, false);
            quad.draw(mRenderBatcher, mRenderColor, ref color, mScale, tile.x + mOffsetX - mOverlap, tile.y + mOffsetY - mOverlap,
                      tile.width + 2 * mOverlap, tile.height + 2 * mOverlap, 0f);
        }

        public override void draw(float scale, float x, float y, ref Rect screen)
        {
            base.draw(scale, x, y, ref screen);
            mRenderBatcher.endRendering();
        }

        private void releaseFarTile(ref Tile tile, float centerX, float centerY)
        {
            if (!tile.tile_.allocated)
            {
                return;
            }
            float dx = tile.x + tile.width * 0.5f - centerX;
            float dy = tile.y + tile.height * 0.5f - centerY;
            if (dx * dx + dy * dy > mDistanceThreshold * mDistanceThreshold)
            {
                release(ref tile);
            }
        }

        private void allocate(ref Tile tile)
        {
            var pool = RalroTix.Render.Render.renderTexturePool;
            tile.tile_.color = pool.allocate();
            if (mOpenMaskChannels == 0)
            {
                mOpenMask = pool.allocate();
                mOpenMaskChannels = 4;
            }
            tile.tile_.mask.entry = mOpenMask;
            tile.tile_.mask.colIdx = 4 - mOpenMaskChannels;
            --mOpenMaskChannels;
            int[] users;
            if (!mMaskUsers.TryGetValue(mOpenMask.entry, out users))
            {
                users = new int[64];
                mMaskUsers[mOpenMask.entry] = users;
            }
            if (users.Length <= mOpenMask.index)
            {
                System.Array.Resize(ref users, mOpenMask.index + 1);
                mMaskUsers[mOpenMask.entry] = users;
            }
            ++users[mOpenMask.index];
            tile.tile_.allocated = true;
        }

        private void release(ref Tile tile)
        {
            var pool = RalroTix.Render.Render.renderTexturePool;
            pool.release(ref tile.tile_.color);
            var mask = tile.tile_.mask.entry;
            int[] users;
            if (mask.entry != null && mMaskUsers.TryGetValue(mask.entry, out users) && --users[mask.index] == 0
                && !(mOpenMaskChannels > 0 && mOpenMask.entry == mask.entry && mOpenMask.index == mask.index))
            {
                pool.release(ref mask);
            }
            tile.tile_ = new TileTarget();
            tile.dirty = true;
            tile.showIfDirty = true;
        }
    }
}
