/*
 * Builds and keeps up to date the tile-cached image of one island from an IsoDataMap. The
 * IsoDataMap update first clears every tile on a new island, or otherwise strips the dirty grid
 * indices out of the tiles. It then re-adds background, streets with their overlays, free
 * landscape, buildings and fog, in ascending render layer order. Elements go through a
 * GoSpritesLoader whose callback, loadedAsset, routes each loaded asset to a sprite, variation or
 * animation builder. Each builder computes display coordinates and a tile range, then pushes a
 * clipped draw element into every overlapped tile, which is invalidated without fade-in and
 * flagged to show at once. The per-frame update records the visible range so isReady can check
 * that each visible tile has been redrawn.
 */
using UnityEngine;
using RalroTix;
using RalroTix.Resources;
using RalroTix.Render;
using com.alvoria.anno.go;
using com.alvoria.anno.map.submaps;
using Bounds = RalroTix.Render.Bounds;

namespace AOT.Render
{
    public class IslandGrid : TileGrid
    {
        private const string mFogSpriteName = "mapoverlay_lib/pattern_fog";
        /// <summary>
        /// A buildings-layer draw element whose name contains this substring is flagged as
        /// ignorable by the mask.
        /// </summary>
        private const string UNIMPORTANT_DRAW_ELEMENT_FOR_MASK = "gras";

        /// <summary>
        /// Layers are added by the IsoDataMap update in this ascending order. Layers below
        /// STREETS_RENDER_LAYER (background and free background) survive the per-index removal
        /// unless all layers are requested.
        /// </summary>
        public const int BACKGROUND_RENDER_LAYER     = 1;
        public const int FREE_BACKGROUND_RENDER_LAYER = 2;
        public const int FREE_ANIMATIONS_RENDER_LAYER = 3;
        public const int STREETS_RENDER_LAYER        = 4;
        public const int BUILDINGS_RENDER_LAYER      = 5;
        public const int FOG_OF_WAR_RENDER_LAYER     = 6;

        /// <summary>
        /// Main sprite ID given to the building of a grid index; free objects on the same index use
        /// their position in the object vector instead.
        /// </summary>
        public const int BuildingSpriteID = 100;

        /// <summary>
        /// Static, so one loaded fog asset is shared by all instances; null until the load callback
        /// runs, and fog is not added while it is null.
        /// </summary>
        private static AnimationContainer sFogAsset = null;

        private GoSpritesLoader mGoSpritesLoader = null;
        /// <summary>
        /// Delegates are created once here so applyToAll/applyToRange reuse them instead of
        /// creating a new delegate from the method group on every call.
        /// </summary>
        private RefAction<Tile> mClearTile = null;
        private RefAction<Tile, int, bool> mTileRemoveOldSpritesForDirtyGridindices = null;
        private RefAction<Tile, int, float, float, float, float, float, float, TextureEntry, int, int, int, uint, byte, bool> mAddTileDrawElementSprite = null;
        private RefAction<Tile, int, float, float, AnimationContainer, int, float, int, int, int, uint, byte, byte, bool> mAddTileDrawElementAnimation = null;

        public IslandGrid(int numTilesX, int numTilesY, int tilesWidth, int tilesHeight, int overlap,
                          int tileBudget, float distanceThreshold, ColorTransform colorTransform,
                          Material materialRenderColor, Material materialUpdateColor, Material materialUpdateColorFog,
                          Material materialUpdateMask, Material materialUpdateMaskFog, Material materialClear) :
        base(numTilesX, numTilesY, tilesWidth, tilesHeight, tileBudget, distanceThreshold, overlap, colorTransform,
            materialRenderColor, materialUpdateColor, materialUpdateColorFog, FOG_OF_WAR_RENDER_LAYER,
            materialUpdateMask, materialUpdateMaskFog, materialClear)
        {
            loadFogAsset();

            // Buildings are the base grid's relevant layer; fog is passed to the base constructor
            // as its fog layer.
            mRelevantLayer = BUILDINGS_RENDER_LAYER;

            // loadedAsset receives each asset the loader fetches, together with the placement data
            // given to addGo.
            mGoSpritesLoader                              = new GoSpritesLoader(loadedAsset);
            mClearTile                                    = clearTile;
            mTileRemoveOldSpritesForDirtyGridindices      = tileRemoveOldSpritesForDirtyGridindices;
            mAddTileDrawElementSprite                     = addTileDrawElementSprite;
            mAddTileDrawElementAnimation                  = addTileDrawElementAnimation;
        }

