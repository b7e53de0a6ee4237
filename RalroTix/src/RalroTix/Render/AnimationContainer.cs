using System;

using UnityEngine;

namespace RalroTix.Render
{
    /// <summary>
    /// Animations of one object, one per subtype (e.g. per direction or state), each a list of
    /// frames; a frame is an atlas entry drawn at its offset from the owner's position.
    /// </summary>
    public class AnimationContainer : TextureContainer
    {
        [Serializable]
        public class Subtype
        {
            [Serializable]
            public struct Frame
            {
                public TextureEntry entry;
                public Vector2 offset;
                public Vector2 size;
            }

            public Frame[] frames = new Frame[0];
        }

        public Subtype[] subtypes = new Subtype[0];

        /// <summary>
        /// Sets bounds to the rectangle covering every frame of every subtype, relative to the
        /// owner's position; an empty rectangle when there are no frames.
        /// </summary>
        public void calculateBounds(ref Rect bounds)
        {
            bool first = true;
            foreach (Subtype subtype in subtypes)
            {
                foreach (Subtype.Frame frame in subtype.frames)
                {
                    if (first)
                    {
                        bounds = new Rect(frame.offset.x, frame.offset.y, frame.size.x, frame.size.y);
                        first = false;
                    }
                    else
                    {
                        Bounds.extend(ref bounds, frame.offset.x, frame.offset.y, frame.size.x, frame.size.y);
                    }
                }
            }
            if (first)
            {
                bounds = new Rect();
            }
        }
    }
}
