using UnityEngine;

/// <summary>
/// Step button of the avatar creator: shows the background of the step's state (the step being
/// done, a step done, a step not reached yet, a step that cannot be chosen) and hides the others.
/// </summary>
public class SwitchAvatarStepButtons : MonoBehaviour
{
	public enum ButtonState { SELECT_ACTIVE, SELECT_COMPLETED, SELECT_LOCKED, SELECT_DEACTIVE }

	public GameObject activeBackground;
	public GameObject completedBackground;
	public GameObject lockedBackground;
	public GameObject deactiveBackground;

	public void activateBackground(ButtonState state)
	{
		setActive(activeBackground, state == ButtonState.SELECT_ACTIVE);
		setActive(completedBackground, state == ButtonState.SELECT_COMPLETED);
		setActive(lockedBackground, state == ButtonState.SELECT_LOCKED);
		setActive(deactiveBackground, state == ButtonState.SELECT_DEACTIVE);
	}

	private static void setActive(GameObject background, bool active)
	{
		if (background != null)
		{
			background.SetActive(active);
		}
	}
}
