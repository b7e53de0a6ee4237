/*
 * Concrete zone-initialization-ongoing message with no members of its own.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using FluorineFx.AMF3;
	using flash;


	public class ZoneInitializationOngoing : BaseZoneInitializationOngoing {
		public ZoneInitializationOngoing() {
		}
	}
}
