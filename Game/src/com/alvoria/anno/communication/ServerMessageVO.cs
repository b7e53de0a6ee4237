/*
 * Declares ServerMessageVO; all its members come from BaseServerMessageVO.
 */
namespace com.alvoria.anno.communication {
	public class ServerMessageVO : BaseServerMessageVO {
	}
}
