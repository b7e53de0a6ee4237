/*
 * Declares ZoneStatusVO; all its members come from BaseZoneStatusVO.
 */
namespace com.alvoria.anno.serverstate {
	public class ZoneStatusVO : BaseZoneStatusVO {
	}
}
