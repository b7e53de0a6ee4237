/*
 * Keeps a lookup texture that gives each sprite of each tile a colour from mColorTransforms; the
 * texture is exposed to materials as _ColorTransform. A row is a tile id and a column is a
 * sprite's sort position within that tile. Highlights are kept in two lists, current and previous.
 * An update resets the tiles of highlights that vanished, repaints those whose transform changed
 * and paints new dirty ones, and updateHilightTextureEnd then uploads the texture. Subclasses
 * supply the colour table and the tile range each highlight covers.
 */
using UnityEngine;

namespace RalroTix.Render
{
    public abstract class ColorTransform
    {
        /// <summary>
        /// The texture has 256 columns. forceTileUpdate keeps columns 0 and 1 out of sprite use, so
        /// at most 254 sprites per tile get a colour.
        /// </summary>
        public const int COLOR_TRANSFORM_TEX_WIDTH = 254 + 2;
        // Hilight entry
        public struct HighlightEntry
        {
            public DrawElement drawElement;
            public int colorTransformIndex;
            /// <summary>
            /// True while the entry's tiles still need painting. removeAndUpdateOldTextureEntries
            /// clears it for refs found in both lists, and addNewTextureEntries paints the rest and
            /// clears it.
            /// </summary>
            public bool dirty;
        }

        /// <summary>
        /// mCurrentHilightEntries picks the current list and (mCurrentHilightEntries + 1) &amp; 1
        /// picks the previous one: with current 0 the previous is 1, and with current 1 it is 0.
        /// </summary>
        protected DynamicArray<HighlightEntry, PersistCopy, GrowExact, ShrinkNever>[] mHighLights;
        /// <summary>
        /// Bound once in the constructor, so applyToRange calls reuse one delegate instead of
        /// allocating a new one each time.
        /// </summary>
        readonly RefActionResult<bool, Tile, int, ulong, int> mApplyPixelToTile;

        protected Texture2D mTexture;
        /// <summary>
        /// Indexed by colour transform index; index 0 serves throughout as the cleared, default
        /// value.
        /// </summary>
        protected Color32[] mColorTransforms;
        protected int mCurrentHilightEntries;
        protected int mTextureHeight;

        protected abstract void initColorTransforms();
        protected abstract Array2dRange getRangeFromHilightEntry(int gridIndex, TileGrid tileGrid);

        protected ColorTransform()
        {
            // This runs from the base constructor before any subclass constructor body, so an
            // override must not rely on state set there.
            initColorTransforms();
            
            // Hilights (speed)
            mHighLights = new DynamicArray<HighlightEntry, PersistCopy, GrowExact, ShrinkNever>[2];
            mHighLights[0] = new DynamicArray<HighlightEntry, PersistCopy, GrowExact, ShrinkNever>(32);
            mHighLights[1] = new DynamicArray<HighlightEntry, PersistCopy, GrowExact, ShrinkNever>(32);
            mApplyPixelToTile = applyPixelToTile;
        }

        // INITIALIZING

        public void initialize(int numTiles)
        {
            // Each texture row holds one tile id, and the height comes from
            // M.nextPowerOfTwo(numTiles). mTexture stays null until initialize has run.
            mTextureHeight = M.nextPowerOfTwo(numTiles);
            initTransformTexture();
            initTransformTextureData();

            mCurrentHilightEntries = 0;
        }

        protected virtual void initTransformTexture()
        {
            mTexture = new Texture2D(COLOR_TRANSFORM_TEX_WIDTH, mTextureHeight, TextureFormat.ARGB32, false);
            // Point filtering stops a pixel from blending with its neighbours, which belong to
            // other sprites or tiles.
            mTexture.filterMode = FilterMode.Point;
        }

        protected void initTransformTextureData()
        {
            // Fills every pixel with colour index 0, then uploads the texture with Apply.
            for (uint j = 0; j < mTextureHeight; ++j)
            {
                for (int i = 0; i < COLOR_TRANSFORM_TEX_WIDTH; ++i)
                    setTransformTexturePixel(i, j, 0);
            }

            updateHilightTextureEnd(true);
        }

        protected virtual void setTransformTexturePixel(int sortIndex, uint tileId, int colorTransformIndex)
        {
            // The column is masked into 0 to 255, so a sortIndex of 257 lands in column 1.
            mTexture.SetPixel(sortIndex & 0xFF, (int)tileId, mColorTransforms[colorTransformIndex]);
        }

        // RENDER

