/*
 * Base data item for a floating map element: it holds the element's grid position, the colour
 * choices floating elements can use and two font size codes.
 */
namespace com.alvoria.anno.map
{
	using com.alvoria.anno.cost;

	public class FloatingElementItem
	{
		public int gridPos;

		public enum FloatingElementColorTransforms
		{
			None,
			White,
			Red,
			Green
		}

		public const int FONT_SIZE_SMALL = 0;
		public const int FONT_SIZE_BIG = 1;

		public FloatingElementItem()
		{
		}

		/// <summary>
		/// Static shortcuts to the colour values, which showFlyout reads when it picks a flyout
		/// colour.
		/// </summary>
		public static FloatingElementItem.FloatingElementColorTransforms mWhite = FloatingElementItem.FloatingElementColorTransforms.White;
		public static FloatingElementItem.FloatingElementColorTransforms mRed = FloatingElementItem.FloatingElementColorTransforms.Red;
		public static FloatingElementItem.FloatingElementColorTransforms mGreen = FloatingElementItem.FloatingElementColorTransforms.Green;
	}

}
