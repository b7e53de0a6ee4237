/*
 * Marks open street connection tiles on the visible island. loadAssets requests the marker sprite
 * asynchronously, and assetsLoaded reports false until its callback has filled the sprite. draw
 * gets the visible tile range and offset from the base class, then walks that range and calls a
 * cached delegate for each tile. The delegate looks up the tile's iso element and draws the marker
 * there. update does nothing, so the layer only changes when the map data or its hide flag
 * changes.
 */
using System;
using com.alvoria.anno;
using com.alvoria.anno.go;
using RalroTix.Render;
using RalroTix;
using UnityEngine;
using Sprite = RalroTix.Render.Sprite;
namespace AOT.Render
{
    /// <summary>
    /// Marks free street connection tiles. The layer starts hidden and must be shown by its owner.
    /// </summary>
    public class InfoLayerStreetConnectionPoints : InfoLayerBase
    {
        /// <summary>
        /// Static, so every instance shares this one color, which is passed by ref to each draw
        /// call.
        /// </summary>
        private static Color mDrawColor = Color.white;

        private const string STREET_CONNECTION_POINTS_SPRITE_NAME = "cursor_just_copied/field_Grid_Gras";

        private Sprite mStreetConnectionPointsSprite;
        private readonly RefAction<Vector2, float, IsoElement[], int, int> mRenderInfoLayersAtIsoPos;
        public InfoLayerStreetConnectionPoints(IslandRender islandRender, Material material):
            base(islandRender, material)
        {
            // The delegate is built once so the per-frame range walk allocates nothing.
            this.mRenderInfoLayersAtIsoPos = new RefAction<Vector2, float, IsoElement[], int, int>(renderInfoLayersAtIsoPos);
            this.hide = true;
        }
        public override void loadAssets()
        {
            ResourceBehaviour.resourceDatabase.getAsset<TextureContainer>(STREET_CONNECTION_POINTS_SPRITE_NAME, setInfoLayerAsset, e => infoLayerAssetDownloadError(e, STREET_CONNECTION_POINTS_SPRITE_NAME));
        }
        private void setInfoLayerAsset(TextureContainer asset)
        {
            // The cast throws if the asset is not a SpriteContainer, and then the sprite stays
            // unset.
            SpriteContainer sprite = (SpriteContainer)asset;
            mStreetConnectionPointsSprite.initialize(sprite.offset.x, sprite.offset.y, sprite.entry.size.x, sprite.entry.size.y);
            mStreetConnectionPointsSprite.sprite_.set(sprite.entry.page, ref sprite.entry.uv, sprite.entry.flipped);
        }
        private static void infoLayerAssetDownloadError(String reason, String name)
        {
        }

        public override bool assetsLoaded()
        {
            // The texture is non-null only after setInfoLayerAsset has run, so this doubles as the
            // asset-ready check.
            return mStreetConnectionPointsSprite.sprite_.mTexture != null;
        }

        public override void update(float deltaTime)
        {
        }

        public override void draw()
        {
            drawStreetConnectionPoints();
        }

        private void drawStreetConnectionPoints()
        {
            // Unlike InfoLayer, this method does not check @global.ui for null first.
            if (@global.ui.mVisibleIslandId < 1)
            {
                return;
            }
            Array2dRange limits = computeRenderRange();
            Vector2 offset = computeRenderOffset();
            float displayScale = Configuration.render.displayScale;
            IsoElement[] isoElements = isoDataMap.mIsoMap_list;
            // Both range ends are inclusive, so the last row and column of the visible range are
            // visited too.
            limits.applyToRangeInclusiveEnd(mRenderInfoLayersAtIsoPos, ref offset, displayScale, isoElements);
        }

        private void renderInfoLayersAtIsoPos(ref Vector2 offset, float displayScale, IsoElement[] isoElements, int x, int y)
        {
            int index = Calculations.convertIsoPosToGridIndex(x, y);
            // Null elements are handled by the check below and are drawn nothing.
            IsoElement element = isoElements[index];
            // Tiles with a building already on them are skipped, so only open connection points
            // are marked.
            if (element != null && element.mStreetConnectionBuildingGrid != 0 && element.mBuilding == null)
            {
                // The tile's map position is scaled, then the render offset and sprite offset are
                // added, and mScale is applied later by draw. Example: mPosX 10, scale 2, offset.x
                // 5 and sprite.x -3 give 22.
                float posX = element.mPosX * displayScale + offset.x + mStreetConnectionPointsSprite.x;
                float posY = element.mPosY * displayScale + offset.y + mStreetConnectionPointsSprite.y;
                // Not culled against the screen; it relies on the range from computeRenderRange.
                mStreetConnectionPointsSprite.sprite_.draw(mRenderBatcher, mMaterial, ref mDrawColor, mScale, posX, posY, 0f, 0f, mStreetConnectionPointsSprite.width, mStreetConnectionPointsSprite.height);
            }
        }
    }
}
