/*
 * Shows an alert with a title, a message and a single confirm button whose background widens to
 * fit its label. setupAlert attaches a one-time click handler, fills the labels, resizes the
 * button background and its collider, then lays out the table again. After removeOkButton,
 * setOkButtonActive does nothing, so the button stays hidden. OnDestroy removes the registered
 * mediator only when that mediator still points at this instance.
 */
using System;
using UnityEngine;

public class AlertScreenOkView : UiViewBehaviour
{
	#region Constants

	public const float OK_BUTTON_HORIZONTAL_PADDING = 60f;

	#endregion

	#region Inspector fields

	public ButtonCallCallback alertOkButtonCallback;

	public UILabel alertTitle;
	public UILabel alertText;
	public UILabel alertButtonText;
	public GameObject alertOkButton;
	public GameObject alertOkButtonBackground;
	public BoxCollider alertOkButtonBoxCollider;
	public UITable alertTable;

	#endregion

	#region Private fields

	/// <summary>
	/// Starts at 0, so the first setupAlert records the background's starting x scale, which then
	/// serves as the minimum button width.
	/// </summary>
	private float mOkButtonInitialXScale;

	private bool mHasOkButton = true;

	#endregion

	#region Public methods

	public void setOkButtonActive(bool visible)
	{
		// Keeps a button removed by removeOkButton from being shown again.
		if (!mHasOkButton)
		{
			return;
		}

		alertOkButton.SetActive(visible);
		alertTable.Reposition();
	}

	public bool isOkButtonActive()
	{
		return alertOkButton.activeSelf;
	}

	public void removeOkButton()
	{
		mHasOkButton = false;
		alertOkButton.SetActive(false);
		alertTable.Reposition();
	}
	
	public void setupAlert(string title, string message, string buttonText, Action<string, GameObject> clickHandlerOk)
	{
		// Records the scale only while it is below 1, so later resizes do not replace the recorded
		// minimum unless the starting scale itself was below 1.
		if (mOkButtonInitialXScale < 1f)
		{
			mOkButtonInitialXScale = alertOkButtonBackground.transform.localScale.x;
		}

		alertOkButtonCallback.attachOneTimeClickHandler(clickHandlerOk, buttonText, alertOkButton);

		alertTitle.text = title;
		alertText.text = message;

		alertButtonText.text = buttonText;
		
		float textWidth = alertButtonText.getTextWidthInPixels();
		// Label width plus padding, but never narrower than the starting scale: a 40-pixel label
		// gives 100, and a starting scale of 150 keeps 150.
		float maxWidth = Math.Max(textWidth + OK_BUTTON_HORIZONTAL_PADDING, mOkButtonInitialXScale);

		// The collider gets the same vector as the scale, so the clickable area follows the new
		// width.
		alertOkButtonBoxCollider.size = alertOkButtonBackground.transform.localScale = new Vector3(maxWidth, alertOkButtonBackground.transform.localScale.y, alertOkButtonBackground.transform.localScale.z);
	
		alertTable.repositionNow = true;
		alertTable.Reposition();
	}

	#endregion

	#region Unity callbacks

	public override void show()
	{
		loadingRoot.SetActive(true);
	}

	public override void hide()
	{
		loadingRoot.SetActive(false);
	}

	public override void OnDestroy()
	{
		var alertScreenOkMediator = PureMVCBehaviour.facade.retrieveMediator("AlertScreenOkMediator") as global::AOT.Mediators.AlertScreenOkMediator;
		// Comparing viewComponent with this keeps an older instance from removing a mediator that
		// belongs to a newer view.
		if (alertScreenOkMediator != null && alertScreenOkMediator.viewComponent == this)
		{
			PureMVCBehaviour.facade.removeMediator("AlertScreenOkMediator");
		}
	}

	#endregion
}
