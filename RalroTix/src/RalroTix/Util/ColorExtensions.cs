/*
 * Packs a Color into a double and back, keeping 8 bits per RGB channel.
 */
using UnityEngine;

namespace RalroTix.Util
{
    public static class ColorExtensions
    {

        /// <summary>
        /// Channels are truncated, not rounded, into bytes in the low 24 bits and alpha is dropped,
        /// so (1, 0.5, 0) packs red 255 and green 127, and green unpacks as 127/255.
        /// </summary>
        public static double packColor(this Color color)
        {
            var r = color.r * 255f;
            var g = color.g * 255f;
            var b = color.b * 255f;
            return 2130706432 | (int)r << 16 | (int)g << 8 | (int)b;
        }

        public static Color unpackColor(this double f)
        {
            // Only the low 24 bits are read, and alpha always comes back as 1.
            var color32 = (int)f;
            var b = (color32 & 0x0000ff)      / 255f;
            var g = ((color32 & 0x00ff00) >> 8)  / 255f;
            var r = ((color32 & 0xff0000) >> 16) / 255f;
            return new Color(r, g, b, 1f);
        }
    }
}
