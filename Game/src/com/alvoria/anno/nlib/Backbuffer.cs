/*
 * Holds the renderer's drawing state entirely in static members, so every caller shares one set.
 * That set is the target BitmapData, a zoom, clipping bounds, a redirect bitmap with its offset,
 * the list of segment layers and the layer currently selected. The static methods cover buffer
 * setup, clipping, locking, drawing primitives, segment-layer redraw and update-area handling, and
 * stream checks.
 */
using flash;
using flash.display;
using flash.geom;

namespace com.alvoria.anno.nlib
{
   public class Backbuffer : flash.Object
   {
      /// <summary>
      /// Being const, its value is compiled into every place that reads it, so changing it needs a
      /// rebuild of those callers.
      /// </summary>
      public const bool ACTIVATE_SEGMENTBUFFER = true;
      
      public Backbuffer()
      {
      }
      
      public static BitmapData mBackBuffer = null;
      
      public static Zoom mZoom = null;
      
      /// <summary>
      /// Clipping is kept as minimum and maximum corners, not as a position and size, which matches
      /// the parameter names of SetClippingXYWH.
      /// </summary>
      public static int mClipMinX = 0;
      
      public static int mClipMinY = 0;
      
      public static int mClipMaxX = 0;
      
      public static int mClipMaxY = 0;
      
      /// <summary>
      /// One Point is created when the class loads. Changing its coordinates changes them for every
      /// reader, because they all hold the same reference.
      /// </summary>
      public static Point mRedirectToBitmapOffset = new Point(0, 0);
      
      public static BitmapData mRedirectToBitmapBitmap = null;
      
      /// <summary>
      /// Starts null until something assigns it, so readers must not assume a layer list exists.
      /// </summary>
      public static Vector<SegmentLayer> mSegmentLayer = null;
      
      /// <summary>
      /// Starts null, meaning no segment layer is selected.
      /// </summary>
      public static SegmentLayer mCurrentSegmentationLayer = null;
      
      public static int mSpriteWasSuccesfullyStreamed = 0;
      
      public static void Init(int _w, int _h, bool _transparent)
      {
      }
      
      public static void initSegmentBuffer()
      {
      }
      
      public static void RedrawAllSegmentLayer()
      {
      }
      
      public static void RedrawSegmentLayer(int _layer)
      {
      }
      
      public static void SetClippingXYWH(int _minX, int _minY, int _maxX, int _maxY)
      {
      }
      
      public static void SetDefaultClipping()
      {
      }
      
      public static void Lock()
      {
      }
      
      public static void Unlock()
      {
      }
      
      public static int GetWidth()
      {
         return 0;
      }
      
      public static int GetHeight()
      {
         return 0;
      }
      
      public static void resetCurrentSegmentLayer()
      {
      }
      
      public static void setSegmentLayer(int _layer)
      {
      }
      
      public static void markSegmentsAsDirty(SpriteLibContainer mSpriteLibContainer, int _subType, int _frame, int _x, int _y)
      {
      }
      
      public static void CopyPixelsToSegments(SpriteLibContainer mSpriteLibContainer, int _subType, int _frame, int _x, int _y)
      {
      }
      
      public static void copyPixels(BitmapData _bitmapData, Rectangle _rect, Point _position, bool _mergeAlpha)
      {
      }
      
      public static void draw(BitmapData _bitmapData, Matrix _matrix, ColorTransform _colorTransform, string _blendMode_string, Rectangle _rect)
      {
      }
      
      public static void drawDirect(BitmapData _bitmapData, int _x, int _y, ColorTransform _colorTransform)
      {
      }
      
      public static void fillRect(double _sx, double _sy, double _w, double _h, int _color)
      {
      }
      
      public static void drawRectPixel(double _sx, double _sy, double _size, int _color)
      {
      }
      
      public static void drawDottedCircle(double x0, double y0, double radius, int _steps, int _thickness, int _color)
      {
      }
      
      public static void drawDottedLine(double _sx, double _sy, double _dx, double _dy, int _steps, int _thickness, int _color)
      {
      }
      
      public static bool isThereASegmentationUpdateArea()
      {
         return false;
      }
      
      public static void getSegmentationUpdateArea(ClippingRectangle _destRect)
      {
      }
      
      public static void doStreamCheck()
      {
      }
      
      public static bool calculateSegmentationUpdateArea()
      {
         return false;
      }
      
      public static void finishSegmentationUpdate()
      {
      }
      
      public static void copyFromSegmentBuffer(int _layer)
      {
      }
   }
}
