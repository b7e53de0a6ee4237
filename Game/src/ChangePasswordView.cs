/*
 * Runs the change-password dialog. Three inputs are checked as the user types, the OK button is
 * enabled only when every check passes, and the change request goes through a mediator looked up
 * by name. The dialog closes after a successful change, or on back when no keyboard is open.
 */
using AOT.Gui;
using AOT.Mediators;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Util;
using UnityEngine;

public class ChangePasswordView : UiAnchorViewBehaviour
{
	public ExpanderCollapser expander;

	public UIInput oldPassword;

	public UIInput newPassword1;

	public UIInput newPassword2;

	public RegisterScreenView.ValidationVisualization validNewPassword1;

	public RegisterScreenView.ValidationVisualization validNewPassword2;

	public GameObject okButton;

	public GameObject okButtonBackground;

	private ChangePasswordMediator changePasswordMediator
	{
		get
		{
			return (ChangePasswordMediator)PureMVCBehaviour.facade.retrieveMediator("ChangePasswordMediator");
		}
	}

	public override void show()
	{
		// The fields are cleared and the change handlers re-run so validation and the OK button
		// match the empty inputs before the dialog expands.
		oldPassword.text = string.Empty;
		newPassword1.text = string.Empty;
		newPassword2.text = string.Empty;
		onOldPasswordChanged();
		onNewPassword1Changed();
		onNewPassword2Changed();
		checkOkButtonStatus();
		expander.expand();
	}

	public override void hide()
	{
		expander.collapse();
	}

	public void onOldPasswordChanged()
	{
		checkOkButtonStatus();
	}

	public void onNewPassword1Changed()
	{
		// Only requires a non-empty entry, then re-checks the second field against it.
		bool state = newPassword1.text.hasChars();
		validNewPassword1.updateState(state);
		onNewPassword2Changed();
	}

	public void onNewPassword2Changed()
	{
		// Valid only when the second entry is not empty and equals the first. Editing the first
		// field re-checks this one too.
		bool state = newPassword2.text.hasChars() && newPassword2.text == newPassword1.text;
		validNewPassword2.updateState(state);
		checkOkButtonStatus();
	}

	private bool isInputValid()
	{
		// Needs a non-empty old password plus both stored validation states.
		return oldPassword.text.hasChars() && validNewPassword1.isValid && validNewPassword2.isValid;
	}

	private void checkOkButtonStatus()
	{
		enableInput(isInputValid());
	}

	public void onChangePasswordClicked()
	{
		// Re-checks the inputs, so an invalid form sends nothing.
		if (!isInputValid())
		{
			return;
		}


		changePasswordMediator.changePassword(oldPassword.text, newPassword1.text, delegate(bool worked)
		{
			passwordChangeFinished(worked);
		});
	}

	public void onBackPressed()
	{
		bool visible = TouchScreenKeyboard.visible;
		// Back is ignored while any keyboard is visible or expanded.
		if (!visible && !oldPassword.isKeyboardExpanded && !newPassword1.isKeyboardExpanded && !newPassword2.isKeyboardExpanded)
		{
			UiView.CHANGE_PASSWORD_VIEW.requestHide();
		}
	}

	private void passwordChangeFinished(bool worked)
    {
		// A failed change leaves the dialog open.
		if(worked)
		   UiView.CHANGE_PASSWORD_VIEW.requestHide();
    }

	public void enableInput(bool enable)
	{
		okButton.enableInput(enable, okButtonBackground.name);
	}



}
