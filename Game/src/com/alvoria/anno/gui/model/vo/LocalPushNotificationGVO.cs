/*
 * Carries one local push notification: a type code, a duration, and the island and sector it
 * refers to, all set by the constructor.
 */
namespace com.alvoria.anno.gui.model.vo
{
	using flash;
	
    public class LocalPushNotificationGVO : Object
    {
        /// <summary>
        /// The only type code defined here.
        /// </summary>
        public const int TYPE_EXPLORATION = 1;

		public int type;

        public double duration;

        public int referenceIsland;

        public int referenceSector;

        public LocalPushNotificationGVO(int _type, double _duration, int _islandId, int _sectorId)
        {
            this.type = _type;
            this.duration = _duration;
            this.referenceIsland = _islandId;
            this.referenceSector = _sectorId;
        }
    }
}
