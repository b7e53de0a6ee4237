/*
 * Declares SettingsVO; all its members come from BaseSettingsVO.
 */
namespace com.alvoria.anno.settings {
	public class SettingsVO : BaseSettingsVO {
	}
}
