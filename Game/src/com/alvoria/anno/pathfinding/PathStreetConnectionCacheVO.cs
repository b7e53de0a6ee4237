/*
 * Declares the AMF3 IExternalizable contract on top of the base street connection cache object.
 */
using FluorineFx.AMF3;

namespace com.alvoria.anno.pathfinding
{
   public class PathStreetConnectionCacheVO : BasePathStreetConnectionCacheVO, IExternalizable
   {
      public PathStreetConnectionCacheVO()
      {
      }
   }
}
