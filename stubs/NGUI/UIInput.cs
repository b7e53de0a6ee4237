// Stand-in for NGUI's UIInput: an input field that keeps its text, shows it (or the default text) on its label, takes typed text while selected and reports a submit; no device keyboard.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum KeyboardType
	{
		Default,
		ASCIICapable,
		NumbersAndPunctuation,
		URL,
		NumberPad,
		PhonePad,
		NamePhonePad,
		EmailAddress,
	}

	public delegate void OnSubmit(string inputString);

	public UILabel label;
	/// <summary>
	/// Longest text accepted; 0 for no limit.
	/// </summary>
	public int maxChars = 0;
	public KeyboardType type = KeyboardType.Default;
	/// <summary>
	/// Colour of the label while the field is being typed in.
	/// </summary>
	public Color activeColor = Color.white;
	public GameObject eventReceiver;
	public string functionName = "OnSubmit";
	public OnSubmit onSubmit;
	/// <summary>
	/// Closes the keyboard in the next frame, dropping the focus without a submit.
	/// </summary>
	public bool forceCancel = false;

	[SerializeField] string mDefaultText = "";
	string mText = "";
	bool mSelected = false;
	Color mDefaultColor = Color.white;

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			if (maxChars > 0 && mText.Length > maxChars) mText = mText.Substring(0, maxChars);
			updateLabel();
		}
	}

	/// <summary>
	/// Shown on the label while the text is empty and the field is not selected.
	/// </summary>
	public string defaultText
	{
		get { return mDefaultText; }
		set { mDefaultText = value ?? ""; updateLabel(); }
	}

	public bool selected
	{
		get { return mSelected; }
		set
		{
			if (value) UICamera.selectedObject = gameObject;
			else if (UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
		}
	}

	/// <summary>
	/// Whether the keyboard is up, which it is while the field is selected.
	/// </summary>
	public bool isKeyboardExpanded { get { return mSelected; } }

	public void blur()
	{
		selected = false;
	}

	public void focusAndSelect()
	{
		selected = true;
	}

	void Start()
	{
		updateLabel();
	}

	void Update()
	{
		if (forceCancel)
		{
			forceCancel = false;
			blur();
		}
	}

	void OnSelect(bool isSelected)
	{
		if (mSelected == isSelected || !enabled && isSelected) return;
		mSelected = isSelected;
		if (label != null)
		{
			if (isSelected)
			{
				mDefaultColor = label.color;
				label.color = activeColor;
			}
			else
			{
				label.color = mDefaultColor;
			}
		}
		updateLabel();
	}

	/// <summary>
	/// Typed text while selected: a backspace removes the last character, a return submits, anything else is added.
	/// </summary>
	void OnInput(string input)
	{
		if (!mSelected || !enabled || input == null) return;
		foreach (char c in input)
		{
			if (c == '\b')
			{
				if (mText.Length > 0) text = mText.Substring(0, mText.Length - 1);
			}
			else if (c == '\r' || c == '\n')
			{
				submit();
			}
			else if (c >= ' ' && (maxChars <= 0 || mText.Length < maxChars))
			{
				text = mText + c;
			}
		}
	}

	void submit()
	{
		if (onSubmit != null) onSubmit(mText);
		if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
		{
			eventReceiver.SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
		}
	}

	void updateLabel()
	{
		if (label == null) return;
		label.text = (string.IsNullOrEmpty(mText) && !mSelected) ? mDefaultText : mText;
	}
}
