/*
 * Declares ListTradesVO; all its members come from BaseListTradesVO.
 */
namespace com.alvoria.anno.communication {
	public class ListTradesVO : BaseListTradesVO {
	}
}
