/*
 * Empty subclass of BaseAITradeDefinitionVO; typed lists of it are enumerated in flash.Object.
 */
namespace com.alvoria.anno.trade {
	public class AITradeDefinitionVO : BaseAITradeDefinitionVO {
	}
}
