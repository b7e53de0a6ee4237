/*
 * Declares ServerActionResultVO; all its members come from BaseServerActionResultVO.
 */
namespace com.alvoria.anno.communication {
	public class ServerActionResultVO : BaseServerActionResultVO {
	}
}
