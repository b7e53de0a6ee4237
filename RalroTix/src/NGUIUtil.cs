using System.Globalization;
using UnityEngine;

using RalroTix;

/// <summary>
/// Helpers for NGUI widgets: number texts, text measuring and snapping to spring positions.
/// </summary>
public static class NGUIUtil
{
	/// <summary>
	/// The object that snaps and the trigger of the spring positions it snaps to.
	/// </summary>
	public class SnapObjectData
	{
		public Transform objectToSnap;
		public SpringPositionTrigger springPositionTrigger;
	}

	public static SnapObjectData retrieveSnapObjectData( GameObject objectToSnap )
	{
		return new SnapObjectData {
			objectToSnap = objectToSnap.transform,
			springPositionTrigger = objectToSnap.GetComponent<SpringPositionTrigger>()
		};
	}

	public static void setIntText( this UILabel label, long value )
	{
		label.text = value.ToString( CultureInfo.InvariantCulture );
	}

	/// <summary>
	/// Shows the value with three significant digits, e.g. 1234 as "1.23K".
	/// </summary>
	public static void setThreeDigitsText( this UILabel label, double value )
	{
		label.text = E.toThreeRoundedRelevantDigits( value );
	}

	/// <summary>
	/// Width of the label's shown text in pixels.
	/// </summary>
	public static float getTextWidthInPixels( this UILabel label )
	{
		return label.relativeSize.x * label.cachedTransform.localScale.x;
	}

	/// <summary>
	/// Whether the text has more lines than the label shows.
	/// </summary>
	public static bool isOverflowing( this UILabel label )
	{
		return label.maxLineCount > 0 && UIFont.lineCount( label.text ) > label.maxLineCount;
	}

	/// <summary>
	/// Sets the colour only when it differs, passing it by reference.
	/// </summary>
	public static void setColorRef( this UILabel label, ref Color color )
	{
		if ( label.color != color ) { label.color = color; }
	}

	/// <summary>
	/// Stops every spring of the array.
	/// </summary>
	public static void disableAll( this SpringPosition[] springPositions )
	{
		foreach ( SpringPosition sp in springPositions ) { sp.enabled = false; }
	}
}
