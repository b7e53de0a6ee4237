/*
 * Declares GuildOverviewVO; all its members come from BaseGuildOverviewVO.
 */
namespace com.alvoria.anno.guild {
	public class GuildOverviewVO : BaseGuildOverviewVO {
	}
}
