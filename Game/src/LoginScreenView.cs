/*
 * Collects an email and password for login. The submit button is enabled only after both fields
 * have been edited since the last reset, the password is non-empty and the email is valid.
 * tryLogin copies the input into the mediator's static buffers, then either raises
 * loginDataEntered or shows an error alert. Register, forgotten password and login data are passed
 * on through internal delegates that other code assigns. askUser opens an input alert and blocks
 * this view's input until the alert is answered or cancelled.
 */
using AOT;
using AOT.Gui;
using AOT.Mediators;
using RalroTix;
using RalroTix.Error;
using RalroTix.Gui;
using RalroTix.Network;
using UnityEngine;
using RalroTix.Util;

public class LoginScreenView : UiViewBehaviour
{
	private const string TITLE = "Title";
	private const string CONFIRM = "Confirm";
	private const string CANCEL = "Cancel";
	private const string BACKGROUND_NAME = "Background";
	private const string EMAIL_LABEL = "youTypeHere";

	private string mFallbackEmailText;
	private string mFallbackPasswordText;

	private bool mFallbackEmailTextChanged;
	private bool mFallbackPasswordTextChanged;

	public UIInput email;
	public UIInput uPlayPassword;
	public GameObject submitButton;

	private LoginScreenMediator mediator
	{
		get { return (LoginScreenMediator)PureMVCBehaviour.retrieveMediator("LoginScreenMediator"); }
	}
	
	/// <summary>
	/// Restores the email from the mediator buffer each time the view is enabled.
	/// </summary>
	public void OnEnable()
	{
		email.text = LoginScreenMediator.inputEmailBuffer;
	}

	public void Start()
	{
		email.defaultText = locaManager.getText("USI", EMAIL_LABEL);
		uPlayPassword.defaultText = "*****";
		prepareForPlatform();
	}

	/// <summary>
	/// Stores the current field texts as the values that promptForCredentialsOnPlatform restores.
	/// </summary>
	private void prepareForPlatform()
	{
		mFallbackEmailText = email.text;
		mFallbackPasswordText = uPlayPassword.text;
	}

	/// <summary>
	/// Restores the stored texts and clears both changed flags, so submit stays disabled until both
	/// fields are edited again.
	/// </summary>
	private void promptForCredentialsOnPlatform()
	{
		email.text = mFallbackEmailText;
		uPlayPassword.text = mFallbackPasswordText;
		mFallbackEmailTextChanged = mFallbackPasswordTextChanged = false;
		updateSubmitButtonStatus();
	}

	private void onCancelPressed()
	{
		mediator.backPressedOnView();
	}

	private void onSubmitPressed()
	{
		tryLogin();
	}

	private void onEmailChanged(string text)
	{
		mFallbackEmailTextChanged = true;
		updateSubmitButtonStatus();
	}

	private void onUplayPasswordChanged(string text)
	{
		mFallbackPasswordTextChanged = true;
		updateSubmitButtonStatus();
	}

	private void updateSubmitButtonStatus()
	{
		var enable = mFallbackEmailTextChanged && 
				mFallbackPasswordTextChanged && 
				uPlayPassword.text.hasChars() && 
				EmailValidator.isValid(email.text);
		submitButton.SetActive(enable);
	}
	
	public void askUser(string message, string defaultInput, string input, System.Action<string> answerCallback)
	{
		var alertScreenData = makeAlertScreenInputData(message, defaultInput, input, answerCallback);
		UiViewExtensions.requestShow(UiView.ALERT_SCREEN_INPUT, alertScreenData);
		enableInput(false);
	}

	private AlertScreenInputDataWithCancel makeAlertScreenInputData(string message, string defaultInput, string input, System.Action<string> callback)
	{
		return new AlertScreenInputDataWithCancel(
			TITLE.asLocalizedLabel(),
			message,
			CONFIRM.asLocalizedLabel(),
			CANCEL.asLocalizedLabel(),
			defaultInput,
			input,
			emailInput =>
			{
				answer(callback, emailInput);
			},
			d =>
			{
				enableInput(true);
			},
			-1,
			UIInput.KeyboardType.EmailAddress
		);
	}
	
	private void answer(System.Action<string> callback, string emailInput)
	{
		enableInput(true);
		callback.call(emailInput);
	}
	
	private void onConfirmClicked()
	{
		enableInput(true);
	}

	private static void putGoInFront(GameObject go)
	{
		// Uses Unity's object test, so a destroyed object is skipped.
		if (go)
		{
			go.transform.localPosition = new Vector3(0, 0, -30);
		}
	}
	
	internal System.Action registerPressed;

	private void onLoginPressed()
	{
		promptForCredentialsOnPlatform();
	}

	private void onRegisterPressed()
	{
		registerPressed.call();
	}

	internal System.Action forgottenPasswordPressed;

	private void onForgotPasswordPressed()
	{
		forgottenPasswordPressed.call();
	}

	private void tryLogin()
	{
		var emailStr = LoginScreenMediator.inputEmailBuffer = email.text;
		var passwordStr = LoginScreenMediator.inputPasswordBuffer = uPlayPassword.text;

		// Invalid input shows the LOGIN_NO_PASSWORD alert. The input has already been stored in
		// the buffers at that point.
		if (EmailValidator.isValid(emailStr) && passwordStr.hasChars())
		{
			loginDataEntered.call(emailStr, passwordStr);
		}
		else
		{
			showAlertScreen(ErrorCode.LOGIN_NO_PASSWORD);
		}
	}

	internal System.Action<string, string> loginDataEntered;

	public void showAlertScreen(ErrorCode errorCode)
	{
		var data = new AlertScreenOkData(errorCode,
				(s, o) =>
				{
					// After the alert is confirmed, the view is shown again on the next frame.
					E.execNextFrame(show);
				});
		UiViewExtensions.requestShow(UiView.ALERT_SCREEN_OK, data);
	}

	public override void show()
	{
		loadingRoot.SetActive(true);
	}

	public override void hide()
	{
		loadingRoot.SetActive(false);
	}

	public void enableInput(bool enable)
	{
		// Input is switched on or off through the background object found by name.
		loadingRoot.enableInput(enable, BACKGROUND_NAME);
	}
}
