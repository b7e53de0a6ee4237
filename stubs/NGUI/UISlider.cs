// Stand-in for NGUI's UISlider: a value from 0 to 1, reported to its listeners when it changes.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float val);

	public OnValueChange onValueChange;

	[SerializeField] float rawValue = 1f;

	public float sliderValue
	{
		get { return rawValue; }
		set
		{
			float before = rawValue;
			rawValue = Mathf.Clamp01(value);
			if (before == rawValue) return;
			if (onValueChange != null) onValueChange(rawValue);
		}
	}
}
