/*
 * MonoBehaviour holding one inspector-assigned UISpriteBase named selection, with no behaviour of
 * its own.
 */
using UnityEngine;

public class ColorSelectionButtonHightlight : MonoBehaviour 
{
	public UISpriteBase selection;

	public ColorSelectionButtonHightlight ()
	{
	}
}
