/*
 * GeneralTradeMessageVO declares no members beyond those of its base class.
 */
namespace com.alvoria.anno.trade {
	public class GeneralTradeMessageVO : BaseGeneralTradeMessageVO {
	}
}
