/*
 * Declares ListVO; all its members come from BaseListVO.
 */
namespace com.alvoria.anno.integration {
	public class ListVO : BaseListVO {
	}
}
