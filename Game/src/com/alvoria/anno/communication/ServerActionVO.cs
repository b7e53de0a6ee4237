/*
 * Declares ServerActionVO; all its members come from BaseServerActionVO.
 */
namespace com.alvoria.anno.communication {
	public class ServerActionVO : BaseServerActionVO {
	}
}
