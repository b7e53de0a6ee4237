using System;

using UnityEngine;

/// <summary>
/// Calls a handler once when its button is clicked: the handler gets the button's caption and
/// the button. After the call the handler is gone until the next attach, so a double click does
/// not answer an alert twice.
/// </summary>
public class ButtonCallCallback : MonoBehaviour
{
	private Action<string, GameObject> mHandler;
	private string mButtonName;
	private GameObject mButton;

	/// <summary>
	/// Replaces a handler that has not been called yet.
	/// </summary>
	public void attachOneTimeClickHandler(Action<string, GameObject> handler, string buttonName, GameObject button)
	{
		mHandler = handler;
		mButtonName = buttonName;
		mButton = button;
	}

	/// <summary>
	/// The click closes the screen the button is on, then calls the handler (which may open the
	/// next one), as the back key does through the alert mediators.
	/// </summary>
	public void OnClick()
	{
		UiViewBehaviour view = gameObject.GetComponentInParent<UiViewBehaviour>();
		if (view != null)
		{
			AOT.Gui.UiViewExtensions.requestHide(view.viewDescription);
		}
		call();
	}

	/// <summary>
	/// Calls the attached handler as a click would; does nothing when none is attached.
	/// </summary>
	public void call()
	{
		var handler = mHandler;
		mHandler = null;
		if (handler != null)
		{
			handler(mButtonName, mButton);
		}
	}
}
