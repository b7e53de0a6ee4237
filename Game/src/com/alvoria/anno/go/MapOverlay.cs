/*
 * Builds a map overlay from a name in @global.mapOverlayGroup with type 10, OBJECTTYPE.MAPOVERLAY.
 * Unlike the other factories, it does not call setAnimation.
 */
namespace com.alvoria.anno.go
{
    using System.Runtime.CompilerServices;

    public class MapOverlay : GO
    {
        public static MapOverlay createFromString(string _levelObject_string)
        {
            int nr = @global.mapOverlayGroup.getNrFromName(_levelObject_string);
            MapOverlay overlay = new MapOverlay();
            overlay.initFromNr(@global.mapOverlayGroup, nr);
            overlay.setLevelEnumObjectType(10);
            return overlay;
        }
    }
}
