// Stand-in for NGUI's UICheckbox: a checked state that a click toggles, shown by its sprite, shared among a radio group, and reported to its listeners.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public UISprite checkSprite;
	/// <summary>
	/// Checkboxes under the same root form a radio group: checking one unchecks the others.
	/// </summary>
	public Transform radioButtonRoot;
	public bool optionCanBeNone = false;
	public GameObject eventReceiver;
	public string functionName = "OnActivate";
	public OnStateChange onStateChange;

	[SerializeField] bool mChecked = true;

	public bool isChecked
	{
		get { return mChecked; }
		set { Set(value); }
	}

	void Start()
	{
		if (checkSprite != null) checkSprite.alpha = mChecked ? 1f : 0f;
	}

	void OnClick()
	{
		if (enabled) isChecked = !isChecked;
	}

	void Set(bool state)
	{
		if (radioButtonRoot != null && !state && !optionCanBeNone) return;
		if (mChecked == state) return;

		if (radioButtonRoot != null && state)
		{
			foreach (UICheckbox cb in radioButtonRoot.GetComponentsInChildren<UICheckbox>())
			{
				if (cb != this && cb.radioButtonRoot == radioButtonRoot) cb.uncheck();
			}
		}
		mChecked = state;
		if (checkSprite != null) checkSprite.alpha = state ? 1f : 0f;
		if (onStateChange != null) onStateChange(state);
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
		{
			eventReceiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
		}
	}

	void uncheck()
	{
		bool keep = optionCanBeNone;
		optionCanBeNone = true;
		Set(false);
		optionCanBeNone = keep;
	}
}
