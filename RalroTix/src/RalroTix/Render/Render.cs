namespace RalroTix.Render
{
    /// <summary>
    /// The frame of the island renderer: initialize sets up the render texture pool the tiles
    /// draw into; each frame runs begin, the layers' update and draw, end and endFrame; cleanup
    /// gives the textures back. The engine stand-in has no graphics device, so the batches the
    /// layers hand over are counted, not shown.
    /// </summary>
    public static class Render
    {
        public static RenderTexturePool renderTexturePool;

        private static int sTileBudget;
        private static int sTilesRenderedThisFrame;
        private static int sQuadsThisFrame;
        private static bool sInFrame;
        private static bool sDithering = true;

        /// <summary>
        /// Render textures of width by height pixels, each cut into slotsX by slotsY tile slots;
        /// at most tileBudget tiles are rendered anew per frame.
        /// </summary>
        public static void initialize(int width, int height, int slotsX, int slotsY, int overlap, int tileBudget)
        {
            if (renderTexturePool != null)
            {
                renderTexturePool.clear();
            }
            renderTexturePool = new RenderTexturePool(width, height, slotsX, slotsY);
            sTileBudget = tileBudget;
        }

        public static void cleanup()
        {
            if (renderTexturePool != null)
            {
                renderTexturePool.clear();
                renderTexturePool = null;
            }
        }

        public static void begin()
        {
            sInFrame = true;
            sQuadsThisFrame = 0;
        }

        public static void end()
        {
            sInFrame = false;
        }

        public static void endFrame()
        {
            sTilesRenderedThisFrame = 0;
        }

        /// <summary>
        /// Sets the projection to screen pixels for the layers that follow.
        /// </summary>
        public static void setupPixelRendering()
        {
        }

        /// <summary>
        /// Dithering of the rendered tiles is turned off for good.
        /// </summary>
        public static void disableDithering()
        {
            sDithering = false;
        }

        /// <summary>
        /// True while this frame may still render another tile; counts it.
        /// </summary>
        internal static bool takeTileBudget()
        {
            if (sTilesRenderedThisFrame >= sTileBudget)
            {
                return false;
            }
            ++sTilesRenderedThisFrame;
            return true;
        }

        internal static void drawBatch(RenderBatcher.Batch batch)
        {
            if (sInFrame)
            {
                sQuadsThisFrame += batch.quads.Count;
            }
        }
    }
}
