
/*
 * Empty subclass that adds nothing to BaseTradePlayerVO.
 */
namespace com.alvoria.anno.trade
{
	public class TradePlayerVO : BaseTradePlayerVO
	{
		public TradePlayerVO()
		{
		}
	}
}
