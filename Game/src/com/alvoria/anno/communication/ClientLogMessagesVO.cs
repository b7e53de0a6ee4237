/*
 * Declares ClientLogMessagesVO; all its members come from BaseClientLogMessagesVO.
 */
namespace com.alvoria.anno.communication {
	public class ClientLogMessagesVO : BaseClientLogMessagesVO {
	}
}
