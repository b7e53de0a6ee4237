/*
 * Draws info icons for buildings, deposits and ships on the visible island. When a sector is
 * selected, it instead draws sector-marker sprites on every tile of that sector in place of the
 * building and deposit icons. The base class calls draw only once both sprite assets have loaded,
 * after storing the view scale, offset and screen rect, and flushes the shared batcher afterwards.
 * Tile lookups walk the visible range from computeRenderRange over a flat map array with 128 tiles
 * per row. Each icon's subtype comes from the object's info-layer list and its frame from the time
 * since startup. Deposits matching the resource the cursor's building draws on are drawn pulsing.
 */
using System;
using System.Collections.Generic;
using com.alvoria.anno;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.deposit;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.map.submaps;
using com.alvoria.anno.nlib;
using com.alvoria.anno.production;
using com.alvoria.anno.zone;
using UnityEngine;
using RalroTix.Render;
using RalroTix;
using Object = UnityEngine.Object;
using Sprite = RalroTix.Render.Sprite;
using Bounds = RalroTix.Render.Bounds;
namespace AOT.Render
{
    public class InfoLayer : InfoLayerBase
    {
        /// <summary>
        /// Shared white color passed by ref to every non-flashing draw; it is static, so any change
        /// affects all instances.
        /// </summary>
        private static Color mDrawColor = Color.white;

        private const string INFOLAYER_SPRITE_NAME = "mapoverlay_lib/infolayer";
        private const string SECTOR_MARKER_SPRITE_NAME = "mapoverlay_lib/sectorMarker";

        /// <summary>
        /// Frames per unit of Misc.GetTimeSinceStartup: the frame advances once per 100 units.
        /// </summary>
        private const float ANIM_SPEED = .010f;

        /// <summary>
        /// Sprites indexed by [subtype][frame]. The table is replaced as a whole once the
        /// info-layer asset loads, and mNumSubtypes bounds the first index.
        /// </summary>
        private Sprite[][] mSubTypes;
        private int mNumSubtypes = 0;

        private Sprite mSectorMarker;

        /// <summary>
        /// Sector id whose tiles are marked. -1, set in the constructor, means no sector is
        /// selected and the normal icons are drawn.
        /// </summary>
        private int mSectorHighlight;
        /// <summary>
        /// Deposit type to pulse, recomputed at the start of every buildings pass; Undefined when
        /// no qualifying building is on the cursor.
        /// </summary>
        private DepositType mCurrentHighlightDepositType;

        /// <summary>
        /// Pulse scale and color for highlighted deposits, set only while a qualifying building is
        /// on the cursor.
        /// </summary>
        private float mFlashingScale;
        private Color mFlashingcolor;

        /// <summary>
        /// Any id of 0 or more switches the buildings pass to sector marking; a negative id
        /// switches back.
        /// </summary>
        public void selectFogHilightSector(int sectorId)
        {
            mSectorHighlight = sectorId;
        }

        public InfoLayer(IslandRender islandRender, Material material):base(islandRender, material)
        {
            // Runs after the base constructor has already called loadAssets.
            mSectorHighlight = -1;
        }
        public override void loadAssets()
        {
            ResourceBehaviour.resourceDatabase.getAsset<TextureContainer>(INFOLAYER_SPRITE_NAME, setInfoLayerAsset, e => infoLayerAssetDownloadError(e, INFOLAYER_SPRITE_NAME));
            ResourceBehaviour.resourceDatabase.getAsset<TextureContainer>(SECTOR_MARKER_SPRITE_NAME, setSectorMarkerAsset, e => infoLayerAssetDownloadError(e, SECTOR_MARKER_SPRITE_NAME));
        }
        /// <summary>
        /// Builds the full table locally and assigns mSubTypes only at the end. Each frame copies
        /// its offset, size, texture page, UV rectangle and flip flag.
        /// </summary>
        private void setInfoLayerAsset(TextureContainer asset)
        {
            AnimationContainer ac = (AnimationContainer)asset;
            this.mNumSubtypes = ac.subtypes.Length;
            Sprite[][] subTypes = new Sprite[mNumSubtypes][];
            for (int i = 0; i < mNumSubtypes; i++)
            {
                AnimationContainer.Subtype st = ac.subtypes[i];
                subTypes[i] = new Sprite[st.frames.Length];
                for (int j = 0; j < st.frames.Length; j++)
                {
                    AnimationContainer.Subtype.Frame frame = st.frames[j];
                    subTypes[i][j].initialize(frame.offset.x, frame.offset.y, frame.entry.size.x, frame.entry.size.y);
                    subTypes[i][j].sprite_.set(frame.entry.page, ref frame.entry.uv, frame.entry.flipped);
                }
            }
            mSubTypes = subTypes;
        }
        /// <summary>
        /// The sector marker is a single sprite rather than an animation.
        /// </summary>
        private void setSectorMarkerAsset(TextureContainer asset)
        {
            SpriteContainer sprite = (SpriteContainer)asset;
            mSectorMarker.initialize(sprite.offset.x, sprite.offset.y, sprite.entry.size.x, sprite.entry.size.y);
            mSectorMarker.sprite_.set(sprite.entry.page, ref sprite.entry.uv, sprite.entry.flipped);
        }
        private static void infoLayerAssetDownloadError(String reason, String name)
        {
        }

