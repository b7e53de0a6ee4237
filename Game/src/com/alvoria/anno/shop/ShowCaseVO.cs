/*
 * ShowCaseVO adds no members, so all its state comes from BaseShowCaseVO.
 */
namespace com.alvoria.anno.shop {
	public class ShowCaseVO : BaseShowCaseVO {
	}
}
