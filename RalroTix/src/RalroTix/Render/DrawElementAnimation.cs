/*
 * An animated draw item that pairs a DrawElement with its sprite animation, a sort index and a
 * default colour transform index. It orders only by the wrapped element's sort key.
 */
using UnityEngine;

namespace RalroTix.Render
{
    public struct DrawElementAnimation
    {
        public DrawElement drawElement;
        public SpriteAnimation<SpriteDepth> spriteAnimation;
        public ushort sortIndex;
        public byte defaultColorTransformIndex;

        public static int Compare(ref DrawElementAnimation x, ref DrawElementAnimation y)
        {
            // sortIndex and the other fields play no part in the ordering.
            return DrawElement.Compare(ref x.drawElement, ref y.drawElement);
        }
    }
}
