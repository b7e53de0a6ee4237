/*
 * Holds per-layer state for splitting the map into 256 by 256 pixel segments: map size, start
 * position, segment counts, a grid of segment buffer elements and a dirty rectangle. The zoom is
 * static and shared by all layers.
 */
using flash;
using flash.display;
using flash.geom;

namespace com.alvoria.anno.nlib
{
   public class SegmentLayer : flash.Object
   {
      public const int mWidthSegment = 256;
      
      public const int mHeightSegment = 256;
      
      /// <summary>
      /// 8 is log2 of 256, so x &gt;&gt; 8 gives a segment index; for example 600 &gt;&gt; 8 = 2.
      /// </summary>
      public const int mWidthSegmentShift = 8;
      
      public const int mHeightSegmentShift = 8;
      
      public int mMapWidth = 0;
      
      public int mMapHeight = 0;
      
      public int mStartX = -1;
      
      public int mStartY = -1;
      
      public int mSegmentX = 1;
      
      public int mSegmentY = 1;
      
      /// <summary>
      /// Nested vectors form a two-dimensional grid that starts empty.
      /// </summary>
      public Vector<Vector<SegmentBackbufferElement>> mSegments = new Vector<Vector<SegmentBackbufferElement>>();
      
      public ClippingRectangle mDirtyRect = new ClippingRectangle();
      
      public Rectangle mTempRect = new Rectangle(0, 0, 0, 0);
      
      public Point mTempPos = new Point(0, 0);
      
      public SegmentLayer()
      {
      }
      
      public static Zoom mZoom = null;
      
      public virtual void UseInfluenceArea()
      {
      }
      
      public virtual void Redraw()
      {
      }
      
      public virtual bool calculateArea()
      {
         return false;
      }
      
      public virtual void finishUpdate()
      {
      }
      
      public virtual void CopyBuffer(BitmapData _backbuffer)
      {
      }
      
      public virtual void doStreamCheck()
      {
      }
   }
}
