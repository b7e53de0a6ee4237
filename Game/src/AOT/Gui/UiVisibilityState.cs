/*
 * Two-value visibility state: SHOW is 0 and HIDE is 1.
 */
namespace AOT.Gui
{
	public enum UiVisibilityState
	{
		SHOW,
		HIDE
	}
}
