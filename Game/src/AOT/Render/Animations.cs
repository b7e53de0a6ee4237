/*
 * Animates and draws the sprite animations stored in the tiles of a TileGrid as one render layer.
 * update spreads its work over frames: it checks at most CHECK_ANIMATIONS_MAX buildings per call,
 * resuming where the previous call stopped, and sets the speed of the matching tile animations to
 * 10 or 0 for each building whose animation data reports a change. It then advances every tile
 * animation by the smoothed frame time. draw renders only animations whose speed is above zero, so
 * the speed set in update also decides what is visible. Tiles with an allocated mask are drawn
 * once per used render texture with the cull material, and the rest are drawn with the hilight
 * material.
 */
using UnityEngine;
using System.Collections.Generic;

using com.alvoria.anno.map.animation;
using com.alvoria.anno.go;
using com.alvoria.anno.building;

using RalroTix;
using RalroTix.Render;
using RalroTix.Logging;

namespace AOT.Render
{
    public class Animations : ILayer
    {
        /// <summary>
        /// Caps the buildings examined per update. With 25 buildings, successive calls handle
        /// indices 0-9, 10-19 and 20-24, then wrap to 0.
        /// </summary>
        private const int CHECK_ANIMATIONS_MAX = 10;

        private TileGrid mTileGrid;
        private ColorTransform mColorTransform;
        private RenderBatcher mRenderBatcher;

        private Material mCullHilightMaterial;
        private Material mHilightMaterial;

        private readonly RefAction<Tile, int, float, float, float> mDrawCullAnimations;
        private readonly RefAction<SpriteDepth, int, int, int, float, float, float> mDrawCullAnimation;

        private readonly RefAction<Tile, float, float, float> mDrawUncullAnimations;
        private readonly RefAction<SpriteDepth, int, float, float, float> mDrawUncullAnimation;

        private readonly RefAction<Tile, float> mTickAnimations;
        private readonly RefAction<Tile, int, int, int> mSetAnimationEnable;

        /// <summary>
        /// Position of the round-robin scan in the building list. It persists across update calls
        /// and is reset to 0 once it reaches the end of the list.
        /// </summary>
        private int mCurrentBuildingIndex;

        public Animations(TileGrid tileGrid, ColorTransform colorTransform, Material cullHilightMaterial, Material hilightMaterial)
        {
            mTileGrid = tileGrid;
            mColorTransform = colorTransform;
            mCullHilightMaterial = cullHilightMaterial;
            mHilightMaterial = hilightMaterial;

            mRenderBatcher = new RenderBatcher();

            // The method groups are turned into delegates once here and reused, so the per-frame
            // applyToAll and applyToRange calls do not create new delegate objects each time.
            mDrawCullAnimations = drawCullAnimations;
            mDrawCullAnimation = drawCullAnimation;
            mDrawUncullAnimations = drawUncullAnimations;
            mDrawUncullAnimation = drawUncullAnimation;
            mTickAnimations = tickAnimations;
            mSetAnimationEnable = setAnimationEnabled;
        }

        #region ILayer
        public bool hide { get; set; }

        public void update(float scale, float offsetX, float offsetY, ref Rect screen)
        {
            //update building animations
            List<Building> buildings = com.alvoria.anno.global.ui.mIsoDataMap.getBuildings_vector().getInternalList();
            int numBuildings = buildings.Count;

            int i = 0;
            for (; i < CHECK_ANIMATIONS_MAX && mCurrentBuildingIndex < numBuildings; ++i)
            {
                Building building = buildings[mCurrentBuildingIndex];
                AnimationData data = building.getAnimationData();
                // Only buildings whose animation data reports a change get their tiles touched.
                // getActiveRange then gives the sub-id range to enable.
                if (data != null && data.checkAnimation())
                {
                    int firstId, lastId;
                    data.getActiveRange(out firstId, out lastId);

                    // Monuments scan every tile in the grid, while other buildings scan only the
                    // tile range around their grid index. In both cases tiles are matched to the
                    // building by its GetHashCode value compared against each draw element's
                    // refId.
                    if (building.getBuildingType() == BuildingType.Monument)
                    {
                        mTileGrid.entries.applyToAll(mSetAnimationEnable, building.GetHashCode(), firstId, lastId);
                    }
                    else
                    {
                        Array2dRange range = IslandGrid.getRangeFromGridIndex(mTileGrid, building.calculateGridIndex());
                        mTileGrid.entries.applyToRange(ref range, mSetAnimationEnable, building.GetHashCode(), firstId, lastId);
                    }
                }
                ++mCurrentBuildingIndex;
            }

            // This also covers a shrunken building list: if the index already exceeds the new
            // count, the loop runs zero times and the scan restarts from 0.
            if (mCurrentBuildingIndex >= numBuildings)
            {
                mCurrentBuildingIndex = 0;
            }

            //update sprite animations
            float deltaTime = Time.smoothDeltaTime;
            // Every tile animation is advanced each frame, not only those belonging to the
            // buildings checked above.
            mTileGrid.entries.applyToAll(mTickAnimations, deltaTime);
        }

        private void tickAnimations(ref Tile tile, float deltaTime)
        {
            for (int k = 0; k < tile.mAnimations.Length; ++k)
            {
                tile.mAnimations.array[k].spriteAnimation.advanceFrame(deltaTime);
            }
        }

