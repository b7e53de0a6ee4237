using UnityEngine;

/// <summary>
/// A button that asks before it acts: the first click shows its confirm state, the second one
/// sends functionName (with the button's object) to the target and turns the button back. A
/// panel that shows other content resets it, so a half-confirmed action is dropped.
/// </summary>
public class ConfirmationButton : MonoBehaviour
{
	public GameObject normalState;
	public GameObject confirmState;
	public GameObject target;
	public string functionName;

	private bool mConfirming;

	public void OnClick()
	{
		if (!mConfirming)
		{
			setConfirming(true);
			return;
		}

		resetButton();
		if (!string.IsNullOrEmpty(functionName))
		{
			(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	public void resetButton()
	{
		setConfirming(false);
	}

	private void setConfirming(bool confirming)
	{
		mConfirming = confirming;
		if (normalState != null)
		{
			normalState.SetActive(!confirming);
		}
		if (confirmState != null)
		{
			confirmState.SetActive(confirming);
		}
	}
}
