/*
 * Keeps a 22-slot table of packed Color32 transforms for island rendering. Whenever a render-mode
 * flag is raised, it rebuilds a list of highlight entries that tie trees, fish and buildings on
 * the grid to a slot in that table. update clears the flags, switches to the other of two entry
 * lists, refills it and hands the result to the inherited texture update. Slot 20 is a
 * per-building override set by setBuildingSpecialColor and resetBuildingSpecialColor, each of
 * which pushes one entry and updates it in place. Slot 21 holds a packed wally transform,
 * referenced only after setWallyColorTransform stores a non-identity one.
 */
using UnityEngine;
using RalroTix;
using RalroTix.Render;
using com.alvoria.anno.go;
using com.alvoria.anno.gameobjects;
using flash;

namespace AOT.Render
{
    public class IslandColorTransform : ColorTransform
    {
        /// <summary>
        /// Set only by setWallyColorTransform; while false, getColorTransformIndexWally returns 0
        /// instead of the wally slot.
        /// </summary>
        private bool mIsWallySet;

        // number of tree colors supported
        static int numberOfTreeColors = 3;

        // number of fish colors supported
        static int numberOfFishColors = 4;

        // number of building colors supported
        static int numberOfBuildingColors = 13;

        /// <summary>
        /// How far, in pixels, the rendered island is shifted by the display offset: the larger of
        /// the two offsets of the render configuration, 0 without one. The island grid adds tiles
        /// to cover it, and the transform texture has a row for each of those tiles too.
        /// </summary>
        public static float offset
        {
            get
            {
                RalroTix.Render.Configuration.Render render = RalroTix.Render.Configuration.render;
                // Absolute values are compared, so displayOffsetX = -3 and displayOffsetY = 2 give
                // 3.
                return render == null ? 0f : Mathf.Max(Mathf.Abs(render.displayOffsetX), Mathf.Abs(render.displayOffsetY));
            }
        }

        protected override void initColorTransforms()
        {
            // Slot layout as the index helpers compute it: 0 is returned for no transform, 1-3
            // trees, 4-7 fish, 8-19 building render modes 1-12, 20 the selected-building override,
            // 21 the wally.
            mColorTransforms = new Color32[22];
            mColorTransforms[0].r = 16;
            mColorTransforms[0].g = 16;
            mColorTransforms[0].b = 16;
            mColorTransforms[0].a = 16;

            mColorTransforms[1].r = 64;
            mColorTransforms[1].g = 80;
            mColorTransforms[1].b = 64;
            mColorTransforms[1].a = 8;

            mColorTransforms[2].r = 160;
            mColorTransforms[2].g = 112;
            mColorTransforms[2].b = 80;
            mColorTransforms[2].a = 4;

            mColorTransforms[3].r = 160;
            mColorTransforms[3].g = 80;
            mColorTransforms[3].b = 80;
            mColorTransforms[3].a = 4;

            mColorTransforms[4].r = 16;
            mColorTransforms[4].g = 16;
            mColorTransforms[4].b = 16;
            mColorTransforms[4].a = 1;

            mColorTransforms[5].r = 16;
            mColorTransforms[5].g = 16;
            mColorTransforms[5].b = 16;
            mColorTransforms[5].a = 16;

            mColorTransforms[6].r = 240;
            mColorTransforms[6].g = 160;
            mColorTransforms[6].b = 80;
            mColorTransforms[6].a = 1;

            mColorTransforms[7].r = 160;
            mColorTransforms[7].g = 48;
            mColorTransforms[7].b = 0;
            mColorTransforms[7].a = 2;

            mColorTransforms[8].r = 32;
            mColorTransforms[8].g = 32;
            mColorTransforms[8].b = 16;
            mColorTransforms[8].a = 11;

            mColorTransforms[9].r = 112;
            mColorTransforms[9].g = 144;
            mColorTransforms[9].b = 80;
            mColorTransforms[9].a = 2;

            mColorTransforms[10].r = 80;
            mColorTransforms[10].g = 80;
            mColorTransforms[10].b = 48;
            mColorTransforms[10].a = 4;

            mColorTransforms[11].r = 48;
            mColorTransforms[11].g = 128;
            mColorTransforms[11].b = 128;
            mColorTransforms[11].a = 3;

            mColorTransforms[12].r = 128;
            mColorTransforms[12].g = 48;
            mColorTransforms[12].b = 128;
            mColorTransforms[12].a = 3;

            mColorTransforms[13].r = 16;
            mColorTransforms[13].g = 16;
            mColorTransforms[13].b = 16;
            mColorTransforms[13].a = 23;

            mColorTransforms[14].r = 64;
            mColorTransforms[14].g = 16;
            mColorTransforms[14].b = 16;
            mColorTransforms[14].a = 5;

            mColorTransforms[15].r = 48;
            mColorTransforms[15].g = 64;
            mColorTransforms[15].b = 16;
            mColorTransforms[15].a = 10;

            mColorTransforms[16].r = 16;
            mColorTransforms[16].g = 16;
            mColorTransforms[16].b = 16;
            mColorTransforms[16].a = 16;

            mColorTransforms[17].r = 11;
            mColorTransforms[17].g = 10;
            mColorTransforms[17].b = 5;
            mColorTransforms[17].a = 26;

            mColorTransforms[18].r = 18;
            mColorTransforms[18].g = 11;
            mColorTransforms[18].b = 10;
            mColorTransforms[18].a = 18;

            mColorTransforms[19].r = 20;
            mColorTransforms[19].g = 8;
            mColorTransforms[19].b = 12;
            mColorTransforms[19].a = 19;

            // These last two are special colors.
            // The next to the last one is used to highlight the selected building.
            // The last one is used to colorize the wally.
            mColorTransforms[20].r = 16;
            mColorTransforms[20].g = 16;
            mColorTransforms[20].b = 16;
            mColorTransforms[20].a = 16;

            mColorTransforms[21].r = 16;
            mColorTransforms[21].g = 16;
            mColorTransforms[21].b = 16;
            mColorTransforms[21].a = 16;
        }

