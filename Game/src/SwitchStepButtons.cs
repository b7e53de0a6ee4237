using UnityEngine;

/// <summary>
/// Step indicator of a wizard: shows the background of the step's state (the step being done,
/// a step done, a step not reached yet) and hides the others.
/// </summary>
public class SwitchStepButtons : MonoBehaviour
{
	public enum ButtonState { SELECT_ACTIVE, SELECT_COMPLETED, SELECT_LOCKED }

	public GameObject activeBackground;
	public GameObject completedBackground;
	public GameObject lockedBackground;

	public void setState(ButtonState state)
	{
		setActive(activeBackground, state == ButtonState.SELECT_ACTIVE);
		setActive(completedBackground, state == ButtonState.SELECT_COMPLETED);
		setActive(lockedBackground, state == ButtonState.SELECT_LOCKED);
	}

	private static void setActive(GameObject background, bool active)
	{
		if (background != null)
		{
			background.SetActive(active);
		}
	}
}
