
/*
 * Empty subclass that adds nothing to BaseTradeExecutionDataVO.
 */
namespace com.alvoria.anno.trade
{
	public class TradeExecutionDataVO : BaseTradeExecutionDataVO
	{
		public TradeExecutionDataVO()
		{
		}
	}
}
