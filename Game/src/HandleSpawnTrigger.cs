using UnityEngine;

/// <summary>
/// A button that brings up a handle: dragging it brings the handle up underneath the finger, once
/// per press, and a click that did not drag brings it to the centre of the screen.
/// </summary>
public abstract class HandleSpawnTrigger : MonoBehaviour
{
	private bool mSpawnedInThisPress;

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

	protected abstract void spawn(BuildingHandle.PositionMode positionMode);
}
