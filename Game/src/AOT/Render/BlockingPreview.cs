/*
 * Wraps the UI's realtime blocking preview so a grid can show which areas around a street or
 * building placement are blocked or darkened. initFor, initForStreet and reset pass straight
 * through to the preview object. The three update methods share one sequence: return on a null
 * grid, prepare the block and dark cursor sprites, and render the blocked areas for the given
 * position or the selected building. They then copy both sprites' buffers into the grid's blocked
 * and darkened areas and reset its tint to opaque white.
 */
using UnityEngine;

using com.alvoria.anno.go;
using com.alvoria.anno.nlib;
using com.alvoria.anno.map.submaps;

using static com.alvoria.anno.global;

using RalroTix;

namespace AOT.Render
{
    public static class BlockingPreview
    {
        /// <summary>
        /// These properties re-read the global ui on every access rather than caching, so they
        /// follow whichever cursor and preview objects ui holds at that moment.
        /// </summary>
        private static SpriteLibExtended blockSprite { get { return (SpriteLibExtended)ui.mBlockcursor.mSprite; } }
        private static SpriteLibExtended darkSprite { get { return (SpriteLibExtended)ui.mAreaBlackBorderCursorFree.mSprite; } }

        private static RealtimeBlockingPreview realtimeBlockingPreview { get { return ui.mRealtimeBlockingPreview; } }

        public static void initFor(Building building)
        {
            realtimeBlockingPreview.initPreviewOfBlockedAreasAroundGridPosForBuilding(building);
        }

        public static void initForStreet()
        {
            realtimeBlockingPreview.initPreviewOfBlockedAreasAroundGridPosForStreet();
        }

        public static void reset()
        {
            realtimeBlockingPreview.resetPreviewOfBlockedAreas();
        }

        public static void updateStreet(Grid grid, int gridIndex)
        {
            if (grid == null) { return; }

            prepareSprites();

            realtimeBlockingPreview.renderBlockedAreasAroundGridPosForStreet(gridIndex);

            updateAreas(grid);
        }

        public static void updateBuilding(Grid grid, int gridIndex)
        {
            if (grid == null) { return; }

            prepareSprites();

            realtimeBlockingPreview.renderBlockedAreasAroundGridPosForBuilding(gridIndex);

            updateAreas(grid);
        }

        public static void updateCurrentBuilding(Grid grid)
        {
            if (grid == null) { return; }

            prepareSprites();

            realtimeBlockingPreview.renderBlockedAreasAroundGridPosForCurrentlySelectedBuilding();

            updateAreas(grid);
        }

        private static void prepareSprites()
        {
            blockSprite.prepareForRenderSubTypeAndFrameDirectCalls();
            darkSprite.prepareForRenderSubTypeAndFrameDirectCalls();
        }

        private static void updateAreas(Grid grid)
        {
            grid.updateBlockedAreas(blockSprite.getBufferForRenderSubTypeAndFrameDirectCalls());
            grid.updateDarkenedAreas(darkSprite.getBufferForRenderSubTypeAndFrameDirectCalls());
            grid.setTint(1f, 1f, 1f, 1f);
        }
    }
}
