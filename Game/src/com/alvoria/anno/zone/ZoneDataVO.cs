/*
 * Zone data value object that declares IExternalizable itself but adds no members.
 */
namespace com.alvoria.anno.zone {
	using com.alvoria.anno.component;
	using com.alvoria.anno.serialization;
	using FluorineFx.AMF3;
	using flash;


	public class ZoneDataVO : BaseZoneDataVO, IExternalizable {
		public ZoneDataVO() {
		}
	}
}