        public void update(IsoElement[] isoElements, TileGrid tileGrid)
        {
            if (IsoElement.mRenderModTagChanged || Building.renderModeChanged)
            {
                // Both flags are cleared before the rebuild, so the next call does nothing unless
                // something raises one of them again.
                IsoElement.mRenderModTagChanged = false;
                Building.renderModeChanged = false;

                // Mark the current HighlightEntry list as dirty and build up a new one
                mCurrentHilightEntries = (mCurrentHilightEntries + 1) & 1;
                // The (x + 1) & 1 step alternates the list index between 0 and 1, so the list
                // built on the previous change stays in the other slot while this one is refilled.
                updateCurrentHilightEntries(isoElements, tileGrid);

                // The texture is updated from the freshly filled list, and whether that update
                // happened in place is passed on to the end step.
                bool updateInPosHasOccured = updateHilightTexture(tileGrid);

                updateHilightTextureEnd(updateInPosHasOccured);
            }
        }

        private void updateCurrentHilightEntries(IsoElement[] isoElements, TileGrid tileGrid)
        {
            // Only the current list is emptied; the other buffer keeps its entries.
            mHighLights[mCurrentHilightEntries].Length = 0;
            for (int gridIdx = 0, len = isoElements.Length; gridIdx < len; gridIdx++)
            {
                IsoElement isoElement = isoElements[gridIdx];
                if (isoElement != null)
                {
                    // One grid element can add both its free objects and its building, so a cell
                    // may produce several entries.
                    if (isoElement.mRenderModTag != 0 && isoElement.mFreeObjectContainer != null && isoElement.mFreeObjectContainer.mHidden == 0)
                    {
                        insertFreeObject(isoElement.mFreeObjectContainer, gridIdx, isoElement.mRenderModTag);
                    }
                    // Buildings are added whenever their render mode is nonzero, independent of
                    // the element's render-mod tag.
                    if (isoElement.mBuilding != null && isoElement.mBuilding.mRenderMode != 0)
                    {
                        insertBuilding(isoElement.mBuilding, gridIdx);
                    }
                }
            }
        }

