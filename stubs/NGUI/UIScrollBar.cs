// Stand-in for NGUI's UIScrollBar: the bar's sprites, its size and its position along the content.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public UISprite background;
	public UISprite foreground;

	float mScroll = 0f;
	float mSize = 1f;

	/// <summary>
	/// Where the shown part starts, from 0 to 1.
	/// </summary>
	public float scrollValue
	{
		get { return mScroll; }
		set { mScroll = Mathf.Clamp01(value); }
	}

	/// <summary>
	/// The shown part's share of the content, from 0 to 1.
	/// </summary>
	public float barSize
	{
		get { return mSize; }
		set { mSize = Mathf.Clamp01(value); }
	}
}