        private static void setAnimationEnabled(ref Tile tile, int refId, int startIdx, int endIdx)
        {
            for (int k = 0; k < tile.mAnimations.Length; ++k)
            {
                if (tile.mAnimations.array[k].drawElement.refId == refId)
                {
                    byte subId = tile.mAnimations.array[k].drawElement.subId;
                    // A negative startIdx disables every matching animation, and a negative endIdx
                    // leaves the range open-ended. For example, startIdx 2 with endIdx 4 enables
                    // sub-ids 2 to 4, while startIdx 2 with endIdx -1 enables sub-id 2 and above.
                    bool enabled = startIdx >= 0 && subId >= startIdx;
                    if (enabled && endIdx >= 0)
                    {
                        enabled = subId <= endIdx;
                    }
                    // Speed 0 doubles as the hidden state, because both draw passes skip
                    // animations whose speed is not above zero.
                    tile.mAnimations.array[k].spriteAnimation.animationSpeed = enabled ? 10.0f : 0.0f;
                }
            }
        }

        public void draw(float scale, float offsetX, float offsetY, ref Rect screen)
        {
            Array2dRange range = mTileGrid.calculateRange(scale, offsetX, offsetY, ref screen);

            // Each used render texture is one pass. Its texture is bound as _DepthBuffer on the
            // cull material, and only tiles whose mask entry id equals that texture's id are
            // drawn. The batch is flushed before the texture binding changes for the next pass.
            int n = RalroTix.Render.Render.renderTexturePool.getNumUsedEntries();
            for (int i = 0; i < n; ++i)
            {
                int rtIDmask = RalroTix.Render.Render.renderTexturePool.getUsedId(i);
                mCullHilightMaterial.SetTexture("_DepthBuffer", RalroTix.Render.Render.renderTexturePool.getUsedEntry(rtIDmask));
                mTileGrid.entries.applyToRange(range.beginX, range.beginY, range.endX, range.endY, mDrawCullAnimations, rtIDmask, scale, offsetX, offsetY);
                mRenderBatcher.endRendering();
            }

            // Final pass for tiles without an allocated mask, drawn with the hilight material and
            // flushed separately.
            mTileGrid.entries.applyToRange(range.beginX, range.beginY, range.endX, range.endY, mDrawUncullAnimations, scale, offsetX, offsetY);
            mRenderBatcher.endRendering();
        }

        private void drawCullAnimations(ref Tile tile, int rtIDmask, float scale, float offsetX, float offsetY)
        {
            if (tile.tile_.allocated && tile.tile_.mask.entry.entry.id == rtIDmask)
            {
                // colorIndex carries across the animations of one tile, so each getNextColorIndex
                // call continues from the previous animation's result. It restarts at 0 for every
                // tile.
                int colorIndex = 0;
                for (int k = 0; k < tile.mAnimations.Length; ++k)
                {
                    if (tile.mAnimations.array[k].spriteAnimation.animationSpeed > 0.0f)
                    {
                        int depth = tile.mAnimations.array[k].drawElement.refId;
                        ulong key = tile.mAnimations.array[k].drawElement.getSortKey();
                        colorIndex = mColorTransform.getNextColorIndex(colorIndex, key, depth);
                        int transform = mColorTransform.getColorTransformIndex(colorIndex, depth, tile.mAnimations.array[k].defaultColorTransformIndex);
                        // The position passed on is the animation's own position plus the view
                        // offset, and drawCullAnimation adds the sprite's own offset on top.
                        tile.mAnimations.array[k].spriteAnimation.applyToCurrentSprite(mDrawCullAnimation, transform, tile.tile_.mask.colIdx, tile.mAnimations.array[k].sortIndex, scale, tile.mAnimations.array[k].spriteAnimation.x + offsetX, tile.mAnimations.array[k].spriteAnimation.y + offsetY);
                    }
                }
            }
        }

        private void drawCullAnimation(ref SpriteDepth sprite, int colorTransformIndex, int colIdx, int sortIndex, float scale, float x, float y)
        {
            Color color = new Color();
            mColorTransform.getColorTransform(colorTransformIndex, ref color);
            float drawX = sprite.x + x;
            float drawY = sprite.y + y;
            // sortIndex is scaled by 1/255 before drawing, so a sortIndex of 51 gives 0.2.
            sprite.sprite_.draw(mRenderBatcher, mCullHilightMaterial, ref color, scale, drawX, drawY, sprite.width, sprite.height, colIdx, sortIndex / 255f);
        }

        private void drawUncullAnimations(ref Tile tile, float scale, float offsetX, float offsetY)
        {
            if (!tile.tile_.allocated)
            {
                int colorIndex = 0;
                for (int k = 0; k < tile.mAnimations.Length; ++k)
                {
                    if (tile.mAnimations.array[k].spriteAnimation.animationSpeed > 0.0f)
                    {
                        int depth = tile.mAnimations.array[k].drawElement.refId;
                        ulong key = tile.mAnimations.array[k].drawElement.getSortKey();
                        colorIndex = mColorTransform.getNextColorIndex(colorIndex, key, depth);
                        int transform = mColorTransform.getColorTransformIndex(colorIndex, depth, tile.mAnimations.array[k].defaultColorTransformIndex);
                        tile.mAnimations.array[k].spriteAnimation.applyToCurrentSprite(mDrawUncullAnimation, transform, scale, tile.mAnimations.array[k].spriteAnimation.x + offsetX, tile.mAnimations.array[k].spriteAnimation.y + offsetY);
                    }
                }
            }
        }

        private void drawUncullAnimation(ref SpriteDepth sprite, int colorTransformIndex, float scale, float x, float y)
        {
            Color color = new Color();
            mColorTransform.getColorTransform(colorTransformIndex, ref color);
            float drawX = sprite.x + x;
            float drawY = sprite.y + y;
            // Unlike the cull draw, this call passes no column index and uses a fixed 1.0f where
            // the cull draw passes the scaled sortIndex.
            sprite.sprite_.draw(mRenderBatcher, mHilightMaterial, ref color, scale, drawX, drawY, sprite.width, sprite.height, 1.0f);
        }
        #endregion
    }
}
