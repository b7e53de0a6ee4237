// Stand-in for NGUI's UISlider: a value from 0 to 1, optionally in steps, reported to its listeners when it changes.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float val);

	/// <summary>
	/// Number of positions the value snaps to; below 2 it moves freely.
	/// </summary>
	public int numberOfSteps = 0;
	public GameObject eventReceiver;
	public string functionName = "OnSliderChange";
	public OnValueChange onValueChange;

	[SerializeField] float rawValue = 1f;

	public float sliderValue
	{
		get { return snap(rawValue); }
		set
		{
			float before = sliderValue;
			rawValue = Mathf.Clamp01(value);
			float after = sliderValue;
			if (before == after) return;
			if (onValueChange != null) onValueChange(after);
			if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
			{
				eventReceiver.SendMessage(functionName, after, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	float snap(float val)
	{
		if (numberOfSteps < 2) return val;
		float steps = numberOfSteps - 1;
		return Mathf.Round(val * steps) / steps;
	}
}
