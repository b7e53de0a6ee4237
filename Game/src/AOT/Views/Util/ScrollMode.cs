/*
 * Two scroll choices: go back to the top, or keep the current position.
 */
namespace AOT.Views.Util
{
	public enum ScrollMode
	{
		SCROLL_BACK_TO_TOP,
		KEEP_SCROLL_POSITION
	}
}