        public void setColorTransformTexture(Material material)
        {
            material.SetTexture("_ColorTransform", mTexture);
        }

        // COLOR TRANSFORMS

        public int getNextColorIndex(int start, ulong key, int refId)
        {
            // Scans the current list from start and stops at the first entry whose sort key is not
            // below key or whose refId equals refId. It returns that index, or Length if no entry
            // stops the scan. getColorTransformIndex checks the refId again before using the
            // index.
            int length = mHighLights[mCurrentHilightEntries].Length;
            for ( ; start < length &&
                    mHighLights[mCurrentHilightEntries].array[start].drawElement.getSortKey() < key &&
                    refId != mHighLights[mCurrentHilightEntries].array[start].drawElement.refId; ++start) { }
            
            return start;
        }

        public int getColorTransformIndex(int colorIndex, int refId, int defaultTransformIndex)
        {
            var currentTransform = defaultTransformIndex;

            // Hilight?
            if (colorIndex >= 0 && colorIndex < mHighLights[mCurrentHilightEntries].Length)
            {
                if (mHighLights[mCurrentHilightEntries].array[colorIndex].drawElement.refId == refId)
                    currentTransform = mHighLights[mCurrentHilightEntries].array[colorIndex].colorTransformIndex;
            }

            return currentTransform;
        }

        public void getColorTransform(int colorTransformIndex, ref Color col)
        {
            // Color32 converts implicitly to Color here, scaling each byte into 0 to 1.
            col = mColorTransforms[colorTransformIndex];
        }
        
        public void getDefaultAnimColor(out Color col)
        {
            var defaultTransform = 0;
            col = mColorTransforms[defaultTransform];
        }

        protected bool updateHilightTexture(TileGrid tileGrid)
        {
            // The order matters. Removing first clears dirty on refs already in the previous list,
            // so addNewTextureEntries paints only the new ones, and new entries are painted after
            // reset ones so they win on shared pixels. No upload happens here; the caller passes
            // the result to updateHilightTextureEnd.
            var needsUpdate = false;

            // remove outdated entries from the old highlight and update corresponding tiles
            var changedRemoveOldEntries = removeAndUpdateOldTextureEntries(tileGrid);

            // go through new entries and add them to the texture
            var changedAddNewEntries = addNewTextureEntries(tileGrid);

            needsUpdate = needsUpdate || changedRemoveOldEntries;
            needsUpdate = needsUpdate || changedAddNewEntries;

            return needsUpdate;
        }

        protected virtual void updateHilightTextureEnd(bool needsUpdate)
        {
            if (needsUpdate)
                mTexture.Apply();
        }

        int searchRef(int refId)
        {
            int index = -1;

            int length = mHighLights[mCurrentHilightEntries].Length;
            for (int i = 0; i < length && index == -1; ++i)
            {
                if (mHighLights[mCurrentHilightEntries].array[i].drawElement.refId == refId)
                    index = i;
            }

            return index;
        }

        protected bool inPlaceUpdateHilightEntry(TileGrid tileGrid, ref HighlightEntry entry, bool hasColorUpdate)
        {
            var needsUpdate = false;
            var changedEntry = false;

            // search if ref already is in old entry list
            int index = searchRef(entry.drawElement.refId);
                        
            if (index == -1)
            {
                // Add to updated entries list
                mHighLights[mCurrentHilightEntries].pushRef(ref entry);
                index = mHighLights[mCurrentHilightEntries].Length - 1;
                changedEntry = true;
            }
            else if (mHighLights[mCurrentHilightEntries].array[index].colorTransformIndex != entry.colorTransformIndex)
            {
                mHighLights[mCurrentHilightEntries].array[index].colorTransformIndex = entry.colorTransformIndex;
                changedEntry = true;
            }
            else 
                changedEntry = hasColorUpdate;

            if (changedEntry)
                needsUpdate = updateHilightTexture(ref mHighLights[mCurrentHilightEntries].array[index], tileGrid);

            return needsUpdate;
        }

