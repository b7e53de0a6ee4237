/*
 * CreateTradeMessageVO inherits all of BaseCreateTradeMessageVO and declares nothing itself.
 */
namespace com.alvoria.anno.trade {
	public class CreateTradeMessageVO : BaseCreateTradeMessageVO {
	}
}
