/*
 * Declares GuildMemberOverviewEntryVO; all its members come from BaseGuildMemberOverviewEntryVO.
 */
namespace com.alvoria.anno.guild {
	public class GuildMemberOverviewEntryVO : BaseGuildMemberOverviewEntryVO {
	}
}
