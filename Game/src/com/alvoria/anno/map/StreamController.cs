/*
 * Offers an initIslandLoading call on a class that keeps no state.
 */
using flash.display;
using flash.events;
using flash.geom;



namespace com.alvoria.anno.map {
    public class StreamController
    {
        public StreamController() {
        }
        
        public void initIslandLoading () {
        }

    }
}
