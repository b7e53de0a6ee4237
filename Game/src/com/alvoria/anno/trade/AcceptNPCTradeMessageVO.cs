/*
 * AcceptNPCTradeMessageVO adds no members to BaseAcceptNPCTradeMessageVO and only inherits.
 */
namespace com.alvoria.anno.trade {
	public class AcceptNPCTradeMessageVO : BaseAcceptNPCTradeMessageVO {
	}
}
