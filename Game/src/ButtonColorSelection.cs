using System;

using UnityEngine;

/// <summary>
/// One colour of the avatar creator's colour picker: a click hands its colour to onClicked.
/// </summary>
public class ButtonColorSelection : MonoBehaviour
{
	public Color color = Color.white;

	public Action<Color> onClicked;

	public void OnClick()
	{
		if (onClicked != null)
		{
			onClicked(color);
		}
	}
}
