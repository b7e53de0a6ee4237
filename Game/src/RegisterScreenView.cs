/*
 * Drives a registration form with email, password, username and two required checkboxes. Each
 * email or name edit stores the current text and starts a server check on a background call. A
 * result is applied only if the input still matches the text it was started for, and the last
 * accepted value is kept for getEmail and finishRegistration. The register button is enabled only
 * when all three fields are valid and both boxes are checked. Error alerts disable the button
 * until the user confirms them.
 */
using System;
using AOT.Account;
using AOT.Gui;
using AOT.SaveSystem;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.serverstate;
using flash.net;
using RalroTix;
using RalroTix.Error;
using RalroTix.Gui;
using RalroTix.Network;
using RalroTix.Util;
using UnityEngine;

public class RegisterScreenView : UiViewBehaviour
{
    private const string BACKGROUND_NAME = "Background";
    
    public ExpanderCollapser expander;
    public GameObject registerButton;
    public UIInput eMail;
    public UIInput uPlayPassword;
    public UIInput username;
    public UICheckbox termsAndConditionsAccepted;
    public UICheckbox acceptingDataCollection;
    public ValidationVisualization validEMail;
    public ValidationVisualization validPassword;
    public ValidationVisualization validName;

    /// <summary>
    /// Replaced on every well-formed email edit and on every name edit; finishRegistration renames
    /// through whichever was created last.
    /// </summary>
    private MobileAuthAccount mAccount;
    /// <summary>
    /// Last name the server accepted; used for the rename even if the field has changed since.
    /// </summary>
    private string mLastValidAvatarName;
    private string mLastValidMail;
    /// <summary>
    /// Latest field texts; async results for any other text are discarded.
    /// </summary>
    private string mCurrentAvatarName;
    private string mCurrentMail;

    internal Action registerNowPressed;
    internal Action backPressed;

    [Serializable]
    public class ValidationVisualization
    {
        public GameObject valid;
        public GameObject invalid;

        public bool isValid
        {
            get;
            private set;
        }

        public void updateState(bool state)
        {
            valid.SetActive(state);
            invalid.SetActive(!state);
            isValid = state;
        }
    }

    public void Start()
    {
        eMail.defaultText = locaManager.getText("LAB", "youCanTypeHere");
        uPlayPassword.defaultText = "*****";
        username.defaultText = locaManager.getText("LAB", "youCanTypeHere");
    }

    /// <summary>
    /// Returns the last server-validated address, not the current field text.
    /// </summary>
    public string getEmail()
    {
        return mLastValidMail;
    }

    public string getUplayPassword()
    {
        return uPlayPassword.text;
    }

    public bool isAcceptingTermsAndConditions()
    {
        return termsAndConditionsAccepted.isChecked;
    }
    
    public bool isAcceptingDataCollection()
    {
        return acceptingDataCollection.isChecked;
    }

    public bool hasValidEmail()
    {
        return validEMail.isValid;
    }

    public bool hasValidPassword()
    {
        // Any non-empty password counts as valid; no other rule is checked here.
        return getUplayPassword().hasChars();
    }

    public void onRegisterNowPressed()
    {
        registerNowPressed.call();
    }

    public void onBackPressed()
    {
        var keyboardVisible = TouchScreenKeyboard.visible;
        // Back does nothing while any keyboard is open, so the first back press can close the
        // keyboard without leaving the screen.
        if(!keyboardVisible
            && !eMail.isKeyboardExpanded
            && !uPlayPassword.isKeyboardExpanded
            && !username.isKeyboardExpanded
        )
        {
            UiView.kFullscreenRegisterScreen.tryPopFromLayoutStack();
            UiView.kFullscreenRegisterConfirmation.requestHide();
        }
    }

    public override void show()
    {
        // Re-validates the existing field texts, so the indicators and button match on reopen.
        onEmailChanged(eMail.text);
        onUplayPasswordChanged(uPlayPassword.text);
        onNameChanged(username.text);
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse();
        eMail.blur();
    }

    private void onUplayPasswordChanged(string text)
    {
        validPassword.updateState(hasValidPassword());
        checkInputState();
    }

    private void onAreTermsAndConditionsAcceptedChanged(bool isChecked)
    {
        checkInputState();
    }
    
    private void onIsAcceptingDataCollectionChanged(bool isChecked)
    {
        checkInputState();
    }

    public void checkInputState()
    {
        // All five conditions must hold; any one failing disables the register button.
        enableInput(validEMail.isValid
        && validName.isValid
        && validPassword.isValid
        && isAcceptingDataCollection()
        && isAcceptingTermsAndConditions()
        );
    }

