/*
 * Declares GuildOverviewEntryVO; all its members come from BaseGuildOverviewEntryVO.
 */
namespace com.alvoria.anno.guild {
	public class GuildOverviewEntryVO : BaseGuildOverviewEntryVO {
	}
}
