using AOT.Gui;

using com.alvoria.anno.item;

using RalroTix.Gui;

using UnityEngine;

/// <summary>
/// Sits on an inventory item that is used on a building or ship: dragging it brings up the drag
/// handle with the item underneath the finger, a click brings it to the centre of the screen.
/// </summary>
public class DragHandleSpawnTrigger : MonoBehaviour
{
	private ItemVO mItem;
	private string mIconName;
	private bool mSpawnedInThisPress;

	public void setup(ItemVO item, string iconName)
	{
		mItem = item;
		mIconName = iconName;
		enabled = item != null;
	}

	public void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			mSpawnedInThisPress = false;
		}
	}

	public void OnDrag(Vector2 delta)
	{
		if (!mSpawnedInThisPress)
		{
			mSpawnedInThisPress = true;
			spawn(BuildingHandle.PositionMode.UNDERNEATH_FINGER);
		}
	}

	public void OnClick()
	{
		if (!mSpawnedInThisPress)
		{
			spawn(BuildingHandle.PositionMode.TRANSITIONING_TO_CENTER);
		}
	}

	private void spawn(BuildingHandle.PositionMode positionMode)
	{
		if (!enabled || mItem == null)
		{
			return;
		}
		UiView.DragHandle.requestShow(new BuildingHandle.DragHandleParams(transform.position, mIconName,
			AotGlobals.generalInputReader, positionMode, mItem));
	}
}
