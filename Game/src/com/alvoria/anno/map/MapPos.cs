/*
 * Plain data holder for a map view: zoom scale factor, scale index and a scroll position that
 * starts at 0, 0.
 */
using System;
using flash.display;
using flash.events;
using flash.geom;

namespace com.alvoria.anno.map {
    public class MapPos : flash.Object
    {
        public double mZoomScaleFactor;
        public int mScaleIndex;
        
        public double mScrollposX = 0;
        public double mScrollposY = 0;
        
        public MapPos()
        {
        }
    }
}
