/*
 * Declares BooleanVO; all its members come from BaseBooleanVO.
 */
namespace com.alvoria.anno.integration {
	public class BooleanVO : BaseBooleanVO {
	}
}