        bool removeAndUpdateOldTextureEntries(TileGrid tileGrid)
        {
            bool needsUpdate = false;

            // remove outdated entries from the old highlight and update corresponding tiles
            int prevEntries = ((mCurrentHilightEntries + 1) & 1);

            int length = mHighLights[prevEntries].Length;
            for (int i = 0; i < length; ++i)
            {
                // search if ref already is in updated entries list
                int index = searchRef(mHighLights[prevEntries].array[i].drawElement.refId);

                if (index == -1)
                {
                    // remove entry, then update 
                    mHighLights[prevEntries].array[i].colorTransformIndex = 0;
                    var changed = updateHilightTexture(ref mHighLights[prevEntries].array[i], tileGrid);

                    needsUpdate = needsUpdate || changed;
                }
                else
                {
                    // Only update tiles if color transform has changed
                    if (mHighLights[prevEntries].array[i].colorTransformIndex != mHighLights[mCurrentHilightEntries].array[index].colorTransformIndex)
                    {
                        var changed = updateHilightTexture(ref mHighLights[mCurrentHilightEntries].array[index], tileGrid);

                        needsUpdate = needsUpdate || changed;
                    }

                    mHighLights[mCurrentHilightEntries].array[index].dirty = false; // up to date now
                }
            }

            return needsUpdate;
        }

        bool addNewTextureEntries(TileGrid tileGrid)
        {
            bool needsUpdate = false;

            // go through dirty entries and update corresponding tiles
            int length = mHighLights[mCurrentHilightEntries].Length;
            for (int i = 0; i < length; ++i)
            {
                if (mHighLights[mCurrentHilightEntries].array[i].dirty)
                {
                    mHighLights[mCurrentHilightEntries].array[i].dirty = false;
                    var changed = updateHilightTexture(ref mHighLights[mCurrentHilightEntries].array[i], tileGrid);
                    needsUpdate = needsUpdate || changed;
                }
            }

            return needsUpdate;
        }

        bool updateHilightTexture(ref HighlightEntry entry, TileGrid tileGrid)
        {
            return updateHilightTexture(entry.drawElement.gridIdx, entry.drawElement.refId, entry.drawElement.getSortKey(), entry.colorTransformIndex, tileGrid);
        }

        protected bool updateHilightTexture(int gridIndex, int refId, ulong key, int colorTransformIndex, TileGrid tileGrid)
        {
            var range = getRangeFromHilightEntry(gridIndex, tileGrid);
            return tileGrid.entries.applyToRange(range.beginX, range.beginY, range.endX, range.endY, mApplyPixelToTile, refId, key, colorTransformIndex);
        }

        bool applyPixelToTile(ref Tile tile, int refId, ulong key, int colorTransformIndex)
        {
            var changed = false;
            var numSprites = tile.numSpritesRelevant();

            if (numSprites < 1) // no more sprites
                return false;

            // Find first sprite in texture
            int indexStartAfter;
            var sortIndex = tile.calculateSortIndexWithSpriteIndex(key, out indexStartAfter);
            if (indexStartAfter < 0)
                return false;

            if (refId != tile.getRefID(indexStartAfter)) // overlapping sprite ref, move one forward
            {
                indexStartAfter = tile.getNextIndex(indexStartAfter);
                ++sortIndex;
            }

            for (; indexStartAfter < tile.getEndIndex() && refId == tile.getRefID(indexStartAfter);
                   indexStartAfter = tile.getNextIndex(indexStartAfter))
            {
                setTransformTexturePixel(sortIndex, tile.id, colorTransformIndex);
                changed = true;
                ++sortIndex;
            }

            return changed;
        }

        public void forceTileUpdate(ref Tile tile)
        {
            bool needsUpdate = false;

            int maxColoredSprites = (COLOR_TRANSFORM_TEX_WIDTH - 2);

            int numSprites = tile.numSpritesRelevant();
            if (numSprites > maxColoredSprites) // 0 is used as total transparent and 1 is reserved for top layer
                numSprites = maxColoredSprites; // any further sprites are not colored (but can still be clicked)

            // Columns start at 2. A tile with 300 sprites is capped at 254 and fills columns 2 to
            // 255.
            for (int i = tile.getStartIndex(), j = 2; j < numSprites + 2 && i < tile.getEndIndex(); i = tile.getNextIndex(i), ++j)
            {
                int refId = tile.getRefID(i);
                int entry = searchRef(refId);
                var colorTransformIndex = 0;
                // Sprites whose ref is not highlighted get index 0.
                if (entry >= 0)
                    colorTransformIndex = mHighLights[mCurrentHilightEntries].array[entry].colorTransformIndex;

                setTransformTexturePixel(j, tile.id, colorTransformIndex);
                needsUpdate = true;
            }

            // Uploads only if a pixel was written, so a tile without sprites costs no Apply.
            updateHilightTextureEnd(needsUpdate);
        }
    }
}
