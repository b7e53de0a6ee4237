/*
 * Declares ClientGuildVO; all its members come from BaseClientGuildVO.
 */
namespace com.alvoria.anno.guild {
	public class ClientGuildVO : BaseClientGuildVO {
	}
}
