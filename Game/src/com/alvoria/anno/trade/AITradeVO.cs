/*
 * AITradeVO declares nothing beyond BaseAITradeVO and inherits all its members.
 */
namespace com.alvoria.anno.trade {
	public class AITradeVO : BaseAITradeVO {
	}
}
