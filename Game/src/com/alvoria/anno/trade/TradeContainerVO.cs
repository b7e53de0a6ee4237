/*
 * TradeContainerVO inherits everything from BaseTradeContainerVO and adds nothing.
 */
namespace com.alvoria.anno.trade {
	public class TradeContainerVO : BaseTradeContainerVO {
	}
}
