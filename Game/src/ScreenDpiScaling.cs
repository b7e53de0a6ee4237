using UnityEngine;

/// <summary>
/// How big the screen is in the hand: its dots per inch, whether it is a phone, and how much
/// touch distances scale against a screen of the reference density.
/// </summary>
public static class ScreenDpiScaling
{
	/// <summary>
	/// The density screens are designed for; devices that report none count as this.
	/// </summary>
	public const float REFERENCE_DPI = 160f;
	/// <summary>
	/// Screens with a smaller diagonal, in inches, are phones.
	/// </summary>
	public const float PHONE_MAX_DIAGONAL_INCHES = 7f;

	public static float getDpi()
	{
		return Screen.dpi > 0f ? Screen.dpi : REFERENCE_DPI;
	}

	public static bool isPhoneSize(float dpi)
	{
		float widthInches = Screen.width / dpi;
		float heightInches = Screen.height / dpi;
		return Mathf.Sqrt(widthInches * widthInches + heightInches * heightInches) < PHONE_MAX_DIAGONAL_INCHES;
	}

	/// <summary>
	/// The density against the reference one; phones and tablets scale alike, their zoom
	/// defaults differ instead.
	/// </summary>
	public static float getDpiScale(float dpi, bool isPhone)
	{
		return dpi / REFERENCE_DPI;
	}
}