        public override bool assetsLoaded()
        {
            // Both assets are needed: a non-empty subtype table and a texture on the sector
            // marker.
            return mNumSubtypes > 0 && mSectorMarker.sprite_.mTexture != null;
        }

        public override void update(float deltaTime)
        {
        }

        public override void draw()
        {
            drawBuildingsInfoLayer();
            drawLightHouseInfoLayer();
            drawShipsInfoLayer();
        }

        private void drawBuildingsInfoLayer()
        {

            // Nothing is drawn without a UI, with no visible island (id below 1), or without map
            // data.
            if (@global.ui == null || @global.ui.mVisibleIslandId < 1 || isoDataMap == null)
            {
                return;
            }
            // Reset first, so a highlight from the previous frame does not persist once the
            // building leaves the cursor.
            mCurrentHighlightDepositType = DepositType.Undefined;

            Building building = @global.ui.mCurrentCursor.getCurrentSetBuilding();
            if (building != null && @global.ui.mEnumUIType == UITYPE.GAME)
            {
                ProductionDefinitionVO productionDefinitionSafe = building.getProductionDefinitionSafe();
                // Only buildings whose production input type is 2 highlight a deposit type, which
                // is read from the building definition looked up by meta name.
                if (productionDefinitionSafe != null && productionDefinitionSafe.inputType == 2)
                {
                    BuildingDefinitionVO buildingDefinitionVO = GameSettingsVO.getBuildingDefinitionVO(building.getMetaName());
                    this.mCurrentHighlightDepositType = buildingDefinitionVO.depositType;
                    // The timer value is scaled by 0.001 and added to a base of 0.8; for example,
                    // a value of 200 gives a scale of 1.0.
                    float pulse = Misc.GetFlashingValueUsingTimer(400) * 0.001f;
                    this.mFlashingScale = 0.8f + pulse;
                    this.mFlashingcolor = mDrawColor;
                }
            }

            Array2dRange limits = computeRenderRange();
            float displayScale = Configuration.render.displayScale;
            // Sector mode and icon mode are exclusive: while a sector is highlighted, no building
            // or deposit icons are drawn.
            if (mSectorHighlight >= 0)
            {
                // Sector markers use element positions without subtracting the map origin, unlike
                // building icons.
                Vector2 offsetSector = computeRenderOffset();
                for (int y = limits.beginY; y <= limits.endY; y++)
                {
                    for (int x = limits.beginX; x <= limits.endX; x++)
                    {
                        renderSectorHighlight(ref offsetSector, displayScale, x, y);
                    }
                }
            }
            else
            {
                Vector2 offset = computeRenderOffsetBuildings();
                for (int y = limits.beginY; y <= limits.endY; y++)
                {
                    for (int x = limits.beginX; x <= limits.endX; x++)
                    {
                        renderInfoLayersAtIsoPos(ref offset, displayScale, x, y);
                    }
                }
            }
        }

