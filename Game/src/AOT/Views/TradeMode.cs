/*
 * Two trade directions: Buy is 0 and Sell is 1.
 */
namespace AOT.Views
{
	public enum TradeMode
	{
		Buy,
		Sell
	}
}
