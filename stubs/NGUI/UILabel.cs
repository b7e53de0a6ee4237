// Stand-in for NGUI's UILabel: keeps the text, font, line limit and colour, and measures the text with UIFont's fixed advance; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] UIFont mFont;
	[SerializeField] string mText = "";
	[SerializeField] bool mEncoding = true;
	[SerializeField] int mMaxLineCount = 0;
	[SerializeField] UIFont.SymbolStyle mSymbols = UIFont.SymbolStyle.Uncolored;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public UIFont font
	{
		get { return mFont; }
		set { mFont = value; }
	}

	/// <summary>
	/// The font's line height in pixels, or the label's height when it has no font.
	/// </summary>
	public int fontSize { get { return mFont != null ? mFont.size : Mathf.RoundToInt(cachedTransform.localScale.y); } }

	/// <summary>
	/// Whether colour tags in the text are read as colours (and take no room).
	/// </summary>
	public bool supportEncoding
	{
		get { return mEncoding; }
		set { mEncoding = value; }
	}

	public UIFont.SymbolStyle symbolStyle
	{
		get { return mSymbols; }
		set { mSymbols = value; }
	}

	/// <summary>
	/// The most lines shown; 0 shows them all.
	/// </summary>
	public int maxLineCount
	{
		get { return mMaxLineCount; }
		set { mMaxLineCount = value; }
	}

	/// <summary>
	/// The shown text's size in units of the line height (the label's scale is the line height in pixels).
	/// </summary>
	public override Vector2 relativeSize
	{
		get
		{
			Vector2 size = UIFont.measure(mText, mEncoding, mMaxLineCount);
			return new Vector2(Mathf.Max(size.x, 1f), Mathf.Max(size.y, 1f));
		}
	}
}
