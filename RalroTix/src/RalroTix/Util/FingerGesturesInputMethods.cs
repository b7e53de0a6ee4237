/*
 * Holds the long-press message name as a compile-time string constant.
 */
namespace RalroTix.Util
{
	public static class FingerGesturesInputMethods
	{
		public const string ON_LONG_PRESS = "OnLongPress";
	}
}
