namespace RalroTix.Render
{
    /// <summary>
    /// Where a tile is rendered to: a colour slot of its own and a quarter of a mask slot (one
    /// colour channel, colIdx 0..3, of a slot shared by four tiles) holding the depth of each of
    /// its pixels.
    /// </summary>
    public struct TileTarget
    {
        public struct MaskSlot
        {
            public RenderTexturePool.Slot entry;
            public int colIdx;
        }

        public bool allocated;
        public RenderTexturePool.Slot color;
        public MaskSlot mask;
    }
}
