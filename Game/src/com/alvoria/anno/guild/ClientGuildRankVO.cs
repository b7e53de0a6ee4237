/*
 * Declares ClientGuildRankVO; all its members come from BaseClientGuildRankVO.
 */
namespace com.alvoria.anno.guild {
	public class ClientGuildRankVO : BaseClientGuildRankVO {
	}
}
