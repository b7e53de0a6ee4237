/*
 * Declares TradeRouteEntryVO; all its members come from BaseTradeRouteEntryVO.
 */
namespace com.alvoria.anno.ship {
	public class TradeRouteEntryVO : BaseTradeRouteEntryVO {
	}
}
