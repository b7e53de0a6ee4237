
/*
 * Empty subclass that adds nothing to BaseTradeListVO.
 */
namespace com.alvoria.anno.trade
{
	public class TradeListVO : BaseTradeListVO
	{
		public TradeListVO()
		{
		}
	}
}
