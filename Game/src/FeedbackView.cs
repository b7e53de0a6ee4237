/*
 * Runs the feedback form. The send button appears only while feedback text is entered and the
 * email passes validation. Sending fires sendFeedbackRequested, and endSendFeedback handles the
 * result: failure brings the button back, while success resets the form and then shows the success
 * message or closes. close hides through the settings popup when the form was opened from there,
 * otherwise it hides itself, and in both cases it sends FEEDBACK_SCREEN_CLOSED.
 */
using AOT;
using AOT.Gui;
using AOT.Mediators;
using AOT.Views;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Network;
using UnityEngine;

public class FeedbackView : UiAnchorViewBehaviour
{

	public ExpanderCollapser expanderCollapser;

	public UICheckbox moodHappy;
	public UICheckbox moodNeutral;
	public UICheckbox moodSad;

	public TweenPosition acceptButton;

	internal Event sendFeedbackRequested;

	public float minDelayTimeForResponse = 1f;

	public UIInput feedbackInput;
	public UIInput emailInput;

	public ExpanderCollapser feedbackButtonExpander;
	public ExpanderCollapser successMessageExpander;

	/// <summary>
	/// Cleared by hide; close reads it to choose how to hide.
	/// </summary>
	internal bool showFromUiView = false;
	internal bool feedbackIsProcessed = false;

	public override void hide()
	{
		if(successMessageExpander != null)
		{
			successMessageExpander.collapse();
		}
		expanderCollapser.collapse();
		showFromUiView = false;
	}

	public override void show()
	{
		expanderCollapser.expand();
	}

	public override void Start()
	{
		base.Start();
		
		feedbackInput.defaultText = locaManager.getText("LAB", "youCanTypeHere");
		emailInput.defaultText = locaManager.getText("USI", "email");
	}

	public void onFeedbackChange()
	{
		feedbackButtonExpander.expandIf(!E.isNullOrEmpty(feedbackInput.text) && EmailValidator.isValid(emailInput.text));
	}

	public void closeFeedback()
	{
		// Close requests are ignored while the on-screen keyboard is visible.
		if(!TouchScreenKeyboard.visible)
		{
			close();
		}
	}

	public void onSendFeedbackClicked()
	{
		feedbackIsProcessed = true;
		// Stays collapsed while the request runs; endSendFeedback expands it again only on
		// failure.
		feedbackButtonExpander.collapse();
		sendFeedbackRequested.fire();
	}

	public void endSendFeedback(bool success)
	{
		if(!success)
		{
			// On failure the entered text and the feedbackIsProcessed flag stay as they are.
			feedbackButtonExpander.expand();
			return;
		}

		feedbackIsProcessed = false;
		feedbackInput.text = string.Empty;
		emailInput.text = string.Empty;

		feedbackButtonExpander.collapse();

		// The mood selection goes back to happy.
		moodHappy.isChecked = true;
		moodNeutral.isChecked = false;
		moodSad.isChecked = false;
		
		if(successMessageExpander != null)
		{
			successMessageExpander.expand();
			expanderCollapser.collapse();
		}
		else
		{
			close();
		}
	}

	private void close()
	{
		if(showFromUiView)
		{
			UiView.POPUP_SCREEN_SETTINGS.requestHide();
		}
		else
		{
			this.hide();
		}

		sendNotification("FEEDBACK_SCREEN_CLOSED");
	}
}
