using System;

using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// One image in a texture atlas page: where it is (uv), whether it is stored turned (flipped),
    /// and its size in pixels.
    /// </summary>
    [Serializable]
    public class TextureEntry
    {
        public Texture page;
        public Rect uv;
        public bool flipped;
        public Vector2 size;
    }
}
