/*
 * Declares GuildSettingsVO; all its members come from BaseGuildSettingsVO.
 */
namespace com.alvoria.anno.settings {
	public class GuildSettingsVO : BaseGuildSettingsVO {
	}
}
