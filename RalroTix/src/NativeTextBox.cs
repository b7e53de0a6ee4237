/*
 * Lays out a text-field API whose overloads all funnel into one private TextField that, as
 * written, returns the given text unchanged and reports a content height of zero. The public
 * overloads differ only in which defaults they supply. Those that return contentHeight ask for
 * auto-scaling; those that don't ask for none. The nested TextBox class and the rectangle
 * comparison hold a box's tag, area, text, style and line mode, but no shown method creates or
 * reads them.
 */
using UnityEngine;

public class NativeTextBox : MonoBehaviour {

	/// <summary>
	/// Per-box record: tag, style and line mode are fixed at construction, while area, text and the
	/// used flag stay writable.
	/// </summary>
	private class TextBox
	{
		public TextBox(int tag, Rect area, string text, GUIStyle style, bool multiline)
		{
			Tag = tag;
			Area = area;
			Text = text;
			Style = style;
			Multiline = multiline;

			// A box counts as used from the moment it is created.
			Used = true;
		}

		public int Tag { get; private set; }

		public GUIStyle Style { get; private set; }

		public bool Multiline { get; private set; }

		public Rect Area { get; set; }

		public string Text { get; set; }

		public bool Used { get; set; }
	}

	void Awake() {
	}

	/// <summary>
	/// Short form: no style, empty font name, font size 0, zero padding and no auto-scaling.
	/// </summary>
	public static string TextField(Rect area, string text, bool multiline, IPhoneKeyboardType type) {
		float contentHeight;
		return TextField(area, text, GUIStyle.none, string.Empty, 0f, new RectOffset(0, 0, 0, 0), multiline, false, type, out contentHeight);
	}

	/// <summary>
	/// Same defaults as above, but asks for auto-scaling and hands back the content height.
	/// </summary>
	public static string TextField(Rect area, string text, bool multiline, IPhoneKeyboardType type, out float contentHeight) {
		return TextField(area, text, GUIStyle.none, string.Empty, 0f, new RectOffset(0, 0, 0, 0), multiline, true, type, out contentHeight);
	}

	public static string TextField(Rect area, string text, GUIStyle style, string fontName, float fontSize, RectOffset padding, bool multiline, IPhoneKeyboardType type) {
		float contentHeight;
		return TextField(area, text, style, fontName, fontSize, padding, multiline, false, type, out contentHeight);
	}

	public static string TextField(Rect area, string text, GUIStyle style, string fontName, float fontSize, RectOffset padding, bool multiline, IPhoneKeyboardType type, out float contentHeight) {
		return TextField(area, text, style, fontName, fontSize, padding, multiline, true, type, out contentHeight);
	}

	/// <summary>
	/// Sets contentHeight to 0 and returns text as passed, so a null text comes back null.
	/// </summary>
	static string TextField(Rect area, string text, GUIStyle style, string fontName, float fontSize, RectOffset padding, bool multiline, bool autoScale, IPhoneKeyboardType type, out float contentHeight) {
		contentHeight = 0f;
		return text;
	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Compares x, y and width with float tolerance.
	/// </summary>
	static bool Approximately(Rect x, Rect y)
	{
		return Mathf.Approximately(x.x, y.x) && Mathf.Approximately(x.y, y.y) && Mathf.Approximately(x.width, y.width);
	}
}