        private void renderInfoLayersAtIsoPos(ref Vector2 offset, float displayScale, int x, int y)
        {
            // Row-major index with 128 tiles per row, matching the 0 to 127 x clamp; x 5 and y 3
            // give 389.
            int index = x + (y << 7);
            IsoElement element = isoDataMap.mIsoMap_list[index];
            if (!element.isDiscovered())
            {
                return;
            }

            // A building on the tile takes precedence; a deposit is drawn only on tiles without
            // one.
            Building building = element.mBuilding;
            if (building != null)
            {
                if (building.isHidden())
                {
                    return;
                }
                // Positions come from the object's own coordinates times displayScale plus the
                // offset, not from the loop's tile.
                renderInfoLayers(building.mInfoLayerGO, building.mX * displayScale + offset.x, building.mY * displayScale + offset.y);
            }
            else
            {
                Deposit deposit = element.mDeposit;
                if (deposit != null)
                {
                    DepositType depositType = element.mDeposit.getDepositType();
                    DepositType highDepType = mCurrentHighlightDepositType;
                    // A deposit whose type matches the highlighted one pulses; all others use the
                    // plain draw.
                    if (element.mDeposit != null && highDepType == depositType)
                    {
                        renderFlashingInfoLayers(deposit.mInfoLayerGO, deposit.mX * displayScale + offset.x, deposit.mY * displayScale + offset.y);
                    }
                    else
                    {
                        renderInfoLayers(deposit.mInfoLayerGO, deposit.mX * displayScale + offset.x, deposit.mY * displayScale + offset.y);
                    }
                }
            }
        }

        private void renderSectorHighlight(ref Vector2 offsetSector, float displayScale, int x, int y)
        {
            // Same 128-per-row indexing as renderInfoLayersAtIsoPos.
            int index = x + (y << 7);
            IsoElement element = isoDataMap.mIsoMap_list[index];
            int sectorId = element.mSectorBorderId;
            if (sectorId == mSectorHighlight)
            {
                renderSectorHilight(element.mPosX * displayScale + offsetSector.x, element.mPosY * displayScale + offsetSector.y);
            }
        }

        private void drawLightHouseInfoLayer()
        {
            // Draws the ship controller's root building icons with the building offset, outside
            // the tile walk, so they appear in sector mode too.
            ShipController sc = shipController;
            if(sc != null)
            {
                Building building = sc.mRootBuilding;
                if (building != null)
                {
                    Vector2 offset = computeRenderOffsetBuildings();
                    float displayScale = Configuration.render.displayScale;
                    this.renderInfoLayers(building.mInfoLayerGO, building.mX * displayScale + offset.x, building.mY * displayScale + offset.y);
                }
            }
        }

        private void drawShipsInfoLayer()
        {
            ShipController sc = shipController;
            if (sc != null && sc.mShips_vector != null)
            {
                List<Ship> ships = sc.mShips_vector.getInternalList();
                // Ship positions use the offset without map-origin subtraction.
                Vector2 offset = computeRenderOffset();
                float displayScale = Configuration.render.displayScale;
                for (int i = 0; i < ships.Count; i++)
                {
                    Ship ship = ships[i];
                    if (ship != null && shallRenderInfoLayer(ship))
                    {
                        this.renderInfoLayers(ship.mInfoLayerGO, ship.mPositionX * displayScale + offset.x, ship.mPositionY * displayScale + offset.y);
                    }
                }
            }
        }

        /// <summary>
        /// Only ships drawn this frame with a visible alpha get icons.
        /// </summary>
        private static bool shallRenderInfoLayer(Ship ship)
        {
            return ship.wasRenderCalled() && ship.lastAlpha > 0;
        }

        private static ShipController shipController
        {
            get
            {
                // Returns null when no UI exists, which makes both ship passes skip.
                if (@global.ui != null)
                {
                    return @global.ui.mShipController;
                }
                return null;
            }
        }

