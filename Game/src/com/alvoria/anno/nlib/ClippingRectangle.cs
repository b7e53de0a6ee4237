/*
 * Plain holder for integer min and max bounds of a rectangle, all starting at zero.
 */
namespace com.alvoria.anno.nlib
{
   public class ClippingRectangle
   {
      public int minX;
      
      public int minY;
      
      public int maxX;
      
      public int maxY;
      
      public ClippingRectangle()
      {
      }
   }
}
