/*
 * StreetEraseListVO adds no members to BaseStreetEraseListVO and only inherits its base.
 */
namespace com.alvoria.anno.street {
	public class StreetEraseListVO : BaseStreetEraseListVO {
	}
}
