
/*
 * Empty subclass that adds nothing to BaseTradeListOwnVO.
 */
namespace com.alvoria.anno.trade
{
	public class TradeListOwnVO : BaseTradeListOwnVO
	{
		public TradeListOwnVO()
		{
		}
	}
}
