// Stand-in for NGUI's UIInput: an input field that keeps its text and shows it (or the default text) on its label; no device keyboard.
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

	public UILabel label;
	public KeyboardType type = KeyboardType.Default;
	/// <summary>
	/// Colour of the label while the field is being typed in.
	/// </summary>
	public Color activeColor = Color.white;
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

	/// <summary>
	/// The return key: the text goes as "OnSubmit" to the screen holding the field (NGUI's event
	/// receiver, which a screen's prefab sets to it; here the field's object and those above it
	/// take the message), and the field loses the focus.
	/// </summary>
	public void submit()
	{
		for (Transform t = transform; t != null; t = t.parent)
		{
			t.gameObject.SendMessage("OnSubmit", mText, SendMessageOptions.DontRequireReceiver);
		}
		selected = false;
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

	void updateLabel()
	{
		if (label == null) return;
		label.text = (string.IsNullOrEmpty(mText) && !mSelected) ? mDefaultText : mText;
	}
}
