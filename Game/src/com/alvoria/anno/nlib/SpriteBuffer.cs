/*
 * BitmapData subclass whose mScaledBitmap and mScaledBitmapRectangle return the buffer itself, so
 * code written against a separately scaled bitmap draws straight from this one; its width and
 * height properties report 0.
 */
using flash.geom;
using flash.filters;

namespace com.alvoria.anno.nlib
{
	public class SpriteBuffer
	: flash.display.BitmapData
    {
        public SpriteBuffer()
        {
        }

        // mScaledBitmap is just for direct media library compat.
        public flash.display.BitmapData mScaledBitmap
        {
            get
            {
                return this;
            }
        }

        public SpriteBuffer mScaledBitmapRectangle
        {
            get
            {
                return this;
            }
        }

        public double width
        {
            get
            {
                return 0;
            }
        }

        public double height
        {
            get
            {
                return 0;
            }
        }

        public void Rescale()
        {
        }
    }
}
