/*
 * Draws moving map units onto the mask render textures of an island's tile grid.
 * updateAnimationSprites feeds every visible unit from the global UI's unit controller into the
 * animation list of the base layer. draw then makes one pass per used pooled render texture: it
 * binds that texture as _DepthBuffer and visits the visible tiles whose mask lives in it. On each
 * such tile it draws every animation's current sprite, clipped to the tile. The sort index is
 * written into the tile's mask colour channel.
 */
using RalroTix;
using RalroTix.Render;
using RalroTix.Resources;
using UnityEngine;
using com.alvoria.anno.go;
using Bounds = RalroTix.Render.Bounds;
using Sprite = RalroTix.Render.Sprite;

namespace AOT.Render
{
    public class MovingAnimations : DynamicAnimationLayer
    {
        private TileGrid mTileGrid = null;
        private Material mMaterial = null;
        private RenderBatcher mRenderBatcher = null;
        /// <summary>
        /// Delegates are created once so the per-frame grid and sprite walks do not build new ones.
        /// </summary>
        private RefAction<Tile, int, DynamicAnimationLayer.DrawAnimation[], int, float, float, float> mDrawAnimationOnTile = null;
        private RefRefAction<Sprite, Tile, int, float, float, float> mDrawAnimationSprite = null;

        public MovingAnimations(TileGrid tileGrid, Material material, int mapOffsetX, int mapOffsetY)
            : base(mapOffsetX, mapOffsetY, 30, 32)
        {
            mMaterial = material;
            mTileGrid = tileGrid;
            mRenderBatcher = new RenderBatcher();
            mDrawAnimationOnTile = drawAnimationOnTile;
            mDrawAnimationSprite = drawAnimationSprite;
        }

        public override void updateAnimationSprites(ref Rect scaledScreen)
        {
            // map_units
            if (com.alvoria.anno.@global.ui != null && com.alvoria.anno.@global.ui.mMapUnitController != null)
            {
                if (com.alvoria.anno.@global.ui.mMapUnitController.mMapUnitList != null)
                {
                    var mapUnitListInternalList = com.alvoria.anno.@global.ui.mMapUnitController.mMapUnitList.getInternalList();

                    int mapUnitListInternalListCount = mapUnitListInternalList.Count;
                    for (int index = 0; index < mapUnitListInternalListCount; index++)
                    {
                        MapUnit go = mapUnitListInternalList[index];

                        // Units without movement data, or with it hidden, are left out of the
                        // animation sprites.
                        if (go != null && go.getMovement() != null && go.getMovement().mVisible)
                        {
                            updateAnimationSprite(go, 0, 0, true, ref scaledScreen);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Batching ends after each render texture, so the queued sprites are flushed before the
        /// next texture is bound to the material.
        /// </summary>
        public override void draw(float scale, float offsetX, float offsetY, ref Rect screen)
        {
            Array2dRange range = mTileGrid.calculateRange(scale, offsetX, offsetY, ref screen);

            for (int index = 0, count = RalroTix.Render.Render.renderTexturePool.getNumUsedEntries(); index < count; index++)
            {
                int rtIDmask = RalroTix.Render.Render.renderTexturePool.getUsedId(index);

                mMaterial.SetTexture("_DepthBuffer", RalroTix.Render.Render.renderTexturePool.getUsedEntry(rtIDmask));

                mTileGrid.entries.applyToRange(range.beginX, range.beginY, range.endX, range.endY, mDrawAnimationOnTile,
                                         rtIDmask,
                                         mAnimations.array, mAnimations.Length,
                                         scale, offsetX, offsetY);
                mRenderBatcher.endRendering();
            }
        }

        private void drawAnimationOnTile(ref Tile tile, int rtIDmask, DynamicAnimationLayer.DrawAnimation[] animations, int length, float scale, float offsetX, float offsetY)
        {
            // Skips tiles with no allocated mask and tiles whose mask lies in a different render
            // texture from this pass.
            if (tile.tile_.allocated && tile.tile_.mask.entry.entry.id == rtIDmask)
            {
                for (int animIndex = 0; animIndex < length; animIndex++)
                {
                    mAnimations.array[animIndex].spriteAnimation.applyToCurrentSprite(mDrawAnimationSprite,
                                                                 ref tile,
                                                                 animIndex,
                                                                 scale, offsetX, offsetY);
                }
            }
        }

        /// <summary>
        /// Sprite bounds are relative to the animation, so the animation position is added first.
        /// Only sprites that overlap the tile are drawn, clipped to the tile.
        /// </summary>
        private void drawAnimationSprite(ref Sprite sprite, ref Tile tile, int animIndex, float scale, float offsetX, float offsetY)
        {
            float x = sprite.bounds.x + mAnimations.array[animIndex].spriteAnimation.x;
            float y = sprite.bounds.y + mAnimations.array[animIndex].spriteAnimation.y;
            float width = sprite.bounds.width;
            float height = sprite.bounds.height;

            if (Bounds.overlaps(x, y, x + width, y + height, ref tile.mScreenBounds))
            {
                // Finds where the unit's sort key falls among the tile's static sprites, searching
                // indices 0 to Length - 1.
                int sortIndex = tile.calculateSortIndex(mAnimations.array[animIndex].drawElement.getSortKey(), 0, tile.mSprites.Length - 1);

                float left = 0f, right = 0f, top = 0f, bottom = 0f;
                Bounds.calculateClipValues(x, y, width, height, ref tile.mScreenBounds, ref left, ref right, ref top, ref bottom);

                Color color;
                // Only the channel named by the mask's colour index carries the sort index scaled
                // to 0–1, and the others stay 0. For example, sort index 51 with colour index 2
                // gives (0, 0, 0.2, 0).
                color.r = (0 == tile.tile_.mask.colIdx) ? (sortIndex / 255.0f) : 0;
                color.g = (1 == tile.tile_.mask.colIdx) ? (sortIndex / 255.0f) : 0;
                color.b = (2 == tile.tile_.mask.colIdx) ? (sortIndex / 255.0f) : 0;
                color.a = (3 == tile.tile_.mask.colIdx) ? (sortIndex / 255.0f) : 0;

                sprite.sprite_.draw(mRenderBatcher, mMaterial, ref color,
                                    scale, offsetX + x, offsetY + y, width, height,
                                    left, right, top, bottom, tile.mScreenBounds.xMin + offsetX, tile.mScreenBounds.yMin + offsetY,
                                    tile.mScreenBounds.width, tile.mScreenBounds.height, ref tile.tile_.mask.entry.uv);
            }
        }
    }
}