        private void insertFreeObject(FreeObjectContainer freeObjectContainer, int gridIdx, int renderModTag)
        {
            // Capping at 3 keeps tree indices within 1-3 and fish indices within 5-7, so higher
            // tags never reach the building slots.
            if (renderModTag > 3)
            {
                renderModTag = 3;
            }

            Vector<FreeLandscape> gos = freeObjectContainer.getGOVector();
            for (int gosIdx = 0, len = gos.length; gosIdx < len; gosIdx ++)
            {
                GO curGo = gos[gosIdx];
                // Only trees and fish get a nonzero index; any other object in the container is
                // skipped by the check below.
                int colorTransformIndex = getColorTransformIndexFreeObject(curGo.getGOContainer().mTag, renderModTag);
                if (colorTransformIndex > 0)
                {
                    // The sprite id is the object's position in the container vector, and the
                    // reference id is its hash code.
                    addGoToHilight(curGo.GetHashCode(), colorTransformIndex, gridIdx, (uint) gosIdx, 0);
                }
            }
        }

        private void addGoToHilight(int refId, int colorTransformIndex, int gridIdx, uint spriteId, byte subspriteId)
        {
            HighlightEntry entry = new HighlightEntry();
            // New entries are marked dirty, while the in-place override entries built further down
            // are not.
            entry.dirty = true;
            entry.colorTransformIndex = colorTransformIndex;
            entry.drawElement.initialize(refId, IslandGrid.BUILDINGS_RENDER_LAYER, 0, gridIdx, spriteId, subspriteId, false);
            mHighLights[mCurrentHilightEntries].pushRef(ref entry);
        }

        public static int getColorTransformIndexFreeObject(int tag, int renderModTag)
        {
            // Stays 0 for objects that are neither trees nor fish, and for trees whose tag is 0 or
            // negative.
            int colorTransformIndex = 0;
            if ((tag & TagBits.tree.mBit) != 0)
            {
                // this is a tree
                if (renderModTag > 0)
                {
                    colorTransformIndex = renderModTag;
                }
            }
            else if ((tag & TagBits.fish.mBit) != 0)
            {
                // this is a fish
                if (renderModTag > 0)
                {
                    // A tag of 2 gives 2 + 1 + 3 = 6; a fish with tag 0 or below takes slot 4.
                    colorTransformIndex = renderModTag + 1 + numberOfTreeColors;
                }
                else
                {
                    colorTransformIndex = 1 + numberOfTreeColors;
                }
            }
            return colorTransformIndex;
        }

        private void insertBuilding(Building building, int gridIdx)
        {
            int colorTransformIndex = getColorTransformIndexBuilding(building.mRenderMode);
            if (colorTransformIndex > 0)
            {
                int refId = building.GetHashCode();
                addGoToHilight(refId, colorTransformIndex, gridIdx, IslandGrid.BuildingSpriteID, 0);
            }
        }  

        public int getColorTransformIndexBuilding(int renderMode)
        {
            int colorTransformIndex = 0;
            // Render modes outside 1-12 return 0, so insertBuilding adds no entry for them.
            if (renderMode > 0 && renderMode <= 12)
            {
                // renderMode 1 maps to 1 + 3 + 4 = 8, and renderMode 12 maps to 19.
                colorTransformIndex = renderMode + numberOfTreeColors + numberOfFishColors;
            }
            return colorTransformIndex;
        }

        private int getColorTransformIndexBuildingSpecial()
        {
            // 3 + 4 + 13 = 20, the next-to-last slot of the 22-entry table.
            return numberOfTreeColors + numberOfFishColors + numberOfBuildingColors;
        }

        private bool setBuildingSpecialColorTransform(Color32 colTransform)
        {
            // return true if it has changed
            bool hasChanged = false;
            int colorIndex = getColorTransformIndexBuildingSpecial();  // The next to last value in the list is special. It will be used to change the selected building's look.
            // All four channels are compared, so changing alpha alone still counts as a change.
            if (mColorTransforms[colorIndex].r != colTransform.r
                || mColorTransforms[colorIndex].g != colTransform.g
                || mColorTransforms[colorIndex].b != colTransform.b
                || mColorTransforms[colorIndex].a != colTransform.a)
            {
                mColorTransforms[colorIndex] = colTransform;
                hasChanged = true;
            }
            return hasChanged;
        }

        public void setBuildingSpecialColor(TileGrid tileGrid, Building building, ref Color32 colTransform)
        {
            setBuildingSpecialColorInternal(tileGrid, building, getColorTransformIndexBuildingSpecial(), ref colTransform);
        }