        /// <summary>
        /// Same as renderInfoLayers, except each entry goes through the pulsing draw.
        /// </summary>
        private void renderFlashingInfoLayers(InfoLayerGO infoLayerGo, float x, float y)
        {
            if (infoLayerGo.getLength() == 0)
            {
                return;
            }
            float timeSinceStartup = Misc.GetTimeSinceStartup();
            List<InfoLayerVO> lst = infoLayerGo.getRenderInfoLayers().getInternalList();
            for (int i = 0; i < lst.Count; i++)
            {
                InfoLayerVO infoLayerVO = lst[i];
                // An entry is drawn only once its start tick is strictly below the current time.
                if (infoLayerVO.displayStartTick < timeSinceStartup)
                {
                    renderFlashingInfoLayer(x, y, infoLayerVO.getGraphicsID(), timeSinceStartup);
                }
            }
        }

        /// <summary>
        /// Invalid subtype ids are ignored. Frame example: time 1234 with four frames gives
        /// (int)12.34 % 4 = 0. Culling uses the unscaled sprite box times mScale, while
        /// mFlashingScale is passed to drawScaleLocal.
        /// </summary>
        private void renderFlashingInfoLayer(float posX, float posY, int subtype, float timeSinceStartup)
        {
            if (subtype < 0 || subtype >= mNumSubtypes) { return; }

            Sprite[] subType = mSubTypes[subtype];
            int frameNo = (int)(timeSinceStartup * ANIM_SPEED) % subType.Length;
            Sprite infoLayerSprite = subType[frameNo];
            float x = posX + infoLayerSprite.x;
            float y = posY + infoLayerSprite.y;

            FastRect rect;
            rect.xMin = x * mScale;
            rect.yMin = y * mScale;
            rect.xMax = (x + infoLayerSprite.width) * mScale;
            rect.yMax = (y + infoLayerSprite.height) * mScale;
            if (Bounds.overlaps(ref rect, ref mScreen))
            {
                infoLayerSprite.sprite_.drawScaleLocal(mRenderBatcher, mMaterial, ref mFlashingcolor, mScale, x, y, 0f, 0f, infoLayerSprite.width, infoLayerSprite.height, mFlashingScale);
            }
        }

        private void renderInfoLayers(InfoLayerGO infoLayerGo, float x, float y)
        {
            if (infoLayerGo.getLength() == 0)
            {
                return;
            }
            float timeSinceStartup = Misc.GetTimeSinceStartup();
            List<InfoLayerVO> lst = infoLayerGo.getRenderInfoLayers().getInternalList();
            for (int i = 0; i < lst.Count; i++)
            {
                InfoLayerVO infoLayerVO = lst[i];
                if (infoLayerVO.displayStartTick < timeSinceStartup)
                {
                    renderInfoLayer(x, y, infoLayerVO.getGraphicsID(), timeSinceStartup);
                }
            }
        }

        /// <summary>
        /// Same frame choice and screen culling as renderFlashingInfoLayer, but drawn at normal
        /// size in the shared white color.
        /// </summary>
        private void renderInfoLayer(float posX, float posY, int subtype, float timeSinceStartup)
        {
            if (subtype < 0 || subtype >= mNumSubtypes) { return; }

            Sprite[] subType = mSubTypes[subtype];
            int frameNo = (int)(timeSinceStartup *  ANIM_SPEED) % subType.Length;
            Sprite infoLayerSprite = subType[frameNo];
            float x = posX + infoLayerSprite.x;
            float y = posY + infoLayerSprite.y;

            FastRect rect;
            rect.xMin = x * mScale;
            rect.yMin = y * mScale;
            rect.xMax = (x + infoLayerSprite.width) * mScale;
            rect.yMax = (y + infoLayerSprite.height) * mScale;
            if (Bounds.overlaps(ref rect, ref mScreen))
            {
                infoLayerSprite.sprite_.draw(mRenderBatcher, mMaterial, ref mDrawColor, mScale, x, y, 0f, 0f, infoLayerSprite.width, infoLayerSprite.height);
            }
        }

        /// <summary>
        /// Drawn without a screen-overlap test, offset by the marker sprite's own origin.
        /// </summary>
        private void renderSectorHilight(float posX, float posY)
        {
            mSectorMarker.sprite_.draw(mRenderBatcher, mMaterial, ref mDrawColor, mScale, (posX + mSectorMarker.x), (posY + mSectorMarker.y), 0f, 0f, mSectorMarker.width, mSectorMarker.height);
        }
    }
}
