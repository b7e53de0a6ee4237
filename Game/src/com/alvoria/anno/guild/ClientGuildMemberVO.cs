/*
 * Declares ClientGuildMemberVO; all its members come from BaseClientGuildMemberVO.
 */
namespace com.alvoria.anno.guild {
	public class ClientGuildMemberVO : BaseClientGuildMemberVO {
	}
}
