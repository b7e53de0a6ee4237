/*
 * DeleteTradeMessageVO adds nothing to BaseDeleteTradeMessageVO and relies on it entirely.
 */
namespace com.alvoria.anno.trade {
	public class DeleteTradeMessageVO : BaseDeleteTradeMessageVO {
	}
}
