using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// A graphic asset made of atlas entries: a single image (SpriteContainer) or animations
    /// (AnimationContainer).
    /// </summary>
    public abstract class TextureContainer : ScriptableObject
    {
    }
}
