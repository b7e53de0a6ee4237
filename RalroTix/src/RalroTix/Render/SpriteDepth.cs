namespace RalroTix.Render
{
    /// <summary>
    /// A sprite drawn into a tile together with its depth, so that it can be hidden behind what
    /// the tile shows in front of it.
    /// </summary>
    public struct SpriteDepth
    {
        public float x;
        public float y;
        public float width;
        public float height;
        public TexturedQuad sprite_;

        public void initialize(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
