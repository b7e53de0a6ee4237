// Stand-in for NGUI's UICheckbox: a checked state that a click toggles.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	[SerializeField] bool mChecked = true;

	public bool isChecked
	{
		get { return mChecked; }
		set { mChecked = value; }
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}
}
