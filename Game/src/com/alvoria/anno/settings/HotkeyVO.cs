/*
 * Declares HotkeyVO; all its members come from BaseHotkeyVO.
 */
namespace com.alvoria.anno.settings {
	public class HotkeyVO : BaseHotkeyVO {
	}
}