        /// <summary>
        /// Scales and then offsets island pixel coordinates into display coordinates. For example,
        /// with displayScale 0.5 and displayOffsetX 10, x = 200 becomes 110. Without a render
        /// configuration the input passes through unchanged.
        /// </summary>
        protected static void calculatePosition(float x, float y, out float resultX, out float resultY)
        {
            if (Configuration.render == null)
            {
                resultX = x;
                resultY = y;
            }
            else
            {
                resultX = x * Configuration.render.displayScale + Configuration.render.displayOffsetX;
                resultY = y * Configuration.render.displayScale + Configuration.render.displayOffsetY;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can load fog differently. The final false argument is passed
        /// straight to the resource database.
        /// </summary>
        protected virtual void loadFogAsset()
        {
            ResourceBehaviour.resourceDatabase.getAsset<TextureContainer>(mFogSpriteName,
                (asset) =>
                {
                    setFogAsset(asset);
                },
                (e) =>
                {
                    fogAssetdDownloadError(e, mFogSpriteName);
                },
                false);
        }

        private void setFogAsset(TextureContainer asset)
        {
            // The container stored under the fog name must be an AnimationContainer, otherwise
            // this cast throws.
            sFogAsset = (AnimationContainer)asset;
        }

        public AnimationContainer getFogAsset()
        {
            return sFogAsset;
        }

        private static void fogAssetdDownloadError(string reason, string name)
        {
        }

        /// <summary>
        /// Unlike the removal path, this uses invalidateTile, which is the variant without the
        /// NoFadeIn suffix, so a freshly switched island can fade in.
        /// </summary>
        private void clearTile(ref Tile tile)
        {
            tile.mSprites.Length = 0;
            tile.mAnimations.Length = 0;
            invalidateTile(ref tile);
            tile.showIfDirty = true;
        }

        /// <summary>
        /// The order of the steps matters. Every add pass reads the dirty and newIsland flags, so
        /// dirty flags are reset only after all passes and finishUpdateTiles. Resetting the update
        /// flags makes the next call return early until the map marks new changes.
        /// </summary>
        public void update(IsoDataMap isoDataMap)
        {
            if (isoDataMap == null)
            {
                // Without a map every tile is emptied and isReady reports false until an island is
                // laid out again.
                entries.applyToAll(mClearTile);
                mHasIsland = false;
                return;
            }

            // Nothing changed since the last call, so the tiles keep their current content.
            if (!isoDataMap.newIsland && !isoDataMap.needsUpdate)
            {
                return;
            }

            if (isoDataMap.newIsland)
            {
                // Island has been switched. Performance tip: clear all tiles by hand.
                entries.applyToAll(mClearTile);
            }
            else
            {
                // We must remove all old sprites and animations from the tiles.
                removeOldSpritesForDirtyGridindices(isoDataMap);
            }

            // We recalculate the background if needed.
            if (isoDataMap.newIsland || isoDataMap.fogChanged)
            {
                // The background only changes with a new island or changed fog; ordinary dirty
                // updates leave it in place.
                addBackground(isoDataMap, BACKGROUND_RENDER_LAYER);
            }

            // We recalculate the street overlays. Should also happen once at initialization. In most cases someone has
            // built/torn down a building, so we need to rebuild the overlays of the dirty streets.
            addStreetElements(isoDataMap);

            // We recalculate the player dependent background.
            if (isoDataMap.newIsland || isoDataMap.fogChanged)
            {
                // Same trigger as the background: free background objects are re-added only on a
                // new island or a fog change.
                addFree(isoDataMap.mFreeBackground, isoDataMap, FREE_BACKGROUND_RENDER_LAYER);
            }

            // We recalculate all dirty iso elements.
            addIsoElements(isoDataMap);

            // Only add the fog elements if the fog asset was loaded.
            if (null != sFogAsset)
            {
                // Fog is skipped until the asynchronous load has set sFogAsset; the tiles are not
                // revisited for fog once it arrives.
                addFogElements(isoDataMap);
            }

            finishUpdateTiles();

            // Reset all dirty tags.
            resetDirtyGridindicesFlags(isoDataMap);

            // And reset the update flags.
            isoDataMap.newIsland = false;
            isoDataMap.needsUpdate = false;
            isoDataMap.fogChanged = false;
            // From here on isReady can succeed once the visible tiles are clean.
            mHasIsland = true;
        }

        /// <summary>
        /// Set by the IsoDataMap update, cleared when it receives a null map; isReady needs this
        /// and a recorded visible range.
        /// </summary>
        private bool mHasIsland;
        private bool mHasVisibleRange;
        /// <summary>
        /// Visible tile range of the last frame; isReady checks only these tiles.
        /// </summary>
        private Array2dRange mLastVisibleRange;

        public override void update(float scale, float x, float y, ref Rect screen)
        {
            // The range is recorded before the base update redraws tiles, so isReady tests the
            // same tiles this frame draws.
            mLastVisibleRange = calculateRange(scale, x, y, ref screen);
            mHasVisibleRange = true;
            base.update(scale, x, y, ref screen);
        }

        /// <summary>
        /// Renders every tile on screen again at once, outside the per-frame tile budget, e.g.
        /// after the island's look changed as a whole.
        /// </summary>
        public void forceUpdateTiles(Vector2 offset, float scale)
        {
            // Marking every tile dirty and shown makes the following update redraw all tiles on
            // the full screen rectangle.
            entries.applyToAll(forceInvalidateTile);
            Rect screen = new Rect(0, 0, Screen.width, Screen.height);
            update(scale, offset.x, offset.y, ref screen);
        }

        private static void forceInvalidateTile(ref Tile tile)
        {
            tile.dirty = true;
            tile.showIfDirty = true;
        }

        /// <summary>
        /// True once an island was laid out and every tile on screen at the last frame is drawn;
        /// tiles off screen do not count.
        /// </summary>
        public bool isReady()
        {
            // Before the first island or the first frame there is nothing to check.
            if (!mHasIsland || !mHasVisibleRange)
            {
                return false;
            }
            // The stored range may reach past the grid, so it is clamped. For example, beginX -2
            // and endX 9 on a grid 6 wide become 0 and 6.
            int beginX = Mathf.Max(0, mLastVisibleRange.beginX);
            int beginY = Mathf.Max(0, mLastVisibleRange.beginY);
            int endX = Mathf.Min(entries.width, mLastVisibleRange.endX);
            int endY = Mathf.Min(entries.height, mLastVisibleRange.endY);
            for (int y = beginY; y < endY; ++y)
            {
                for (int x = beginX; x < endX; ++x)
                {
                    Tile tile;
                    entries.get(x, y, out tile);
                    if (tile.dirty)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// For example, a name containing "gras" on layer 5 gives true; the same name on layer 1
        /// gives false.
        /// </summary>
        private static bool canDrawElementBeIgnoredByMask(int layer, string name)
        {
            return BUILDINGS_RENDER_LAYER == layer && name.Contains(UNIMPORTANT_DRAW_ELEMENT_FOR_MASK);
        }

        public Array2dRange getRangeFromGridIndex(int gridIdx)
        {
            return getRangeFromGridIndex(this, gridIdx);
        }

        /// <summary>
        /// Converts a grid index to a cursor position, shifts it to the element's top corner, maps
        /// that to display coordinates, and asks the grid which tile range holds that point.
        /// </summary>
        public static Array2dRange getRangeFromGridIndex(TileGrid tileGrid, int gridIdx)
        {
            Coordinate coordinate = com.alvoria.anno.Calculations.convertGridIndexToCursorPos(gridIdx);
            coordinate.y += 21; // Getting the y-coordinate of the grid index is based on is in the middle of the element.
                                // For background calculations we want to base this on the top corner.
            float x, y;
            calculatePosition(coordinate.x, coordinate.y, out x, out y);
            return tileGrid.getRangeFromCoord(x, y);
        }

        /// <summary>
        /// For each dirty element, removes the draw elements carrying its grid index from the tiles
        /// around it. allLayers is true only when fog changed and this element's fog border differs
        /// from its old one. In that case background and free layers are removed as well, so the
        /// fog passes can re-add them.
        /// </summary>
        private void removeOldSpritesForDirtyGridindices(IsoDataMap isoDataMap)
        {
            IsoElement[] isoMap_list = isoDataMap.mIsoMap_list;

            for (int i = 0; i < isoMap_list.Length; i++)
            {
                IsoElement isoElement = isoMap_list[i];
                if (isoElement != null && isoElement.dirty)
                {
                    Array2dRange range = getRangeFromGridIndex(i);
                    entries.applyToRange(range.beginX, range.beginY, range.endX, range.endY,
                                        mTileRemoveOldSpritesForDirtyGridindices, i,
                                        isoDataMap.fogChanged && isoElement.dirty && (isoElement.mOldFogBorder != isoElement.mFogBorder));
                }
            }
        }

        /// <summary>
        /// Compacts both lists in place and keeps the order of survivors. An entry is dropped only
        /// when it carries gridIdx and either lies on the streets layer or above, or allLayers is
        /// set. Example: sprite grid indices [3, 7, 3, 9] on the buildings layer with gridIdx 3
        /// become [7, 9], and trg ends at 2.
        /// </summary>
        private void tileRemoveOldSpritesForDirtyGridindices(ref Tile tile, int gridIdx, bool allLayers)
        {
            int length = tile.mSprites.Length;
            int trg = 0;
            for (int src = 0; src < length; src++)
            {
                if (tile.mSprites.array[src].drawElement.gridIdx != gridIdx ||
                   (tile.mSprites.array[src].drawElement.layer < STREETS_RENDER_LAYER && !allLayers))
                {
                    if (src != trg)
                    {
                        tile.mSprites.array[trg] = tile.mSprites.array[src];
                    }
                    ++trg;

                }
            }
            // Only a removal changes what the tile shows, so the tile is invalidated only then.
            if (length != trg)
            {
                // At least one sprite got removed. Only invalidate the tile if it's not already dirty.
                if (!tile.dirty)
                {
                    invalidateTileNoFadeIn(ref tile);
                    tile.showIfDirty = true; // Removing objects must be played immediately!
                }
                // The length is cut after compaction; entries past trg are no longer counted.
                tile.mSprites.Length = trg;
            }

            // Animations are compacted by the same rule, but removing them does not invalidate the
            // tile here.
            length = tile.mAnimations.Length;
            trg = 0;
            for (int src = 0; src < length; src++)
            {
                if (tile.mAnimations.array[src].drawElement.gridIdx != gridIdx ||
                   (tile.mAnimations.array[src].drawElement.layer < STREETS_RENDER_LAYER && !allLayers))
                {
                    if (src != trg)
                    {
                        tile.mAnimations.array[trg] = tile.mAnimations.array[src];
                    }
                    ++trg;
                }
            }
            tile.mAnimations.Length = trg;
        }

        /// <summary>
        /// Runs after every add pass, because those passes use the dirty flag to select elements.
        /// </summary>
        private void resetDirtyGridindicesFlags(IsoDataMap isoDataMap)
        {
            foreach (IsoElement isoElement in isoDataMap.mIsoMap_list)
            {
                isoElement.dirty = false;
            }
        }

        /// <summary>
        /// Re-adds free objects and buildings for every dirty element, or for every element on a
        /// new island. An element under any fog border gets neither.
        /// </summary>
        private void addIsoElements(IsoDataMap isoDataMap)
        {
            var isoMap_list = isoDataMap.mIsoMap_list;
            for (int gridIndex = 0; gridIndex < isoMap_list.Length; ++gridIndex)
            {            
                IsoElement isoElement = isoMap_list[gridIndex];

                if (!isoDataMap.newIsland && !isoElement.dirty)
                {
                    continue;
                }

                // Any fog border hides both the free objects and the building of this element.
                if (isoElement.mFogBorder > 0)
                {
                    continue;
                }

                // Free objects are drawn only while their container's hidden counter is zero.
                if (isoElement.mFreeObjectContainer != null && isoElement.mFreeObjectContainer.mHidden == 0)
                {
                    flash.Vector<FreeLandscape> goVector = isoElement.mFreeObjectContainer.getGOVector();
                    var goCount = goVector.length;
                    for (var goIndex = 0; goIndex < goCount; goIndex++)
                    {
                        // Free objects sit at their own position with no offset; their main sprite
                        // ID is their index in the object vector.
                        mGoSpritesLoader.addGo(goVector[goIndex], goVector[goIndex].GetHashCode(), 0, 0, BUILDINGS_RENDER_LAYER, 0, gridIndex, (uint) goIndex, false);
                    }
                }
                if (isoElement.mBuilding != null)
                {
                    // The building is shifted by the negated map minimum, which moves it from map
                    // coordinates into island coordinates.
                    mGoSpritesLoader.addGo(isoElement.mBuilding, isoElement.mBuilding.GetHashCode(), -isoDataMap.mMapPos.minX, -isoDataMap.mMapPos.minY, BUILDINGS_RENDER_LAYER, 0, gridIndex, BuildingSpriteID, false);
                }
            
            }
        }

        /// <summary>
        /// Works in three passes. The first finds the bounding box of the dirty streets and resets
        /// their positions. The second re-adds street sprites inside that box. The third re-adds
        /// the street overlays.
        /// </summary>
        private void addStreetElements(IsoDataMap isoDataMap)
        {
            var isoMap_list = isoDataMap.mIsoMap_list;
            // Minimums start at the grid size and maximums at 0, so the first street found sets
            // both ends.
            int posXMin = com.alvoria.anno.Calculations.COLUMNS;
            int posYMin = com.alvoria.anno.Calculations.ROWS;
            int posXMax = 0;
            int posYMax = 0;
            int i;

            for (int gridIndex = 0; gridIndex < isoMap_list.Length; ++gridIndex)
            {
                IsoElement isoElement = isoMap_list[gridIndex];

                if (!isoDataMap.newIsland && !isoElement.dirty)
                {
                    continue;
                }

                if (isoElement.mStreet != null)
                {
                    // Calc minimum, maximum position
                    i = gridIndex & 127;
                    // A grid index is row * 128 + column. For example, 645 splits into column 645
                    // & 127 = 5 and row 645 >> 7 = 5.
                    int j = gridIndex >> 7;
                    if (i < posXMin)
                    {
                        posXMin = i;
                    }
                    if (i > posXMax)
                    {
                        posXMax = i;
                    }
                    if (j < posYMin)
                    {
                        posYMin = j;
                    }
                    if (j > posYMax)
                    {
                        posYMax = j;
                    }

                    // Prepare for anim (animate draw position, texture etc)
                    isoElement.mStreet.prepareRender();

                    // Reset position and grid pos
                    isoElement.mStreet.mX = isoElement.mPosX;
                    isoElement.mStreet.mY = isoElement.mPosY;
                }
            }

            // Scans from one cell before the minimum up to and including the maximum, and still
            // skips clean cells.
            for (i = posXMin - 1; i < (posXMax + 1); ++i)
            {
                for (int j = posYMin - 1; j < (posYMax + 1); ++j)
                {
                    // Rebuilds the grid index from column i and row j, the inverse of the split
                    // above.
                    int gridIndex = (j << 7) + i;
                    IsoElement isoElement = isoMap_list[gridIndex];

                    if (!isoDataMap.newIsland && !isoElement.dirty)
                    {
                        continue;
                    }

                    if (isoElement.mStreet != null)
                    {
                        // Street sprites are requested as variations (last argument true) with
                        // main sprite ID 0.
                        mGoSpritesLoader.addGo(isoElement.mStreet, isoElement.mStreet.GetHashCode(), 0, 0, STREETS_RENDER_LAYER, 0, gridIndex, 0, true);
                    }

                }
            }

            // Overlays are built lazily when the map has none yet, or has an empty list.
            var isoDataMapStreetOverlays = isoDataMap.getStreetOverlays();
            if (isoDataMapStreetOverlays == null || isoDataMapStreetOverlays.Count < 1)
            {
                isoDataMap.initStreetOverlays();

                isoDataMapStreetOverlays = isoDataMap.getStreetOverlays();
            }

            if (isoDataMapStreetOverlays != null)
            {
                // Overlays are re-added for every dirty street (or all streets on a new island),
                // with sub IDs 1 to 4 so they stay apart from the street sprite itself (ID 0).
                for (int gridIndex = 0; gridIndex < isoMap_list.Length; ++gridIndex)
                {
                    IsoElement isoElement = isoMap_list[gridIndex];

                    if (!isoDataMap.newIsland && !isoElement.dirty)
                    {
                        continue;
                    }

                    if (isoElement.mStreet != null)
                    {
                        // Each of the low four bits selects one overlay, which is placed relative
                        // to the element by subtracting the overlay's own position. For example,
                        // bits 0101 add overlays 0 and 2 with sub IDs 1 and 3.
                        int overlayBits = isoElement.mStreet.getOverlay();
                        for (int j = 0; j < 4; j++)
                        {
                            // The shift binds tighter than the AND, so this tests bit j.
                            if ((overlayBits & 1 << j) != 0)
                            {
                                mGoSpritesLoader.addGo(isoDataMapStreetOverlays[j], isoDataMapStreetOverlays[j].GetHashCode(),
                                                       isoElement.mPosX - isoDataMapStreetOverlays[j].mX, isoElement.mPosY - isoDataMapStreetOverlays[j].mY,
                                                       STREETS_RENDER_LAYER, 0, gridIndex, (uint)(j + 1), true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Samples the map on two grids. The coarse pass takes 14 rows at every 18th grid row and
        /// 18 columns at every 7th grid column, and draws subtype 0 where the fog border exceeds 8.
        /// The fine pass takes 51 rows at every 5th grid row and 42 columns at every 3rd grid
        /// column, and draws subtype 1 for borders 3 to 12. Fog elements use the sector ID both as
        /// reference ID and as main sprite ID.
        /// </summary>
        private void addFogElements(IsoDataMap isoDataMap)
        {
            var isoMap_list = isoDataMap.mIsoMap_list;

            // 14 rows á 18 columns
            for (int row = 0; row < 14; ++row)
            {
                // Odd rows add 2, and column & 1 adds 0 or 1, so frames 0 to 3 alternate in a
                // checkerboard. For example, row 1 and column 3 give frame 3.
                int frameOffset = (row & 1) << 1;
                for (int column = 0; column < 18; ++column)
                {
                    // Grid row row * 18, grid column column * 7. For example, row 1 and column 3
                    // give (18 << 7) + 21 = 2325.
                    int indexInIsoMap = ((row * 18) << 7) + (column * 7);
                    IsoElement isoElement = isoMap_list[indexInIsoMap];

                    if (!isoDataMap.newIsland && !isoElement.dirty)
                    {
                        continue;
                    }

                    // The coarse fog layer only covers elements deep in fog, with a border above
                    // 8.
                    if (isoElement.mFogBorder > 8)
                    {
                        createDrawElementVariation(sFogAsset, isoElement.mSectorId, isoElement.mPosX, isoElement.mPosY,
                                                   0, (column & 1) + frameOffset,
                                                   FOG_OF_WAR_RENDER_LAYER, 0, indexInIsoMap, (uint)isoElement.mSectorId, 0, mFogSpriteName);
                    }
                }
            }

            // left align
            float x = -87f;
            float y = -119f;

            for (int row = 0; row < 51; ++row)
            {
                for (int column = 0; column < 42; ++column)
                {
                    // Grid row row * 5, grid column column * 3. For example, row 2 and column 4
                    // give (10 << 7) + 12 = 1292.
                    int streetGridIndex = ((row * 5) << 7) + (column * 3);

                    IsoElement isoElement = isoMap_list[streetGridIndex];

                    if (!isoDataMap.newIsland && !isoElement.dirty)
                    {
                        continue;
                    }

                    // The fine fog draws the fringe with borders 3 to 12, using each element's own
                    // fog frame and z index 1.
                    if (isoElement.mFogBorder > 2 && isoElement.mFogBorder < 13)
                    {
                        createDrawElementVariation(sFogAsset, isoElement.mSectorId, isoElement.mPosX + x, isoElement.mPosY + y,
                                                   1, isoElement.mFogFrame,
                                                   FOG_OF_WAR_RENDER_LAYER, 1, streetGridIndex, (uint)isoElement.mSectorId, 0, mFogSpriteName);
                    }
                }
            }
        }

        /// <summary>
        /// Places each background tile by its list index, finds the street-grid element under its
        /// position, and skips it under fog borders above 5. Otherwise it is re-added on a new
        /// island or when that element is dirty, with the list index as main sprite ID.
        /// </summary>
        private void addBackground(IsoDataMap isoDataMap, int layer)
        {
            IsoElement[] isoMap_list = isoDataMap.mIsoMap_list;
            var list = isoDataMap.mBackgroundDataMap.mMap_list.getInternalList();

            for (int backgroundIndex = 0; backgroundIndex < list.Count; backgroundIndex++)
            {
                GO background = list[backgroundIndex];
                if (background != null)
                {
                    // The position is derived from the index on every pass, so the grid lookup
                    // below uses the laid-out position.
                    setBackgroundPositionByIndex(background, backgroundIndex);

                    int streetGridIndex = com.alvoria.anno.Calculations.ConvertPixelPosToStreetGridPosBorderClamp(background.mX, background.mY);

                    IsoElement isoElement = null;

                    // An index outside the map leaves the element null; such a background is then
                    // added only on a new island.
                    if (streetGridIndex >= 0 && streetGridIndex < isoMap_list.Length)
                    {
                        isoElement = isoMap_list[streetGridIndex];
                    }

                    if (isoElement != null && isoElement.mFogBorder > 5)
                    {
                        continue;
                    }

                    if ((null == isoElement && isoDataMap.newIsland) || (isoDataMap.newIsland || (isoElement != null && isoElement.dirty)))
                    {
                        mGoSpritesLoader.addGo(background, background.GetHashCode(), 0, 0, layer, 0, streetGridIndex, (uint)backgroundIndex, false);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same fog and dirty rules as addBackground for free landscape objects,
        /// passing each object's own z depth and its list index as main sprite ID. A null manager
        /// adds nothing.
        /// </summary>
        private void addFree(FreeObjectManager freeObjects, IsoDataMap isoDataMap, int layer)
        {
            if (freeObjects != null)
            {
                IsoElement[] isoMap_list = isoDataMap.mIsoMap_list;
                var list = freeObjects.mFreeLandscape_vector.getInternalList();
                var freeCount = list.Count;

                for (int freeIndex = 0; freeIndex < freeCount; freeIndex++)
                {
                    FreeLandscape element = list[freeIndex];

                    int streetGridIndex = com.alvoria.anno.Calculations.ConvertPixelPosToStreetGridPosBorderClamp(element.mX, element.mY);

                    IsoElement isoElement = null;
                    if (streetGridIndex >= 0 && streetGridIndex < isoMap_list.Length)
                    {
                        isoElement = isoMap_list[streetGridIndex];
                    }

                    if (isoElement != null && isoElement.mFogBorder > 5)
                    {
                        continue;
                    }

                    if ((null == isoElement && isoDataMap.newIsland) || (isoDataMap.newIsland || (isoElement != null && isoElement.dirty)))
                    {
                        mGoSpritesLoader.addGo(element, element.GetHashCode(), 0, 0, layer, element.mZDepth, streetGridIndex, (uint)freeIndex, false);
                    }
                }
            }
        }

        /// <summary>
        /// Lays tiles out 45 per row, 222 pixels apart horizontally and 126 vertically, starting at
        /// y = -21. For example, index 47 gives column 2 and row 1, so x = 444 and y = 105.
        /// </summary>
        public static void setBackgroundPositionByIndex(GO background, int index)
        {
            int xIndex = index % 45;
            int yIndex = index / 45;

            double x = 0 + xIndex * 222;
            double y = -21 + yIndex * 126;
            
            background.setPosition(x, y);
        }

        private void loadedAsset(TextureContainer asset, int refId, int x, int y, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, byte defaultColorTransformIndex, int subtype, float variationFrame, bool isVariation, string name, bool enabled)
        {
            // Sprite containers become static sprites. Other containers become a fixed frame when
            // flagged as a variation, with variationFrame truncated to int, and a full animation
            // otherwise.
            if (asset is SpriteContainer)
            {
                createDrawElement(asset, refId, x, y, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, name);
            }
            else if (isVariation)
            {
                createDrawElementVariation(asset, refId, x, y, subtype, (int)variationFrame, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, name);
            }
            else
            {
                createDrawElementAnimation(asset, refId, x, y, subtype, variationFrame, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, defaultColorTransformIndex, name, enabled);
            }
        }

        /// <summary>
        /// Puts a single static sprite into every tile its scaled rectangle overlaps.
        /// </summary>
        private void createDrawElement(TextureContainer asset, int refId, float posX, float posY, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, string name)
        {
            var spriteContainer = asset as SpriteContainer;
            TextureEntry textureEntry = spriteContainer.entry;
            float offsetX = spriteContainer.offset.x;
            float offsetY = spriteContainer.offset.y;

            float x, y;
            // The container offset is added after scaling, so it stays in unscaled pixels.
            calculatePosition(posX, posY, out x, out y);
            x += offsetX;
            y += offsetY;

            float width = textureEntry.size.x;
            float height = textureEntry.size.y;

            bool canBeIgnoredByMask = canDrawElementBeIgnoredByMask(layer, name);

            Array2dRange range = calculateRange(x, y, width, height);

            entries.applyToRange(range.beginX, range.beginY, range.endX, range.endY, mAddTileDrawElementSprite,
                                 refId, x, y, width, height, offsetX, offsetY, textureEntry, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, canBeIgnoredByMask);
        }

        /// <summary>
        /// Draws one fixed frame of an animation container as a static sprite. An out-of-range
        /// subtype falls back to 0, and a negative frame to 0. A frame past the end wraps, so frame
        /// 7 of 5 frames becomes 2. The frame offset, like the sprite offset, is not scaled.
        /// </summary>
        private void createDrawElementVariation(TextureContainer asset, int refId, float posX, float posY, int subtype, int variationFrame, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, string name)
        {
            AnimationContainer animationContainer = asset as AnimationContainer;
            if (subtype < 0 || subtype >= animationContainer.subtypes.Length)
            {
                subtype = 0;
            }

            AnimationContainer.Subtype.Frame[] frames = animationContainer.subtypes[subtype].frames;
            if (variationFrame < 0)
            {
                variationFrame = 0;
            }

            if (variationFrame >= frames.Length)
            {
                variationFrame %= frames.Length;
            }

            AnimationContainer.Subtype.Frame frame = frames[variationFrame];
            float frameOffsetX = frame.offset.x;
            float frameOffsetY = frame.offset.y;

            float x = posX * Configuration.render.displayScale + frameOffsetX + Configuration.render.displayOffsetX;
            float y = posY * Configuration.render.displayScale + frameOffsetY + Configuration.render.displayOffsetY;

            float width = frame.size.x;
            float height = frame.size.y;

            bool canBeIgnoredByMask = canDrawElementBeIgnoredByMask(layer, name);

            Array2dRange range = calculateRange(x, y, width, height);

            entries.applyToRange(range.beginX, range.beginY, range.endX, range.endY, mAddTileDrawElementSprite,
                                refId, x, y, width, height, frameOffsetX, frameOffsetY, 
                                 frame.entry, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, canBeIgnoredByMask);
        }

        /// <summary>
        /// The tile range comes from the bounds of the whole container moved to the display
        /// position, so every tile any frame may reach gets a copy of the animation.
        /// </summary>
        private void createDrawElementAnimation(TextureContainer asset, int refId, float posX, float posY, int subtype, float variationFrame, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, byte defaultColorTransformIndex, string name, bool enabled)
        {
            AnimationContainer animationContainer = asset as AnimationContainer;

            Rect bounds = new Rect();
            animationContainer.calculateBounds(ref bounds);

            float x = posX * Configuration.render.displayScale + Configuration.render.displayOffsetX;
            float y = posY * Configuration.render.displayScale + Configuration.render.displayOffsetY;
            bounds.x += x;
            bounds.y += y;

            Array2dRange range = calculateRange(ref bounds);

            entries.applyToRange(range.beginX, range.beginY, range.endX, range.endY, mAddTileDrawElementAnimation,
                                 refId, x, y, animationContainer, subtype, variationFrame, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, defaultColorTransformIndex, enabled);
        }

        /// <summary>
        /// Stores in one tile the part of a sprite that overlaps that tile, including the overlap
        /// margin. calculateClipValues yields the visible fractions of the sprite. The position is
        /// made relative to the tile origin plus the overlap, the size is scaled to the visible
        /// fraction, and the UVs are cut to the same fractions. For example, width 100 with left
        /// 0.2 and right 0.7 moves x by 20 and leaves width 50.
        /// </summary>
        private void addTileDrawElementSprite(ref Tile tile, int refId, float x, float y, float width, float height, float offsetX, float offsetY, TextureEntry entry, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, bool canBeIgnoredByMask)
        {
            DrawElementSprite drawElementSprite = new DrawElementSprite();
            drawElementSprite.drawElement.initialize(refId, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, canBeIgnoredByMask);

            float left = 0f, right = 0f, top = 0f, bottom = 0f;
            Bounds.calculateClipValues(x, y, width, height, ref tile.mScreenBounds, mOverlap, ref left, ref right, ref top, ref bottom);

            x += width * left - tile.mScreenBounds.x + mOverlap;
            y += height * top - tile.mScreenBounds.y + mOverlap;
            width *= right - left;
            height *= bottom - top; 
            drawElementSprite.sprite.initialize(x, y, width, height);

            UvRect uvRect = new UvRect(ref entry.uv, entry.flipped, left, right, top, bottom);
            drawElementSprite.sprite.sprite_.set(entry.page, ref uvRect);

            tile.mSprites.pushRef(ref drawElementSprite);

            if (!tile.dirty)
            {
                invalidateTileNoFadeIn(ref tile); // Don't fade in the changes due to fow unless the tile was dirty.
                tile.showIfDirty = true; // Elements are immediately shown only if the tile pretends to be dirty.
                                         // Elements that are added 2 frames after the tile was dirty, are faded in.
            }
        }

        /// <summary>
        /// Builds one clipped sprite per frame of the chosen subtype for this tile. Frame offsets
        /// stay relative to the animation position, which is kept in the sprite animation. This
        /// clip call takes no overlap margin.
        /// </summary>
        private void addTileDrawElementAnimation(ref Tile tile, int refId, float x, float y, AnimationContainer ac, int subtype, float variationFrame, int layer, int zIndex, int gridIdx, uint mainSpriteID, byte subSpriteID, byte defaultColorTransformIndex, bool enabled)
        {
            DrawElementAnimation drawElementAnimation = new DrawElementAnimation();
            
            AnimationContainer.Subtype sub = ac.subtypes[subtype];

            SpriteDepth[] sprites = new SpriteDepth[sub.frames.Length];  
            float left = 0f, right = 0f, top = 0f, bottom = 0f;
            for (int i = 0; i < sprites.Length; i++)
            {
                AnimationContainer.Subtype.Frame f = sub.frames[i];

                float frameOffsetX = f.offset.x;
                float frameOffsetY = f.offset.y;
                float width = f.entry.size.x;
                float height = f.entry.size.y;
                
                Bounds.calculateClipValues(x + frameOffsetX, y + frameOffsetY, width, height, ref tile.mScreenBounds, ref left, ref right, ref top, ref bottom);    
                frameOffsetX += width * left;
                frameOffsetY += height * top; 
                width *= right - left;
                height *= bottom - top;

                UvRect uvRect = new UvRect(ref f.entry.uv, f.entry.flipped, left, right, top, bottom);

                sprites[i].initialize(frameOffsetX, frameOffsetY, width, height);
                sprites[i].sprite_.set(f.entry.page, ref uvRect);
            }

            // Animations are never flagged as ignorable by the mask.
            drawElementAnimation.drawElement.initialize(refId, layer, zIndex, gridIdx, mainSpriteID, subSpriteID, false);
            // Disabled animations are initialized with 0 in place of 10.
            drawElementAnimation.spriteAnimation.initialize(x, y, enabled ? 10f : 0f, variationFrame, sprites);
            drawElementAnimation.defaultColorTransformIndex = defaultColorTransformIndex;

            tile.mAnimations.pushRef(ref drawElementAnimation);
            
            // As with sprites, a clean tile is invalidated without fade-in and shown at once.
            if (!tile.dirty)
            {
                invalidateTileNoFadeIn(ref tile);
                tile.showIfDirty = true;
            }
        }
    }
}
