using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// What a sprite draws: an atlas page and the texture coordinates on it. The draw methods put
    /// one quad into a RenderBatcher; positions and sizes are in map pixels and are multiplied by
    /// scale (the zoom) to give screen pixels.
    /// </summary>
    public struct TexturedQuad
    {
        public Texture mTexture;
        public UvRect mUv;

        public void set(Texture page, ref UvRect uv)
        {
            mTexture = page;
            mUv = uv;
        }

        public void set(Texture page, ref Rect uv, bool flipped)
        {
            mTexture = page;
            mUv = new UvRect(ref uv, flipped, 0f, 1f, 0f, 1f);
        }

        /// <summary>
        /// At (x, y), w by h pixels, unscaled.
        /// </summary>
        public void draw(RenderBatcher rb, Material material, ref Color color, float x, float y, float w, float h)
        {
            add(rb, material, ref color, x, y, w, h, 0f);
        }

        /// <summary>
        /// At (x, y) times scale, with depth as the quad's depth value.
        /// </summary>
        public void draw(RenderBatcher rb, Material material, ref Color color, float scale, float x, float y, float w, float h, float depth)
        {
            add(rb, material, ref color, x * scale, y * scale, w * scale, h * scale, depth);
        }

        /// <summary>
        /// Like the overload above, writing the depth into colour channel colIdx (0..3) of the mask
        /// the culling shader reads.
        /// </summary>
        public void draw(RenderBatcher rb, Material material, ref Color color, float scale, float x, float y, float w, float h, int colIdx, float depth)
        {
            Color masked = color;
            masked.r = colIdx == 0 ? depth : 0f;
            masked.g = colIdx == 1 ? depth : 0f;
            masked.b = colIdx == 2 ? depth : 0f;
            masked.a = colIdx == 3 ? depth : 0f;
            add(rb, material, ref masked, x * scale, y * scale, w * scale, h * scale, depth);
        }

        /// <summary>
        /// At (x + px, y + py) times scale, where (px, py) is a pivot offset.
        /// </summary>
        public void draw(RenderBatcher rb, Material material, ref Color color, float scale, float x, float y, float px, float py, float w, float h)
        {
            add(rb, material, ref color, (x + px) * scale, (y + py) * scale, w * scale, h * scale, 0f);
        }

        /// <summary>
        /// As above, with the colour's alpha multiplied by alpha.
        /// </summary>
        public void draw(RenderBatcher rb, Material material, ref Color color, float scale, float x, float y, float px, float py, float w, float h, float alpha)
        {
            Color faded = color;
            faded.a *= alpha;
            add(rb, material, ref faded, (x + px) * scale, (y + py) * scale, w * scale, h * scale, 0f);
        }

        /// <summary>
        /// As draw, with the quad also scaled by localScale around its own centre.
        /// </summary>
        public void drawScaleLocal(RenderBatcher rb, Material material, ref Color color, float scale, float x, float y, float px, float py, float w, float h, float localScale)
        {
            float cx = (x + px + w * 0.5f) * scale;
            float cy = (y + py + h * 0.5f) * scale;
            float sw = w * scale * localScale;
            float sh = h * scale * localScale;
            add(rb, material, ref color, cx - sw * 0.5f, cy - sh * 0.5f, sw, sh, 0f);
        }

        /// <summary>
        /// The part of the quad that lies on a tile: the quad at (x, y) times scale, clipped to the
        /// fractions left..right and top..bottom of its size, and placed in the tile (tileX, tileY,
        /// tileW, tileH) whose mask texture covers maskUv; the mask is what hides the parts behind
        /// the tile's own content.
        /// </summary>
        public void draw(RenderBatcher rb, Material material, ref Color color, float scale, float x, float y, float w, float h,
                         float left, float right, float top, float bottom,
                         float tileX, float tileY, float tileW, float tileH, ref Rect maskUv)
        {
            UvRect full = mUv;
            mUv = clip(ref full, left, right, top, bottom);
            add(rb, material, ref color, (x + w * left) * scale, (y + h * top) * scale, w * (right - left) * scale, h * (bottom - top) * scale, 0f);
            mUv = full;
        }

        private static UvRect clip(ref UvRect uv, float left, float right, float top, float bottom)
        {
            UvRect result = uv;
            if (!uv.flipped)
            {
                result.u0 = uv.u0 + (uv.u1 - uv.u0) * left;
                result.u1 = uv.u0 + (uv.u1 - uv.u0) * right;
                result.v0 = uv.v0 + (uv.v1 - uv.v0) * top;
                result.v1 = uv.v0 + (uv.v1 - uv.v0) * bottom;
            }
            else
            {
                result.u0 = uv.u0 + (uv.u1 - uv.u0) * top;
                result.u1 = uv.u0 + (uv.u1 - uv.u0) * bottom;
                result.v0 = uv.v0 + (uv.v1 - uv.v0) * left;
                result.v1 = uv.v0 + (uv.v1 - uv.v0) * right;
            }
            return result;
        }

        private void add(RenderBatcher rb, Material material, ref Color color, float x, float y, float w, float h, float depth)
        {
            var quad = new RenderBatcher.Quad();
            quad.screen = new Rect(x, y, w, h);
            quad.uv = mUv;
            quad.color = color;
            quad.depth = depth;
            rb.add(material, mTexture, ref quad);
        }
    }
}
