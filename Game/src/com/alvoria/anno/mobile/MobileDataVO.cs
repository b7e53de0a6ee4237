/*
 * Declares MobileDataVO; all its members come from BaseMobileDataVO.
 */
namespace com.alvoria.anno.mobile {
	public class MobileDataVO : BaseMobileDataVO {
	}
}
