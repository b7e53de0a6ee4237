/*
 * Receives a Unity Color as it is selected, then a separate argument-free confirmation call.
 */
using UnityEngine;

public interface IAvatarColorCallback
{
	void selectedColor(Color color);

	void confirmedColor();
}
