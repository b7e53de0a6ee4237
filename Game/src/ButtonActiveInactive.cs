using UnityEngine;

/// <summary>
/// A button shown either as usable or as greyed out: the active look takes clicks, the inactive
/// one does not.
/// </summary>
public class ButtonActiveInactive : MonoBehaviour
{
	public GameObject activeButton;
	public GameObject inactiveButton;

	public void setActive(bool active)
	{
		if (activeButton != null)
		{
			activeButton.SetActive(active);
		}
		if (inactiveButton != null)
		{
			inactiveButton.SetActive(!active);
		}
	}
}
