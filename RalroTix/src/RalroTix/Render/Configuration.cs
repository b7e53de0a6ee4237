using System;

using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// Settings of the island renderer. render is used by every layer: map pixels are multiplied
    /// by displayScale and moved by the display offset to give display pixels.
    /// </summary>
    public class Configuration
    {
        [Serializable]
        public class Render
        {
            public float displayScale = 1f;
            public float displayOffsetX;
            public float displayOffsetY;

            /// <summary>
            /// A map position (e.g. the camera's, negated) in display pixels.
            /// </summary>
            public Vector2 applyDisplayScaleOffset(Vector2 position)
            {
                return new Vector2(position.x * displayScale + displayOffsetX, position.y * displayScale + displayOffsetY);
            }
        }

        /// <summary>
        /// Materials of the renderer, kept in the inspector with the island's other materials.
        /// </summary>
        [Serializable]
        public class Materials
        {
        }

        public static Render render = new Render();
    }
}
