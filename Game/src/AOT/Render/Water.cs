using RalroTix.Render;

using UnityEngine;

namespace AOT.Render
{
    /// <summary>
    /// The sea under the islands: the water material over the whole screen, its texture tiled at
    /// the map's zoom and moved with the map, so the water scrolls along when the player pans.
    /// </summary>
    public class Water : ILayer
    {
        private readonly Material mMaterial;
        private readonly RenderBatcher mRenderBatcher = new RenderBatcher();
        private TexturedQuad mQuad;
        private Color mColor = Color.white;

        public bool hide { get; set; }

        public Water(Material material)
        {
            mMaterial = material;
        }

        /// <summary>
        /// Places the texture for this frame: one texel per map pixel at the current scale, shifted
        /// by the map offset.
        /// </summary>
        public void update(float scale, float x, float y, ref Rect screen)
        {
            Texture texture = mMaterial != null ? mMaterial.mainTexture : null;
            if (texture == null || texture.width <= 0 || texture.height <= 0 || scale <= 0f)
            {
                return;
            }
            float tileWidth = texture.width * scale;
            float tileHeight = texture.height * scale;
            Rect uv = new Rect((screen.x - x) / tileWidth, (screen.y - y) / tileHeight, screen.width / tileWidth, screen.height / tileHeight);
            mQuad.set(texture, ref uv, false);
        }

        public void draw(float scale, float x, float y, ref Rect screen)
        {
            if (hide || mQuad.mTexture == null)
            {
                return;
            }
            mQuad.draw(mRenderBatcher, mMaterial, ref mColor, screen.x, screen.y, screen.width, screen.height);
            mRenderBatcher.endRendering();
        }
    }
}
