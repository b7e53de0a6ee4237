/*
 * Converts a trade record into a new InterServerTradeVO by copying its amount, costs,
 * interServerId, tradeId and type members.
 */
using flash;
using FluorineFx.AMF3;
using RalroTix;


namespace com.alvoria.anno.trade {
	public sealed class TradeInfoVO: BaseTradeInfoVO {


		public com.alvoria.anno.interserver.data.vo.InterServerTradeVO toInterServerTradeVO() {
			return new com.alvoria.anno.interserver.data.vo.InterServerTradeVO(){amount = amount, costs = costs, interServerId = interServerId, tradeId = tradeId, type = type};
		}
	} // TradeInfoVO
	
} // com.alvoria.anno.trade
