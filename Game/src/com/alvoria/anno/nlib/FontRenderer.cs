/*
 * Declares text drawing onto a BitmapData back buffer at a point, centered, or tinted by a
 * ColorTransform, plus a static on-screen message call taking color, delay, vertical position in
 * percent and font size.
 */
using flash.display;
using flash.geom;

namespace com.alvoria.anno.nlib
{
    public class FontRenderer
    {
        public static FontRenderer mRenderTextSmallFont = new FontRenderer();

        public FontRenderer()
        {
        }

        public static void writeOnscreen(string text, int color, int delay, int topInPercent, int fontSize)
        {
        }

        public void writeCenter(BitmapData backBuffer, string renderText, int pixelX, int pixelY)
        {
        }

        public void writeCenterColor(BitmapData backBuffer, string renderText, int pixelX, int pixelY, ColorTransform colorTransForm)
        {
        }

        public void writeColor(BitmapData backBuffer, string renderText, int pixelX, int pixelY, ColorTransform colorTransForm)
        {
        }
    }
}
