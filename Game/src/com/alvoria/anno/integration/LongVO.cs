/*
 * Declares LongVO; all its members come from BaseLongVO.
 */
namespace com.alvoria.anno.integration {
	public class LongVO : BaseLongVO {
	}
}
