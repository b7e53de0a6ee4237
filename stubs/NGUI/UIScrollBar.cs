// Stand-in for NGUI's UIScrollBar: the bar's sprites.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
	public UISprite background;
	public UISprite foreground;
}
