/*
 * Zone request message whose constructor fills listOfCachedMaps with the cached zone data from
 * IslandCache.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public class GetZoneMessageVO : BaseGetZoneMessageVO {
		public GetZoneMessageVO() {
			listOfCachedMaps = com.alvoria.anno.serverstate.IslandCache.getCachedZoneData();
		}
	}
}
