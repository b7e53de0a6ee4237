using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// A quad of an atlas image at an offset (x, y) from its owner, width by height pixels.
    /// </summary>
    public struct Sprite
    {
        public float x;
        public float y;
        public float width;
        public float height;
        public TexturedQuad sprite_;

        /// <summary>
        /// The sprite's rectangle relative to its owner.
        /// </summary>
        public Rect bounds
        {
            get { return new Rect(x, y, width, height); }
        }

        public void initialize(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
