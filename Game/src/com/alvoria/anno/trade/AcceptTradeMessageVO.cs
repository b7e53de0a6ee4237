/*
 * AcceptTradeMessageVO is an empty subclass of BaseAcceptTradeMessageVO with no own members.
 */
namespace com.alvoria.anno.trade {
	public class AcceptTradeMessageVO : BaseAcceptTradeMessageVO {
	}
}
