/*
 * Declares TradeRouteVO; all its members come from BaseTradeRouteVO.
 */
namespace com.alvoria.anno.ship {
	public class TradeRouteVO : BaseTradeRouteVO {
	}
}
