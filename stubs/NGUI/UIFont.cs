// Stand-in for NGUI's UIFont: a font of a given pixel size whose glyphs all advance half the line height; no glyph atlas.
using System.Text;
using UnityEngine;

public class UIFont : MonoBehaviour
{
	public enum SymbolStyle
	{
		None,
		Uncolored,
		Colored,
	}

	/// <summary>
	/// Advance of every glyph, as a fraction of the line height.
	/// </summary>
	public const float GLYPH_ADVANCE = 0.5f;

	[SerializeField] int mSize = 16;

	/// <summary>
	/// Line height in pixels.
	/// </summary>
	public int size
	{
		get { return mSize; }
		set { mSize = value; }
	}

	/// <summary>
	/// Size of the printed text in units of the line height: x is the widest line, y the number of lines.
	/// </summary>
	public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
	{
		return measure(text, encoding, 0);
	}

	/// <summary>
	/// Measures text in units of the line height, showing at most maxLines lines (0 shows all).
	/// With encoding, colour tags such as [ff0000] and [-] take no room.
	/// </summary>
	public static Vector2 measure(string text, bool encoding, int maxLines)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		string[] lines = (encoding ? StripSymbols(text) : text).Split('\n');
		int count = maxLines > 0 ? Mathf.Min(maxLines, lines.Length) : lines.Length;
		int widest = 0;
		for (int i = 0; i < count; ++i) widest = Mathf.Max(widest, lines[i].Length);
		return new Vector2(widest * GLYPH_ADVANCE, count);
	}

	/// <summary>
	/// The number of lines the text holds.
	/// </summary>
	public static int lineCount(string text)
	{
		return string.IsNullOrEmpty(text) ? 0 : text.Split('\n').Length;
	}

	/// <summary>
	/// Removes the colour tags ([rrggbb] and [-]) from the text.
	/// </summary>
	public static string StripSymbols(string text)
	{
		if (text == null) return null;
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; ++i)
		{
			if (text[i] == '[')
			{
				if (i + 2 < text.Length && text[i + 1] == '-' && text[i + 2] == ']') { i += 2; continue; }
				if (i + 7 < text.Length && text[i + 7] == ']' && isHex(text, i + 1, 6)) { i += 7; continue; }
			}
			sb.Append(text[i]);
		}
		return sb.ToString();
	}

	static bool isHex(string s, int start, int length)
	{
		for (int i = start; i < start + length; ++i)
		{
			if (!System.Uri.IsHexDigit(s[i])) return false;
		}
		return true;
	}
}