    public void enableInput(bool enable)
    {
        registerButton.enableInput(enable, BACKGROUND_NAME);
    }

    public void notifyUser(ErrorMsg error)
    {
        enableInput(false);
        // The button stays disabled until the alert is confirmed, which turns it back on.
        AlertScreenOkData alertData = new AlertScreenOkData(error, (s, g) => {onConfirmClicked();} );
        UiView.kFullscreenAlert.requestShow(alertData);
    }

    private void onConfirmClicked()
    {
        enableInput(true);
    }

    public void finishRegistration(string gisToken)
    {
        // The rename is skipped when the name is currently invalid, but registration confirmation
        // is still sent.
        if(validName.isValid)
        {
            // Renames with the last name the server accepted, which may differ from the current
            // text if it was edited since, as the account registered.
            var result = mAccount.rename(mLastValidAvatarName, gisToken);
            if(result.result.ok)
            {
                ClientMessagesII.sendRefreshMobile();
                sendNotification(NotificationData.PLAYER_NAME_CHANGED, mLastValidAvatarName);
            }
        }
        sendNotification(NotificationData.REGISTER_CONFIRMATION, true);
        ClientMessagesII.sendRefreshMobile();
    }

    private void onEmailChanged(string text)
    {
        mCurrentMail = text;
        // Both branches first mark the mail invalid. Only a well-formed address goes on to the
        // server check, which may later flip it to valid.
        if(EmailValidator.isValid(text))
        {
            updateValidMailInput(text, false);
            mAccount = new MobileAuthAccount(
                AccountRequest.load(
                    ApplicationFacade.retrieveProxy<SaveSystemProxy>(SaveSystemProxy.NAME)
                )
            );
            validateEmailAsync(text, mAccount);
        }
        else
        {
            updateValidMailInput(text, false);
        }
    }

    public void onNameChanged(string input)
    {
        mCurrentAvatarName = input;
        updateValidInput(input, false);
        // Unlike email, every name edit triggers a server check, including empty input.
        mAccount = new MobileAuthAccount(
            AccountRequest.load(
                ApplicationFacade.retrieveProxy<SaveSystemProxy>(SaveSystemProxy.NAME)
            )
        );
        validateAvatarNameAsync(input, mAccount);
    }

    private void validateAvatarNameAsync(string input, IAccount account)
    {
        bool isValidName = false;
        // The first delegate runs the request, and the second applies the result; they share
        // isValidName through the closure.
        URLEnvironment.execAsync(
            () =>
            {
                isValidName = account.validateUserName(input).isValid();
            },
            () =>
            {
                updateValidInput(input, isValidName);
            }
        );
    }

    private void validateEmailAsync(string input, IAccount account)
    {
        bool isValidMail = false;
        URLEnvironment.execAsync(
            () =>
            {
                isValidMail = account.validateEmail(input).isValid();
            },
            () =>
            {
                updateValidMailInput(input, isValidMail);
            }
        );
    }

    private void updateValidInput(string input, bool isValidName)
    {
        // For example, typing "ab" then "abc" starts two checks, and a late result for "ab" is
        // ignored because the current name is "abc".
        if(input != mCurrentAvatarName)
        {
            return;
        }
        validName.updateState(isValidName);
        checkInputState();
        if(isValidName)
        {
            mLastValidAvatarName = input;
        }
    }

    /// <summary>
    /// The same stale-result guard as for names, compared against mCurrentMail.
    /// </summary>
    private void updateValidMailInput(string input, bool isValidMail)
    {
        if(input != mCurrentMail)
        {
            return;
        }
        validEMail.updateState(isValidMail);
        checkInputState();
        if(isValidMail)
        {
            mLastValidMail = input;
        }
    }

    public void onShowTermsOfUse()
    {
        showWithAlert(() => LocaManager.instance.openTermsOfUse());
    }

    public void onShowPrivacyPolicy()
    {
        showWithAlert(() => LocaManager.instance.openPrivacyPolicy());
    }

    /// <summary>
    /// Opening an external page first asks for confirmation; del runs only on OK, and cancel has no
    /// handler.
    /// </summary>
    private void showWithAlert(Action del)
    {
        var openExternalAlertData = new AlertScreenOkCancelData(
            "OpenBrowser_Title".asLocalizedLabel(),
            "OpenBrowser_Message".asLocalizedLabel(),
            "ok".asLocalizedLabel(),
            "cancel".asLocalizedLabel(),
            (s, g) => del(),
            null
        );

        UiView.kFullscreenConfirmDialog.requestShow(openExternalAlertData);
    }
}
