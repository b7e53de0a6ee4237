using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// The texture coordinates of the four corners of a quad, from its top left (u0, v0) to its
    /// bottom right (u1, v1). A flipped atlas entry is stored turned by 90 degrees, so its screen x
    /// runs along the texture's v and its screen y along u.
    /// </summary>
    public struct UvRect
    {
        public float u0;
        public float v0;
        public float u1;
        public float v1;
        public bool flipped;

        public UvRect(float x, float y, float width, float height)
        {
            u0 = x;
            v0 = y + height;
            u1 = x + width;
            v1 = y;
            flipped = false;
        }

        /// <summary>
        /// The part of the entry's uv rectangle that a clipped quad shows: left and right are the
        /// fractions of the quad's width kept from the left edge, top and bottom those of its
        /// height kept from the top edge (0..1 each).
        /// </summary>
        public UvRect(ref Rect uv, bool flipped, float left, float right, float top, float bottom)
        {
            this.flipped = flipped;
            if (!flipped)
            {
                u0 = uv.x + uv.width * left;
                u1 = uv.x + uv.width * right;
                // Texture v runs upwards, screen y downwards.
                v0 = uv.y + uv.height * (1f - top);
                v1 = uv.y + uv.height * (1f - bottom);
            }
            else
            {
                // Turned entries: screen x follows v upwards, screen y follows u to the right.
                u0 = uv.x + uv.width * top;
                u1 = uv.x + uv.width * bottom;
                v0 = uv.y + uv.height * left;
                v1 = uv.y + uv.height * right;
            }
        }
    }
}