        public void resetBuildingSpecialColor(TileGrid tileGrid, Building building)
        {
            // Copies slot 0 into slot 20 and points the entry at index 0, the value the index
            // helpers return for no transform.
            setBuildingSpecialColorInternal(tileGrid, building, 0, ref mColorTransforms[ 0 ]);
        }
        
        private void setBuildingSpecialColorInternal(TileGrid tileGrid, Building building, int colIdx, ref Color32 colTransform)
        {
            // update mColorTransforms
            bool hasChanged = setBuildingSpecialColorTransform(colTransform);

            // Add the building as HilightEntry to the list
            int refId = building.GetHashCode();
            HighlightEntry entry = new HighlightEntry();
            // In this class, only updateCurrentHilightEntries empties the list, so each call here
            // appends another entry until the next rebuild.
            entry.dirty = false;
            entry.colorTransformIndex = colIdx;  // The next to last value in the list is special. It is used to change the selected building's look.
            // The grid index comes from the building itself rather than from a scan of iso
            // elements.
            entry.drawElement.initialize(refId, IslandGrid.BUILDINGS_RENDER_LAYER, 0, building.getBuildingGrid(), IslandGrid.BuildingSpriteID, 0, false);
            mHighLights[mCurrentHilightEntries].pushRef(ref entry);

            // update in place
            bool inPosHasOccured = inPlaceUpdateHilightEntry(tileGrid, ref entry, hasChanged);
            // The end step runs only when the in-place update reports that it touched the texture.
            if (inPosHasOccured)
            {
                updateHilightTextureEnd(inPosHasOccured);
            }
        }

        public bool isWallyColorTransformSet()
        {
            return mIsWallySet;
        }

        public void setWallyColorTransform(float redMul, float greenMul, float blueMul, float redAdd, float greenAdd, float blueAdd)
        {
            // An identity transform (all multipliers 1, all additions 0) only clears the flag and
            // leaves slot 21 unchanged.
            if (Mathf.Approximately(redMul, 1f) && Mathf.Approximately(greenMul, 1f) && Mathf.Approximately(blueMul, 1f) &&
                Mathf.Approximately(redAdd, 0f) && Mathf.Approximately(greenAdd, 0f) && Mathf.Approximately(blueAdd, 0f))
            {
                mIsWallySet = false;
            }
            else
            {
                mIsWallySet = true;

                int idx = getColorTransformIndexWally();  // The last value in the list is special. It is used to colorize the wally.
                // The largest of the three multipliers becomes a shared scale stored in alpha, and
                // each channel keeps only its ratio to that scale.
                float preAddMul = redMul;
                if (greenMul > preAddMul)
                {
                    preAddMul = greenMul; // NOTE: keeps the largest multiplier
                }
                if (blueMul > preAddMul)
                {
                    preAddMul = blueMul;
                }
                // The scale is truncated to sixteenths, so a largest multiplier of 1.5 gives 24.
                int preAddMulInt = (int) (preAddMul * 16f);
                mColorTransforms[idx].a = (byte) preAddMulInt;
                // The low part holds the addition times 15, truncated; the ratio is added in steps
                // of 16. With multipliers 1, 0.5, 0.5 and additions 0, alpha is 16, r is 16 and g
                // and b are 0.
                mColorTransforms[idx].r = (byte) ((byte) (redAdd * 15f) + (byte) (redMul * 16f / preAddMulInt) * 16);
                mColorTransforms[idx].g = (byte) ((byte) (greenAdd * 15f) + (byte) (greenMul * 16f / preAddMulInt) * 16);
                mColorTransforms[idx].b = (byte) ((byte) (blueAdd * 15f) + (byte) (blueMul * 16f / preAddMulInt) * 16);
            }
        }

        public int getColorTransformIndexWally()
        {
            // Returns 3 + 4 + 13 + 1 = 21 while a wally transform is set and 0 otherwise, so
            // callers get no transform after an identity call.
            return isWallyColorTransformSet() ? numberOfTreeColors + numberOfFishColors + numberOfBuildingColors + 1 : 0;  // The last values in the list are special. The last one is used to colorize the wally.
        }

        protected override Array2dRange getRangeFromHilightEntry(int gridIndex, TileGrid tileGrid)
        {
            // The cast throws if the grid passed in is not an IslandGrid.
            return ((IslandGrid)tileGrid).getRangeFromGridIndex(gridIndex);
        }
    }
}
