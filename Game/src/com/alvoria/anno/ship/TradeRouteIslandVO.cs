/*
 * Declares TradeRouteIslandVO; all its members come from BaseTradeRouteIslandVO.
 */
namespace com.alvoria.anno.ship {
	public class TradeRouteIslandVO : BaseTradeRouteIslandVO {
	}
}
