/*
 * A static-sprite draw item that pairs a DrawElement with a Unity Sprite. It is ordered only by
 * the element's sort key.
 */
using UnityEngine;

namespace RalroTix.Render
{
    public struct DrawElementSprite
    {
        public DrawElement drawElement;
        public Sprite sprite;

        public static int Compare(ref DrawElementSprite x, ref DrawElementSprite y)
        {
            return DrawElement.Compare(ref x.drawElement, ref y.drawElement);
        }
    }
}
