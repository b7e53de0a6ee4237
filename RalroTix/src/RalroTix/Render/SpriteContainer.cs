using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// A single image, drawn at offset from its owner's position.
    /// </summary>
    public class SpriteContainer : TextureContainer
    {
        public TextureEntry entry;
        public Vector2 offset;
    }
}
