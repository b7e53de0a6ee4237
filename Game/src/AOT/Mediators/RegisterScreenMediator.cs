/*
 * Runs the guest account registration screen. Pressing register runs the validators in a fixed
 * order and reports only the first failure. If all pass, it disables input, shows a progress
 * dialog and sends a guest register request built from the form. The reply arrives as
 * ACCOUNT_RESPONSE_GUEST_REGISTER, whose body is either an ErrorMsg, shown to the user, or a
 * string token that completes registration and closes the greeting, settings and guest account
 * views. Showing the screen disables map zoom and hiding it restores zoom.
 */
using System;
using AOT.Account;
using AOT.Gui;
using RalroTix;
using RalroTix.Error;
using RalroTix.Gui;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using PureMVC.Interfaces;

namespace AOT.Mediators {
    public class RegisterScreenMediator : UiMediator {
        public const string NAME = "RegisterScreenMediator";

        private const string MSG_PASSWORDS_DIFFER =
            "The passwords you entered are not the same.";

        private const string MSG_PASSWORD_INVALID =
            "Please enter a non-empty password.";

        private const string MSG_TERMS_NOT_ACCEPTED =
            "You must accept the terms and conditions in order to register an account.";

        private const string MSG_DATA_COLLECTION_NOT_ACCEPTED =
            "You must accept the collection and use of your data in order to register an account.";

        private const string MSG_EMAIL_INVALID = "Please enter a valid e-mail address.";
        private const string MSG_REGISTERING = "Registering. Please wait.";

        public RegisterScreenMediator() : base(NAME, new System.Collections.Generic.List<string> {
            AccountNotes.ACCOUNT_RESPONSE_GUEST_REGISTER
        }) {
        }

        private RegisterScreenView view => (RegisterScreenView)viewComponent;

        protected override void handleUiNotification(UiNotification n) {
            switch (n.type) {
                case UiNotification.Type.SHOW:
                    InputGameInterface.enableZoom = false;
                    view.show();
                    break;
                case UiNotification.Type.HIDE:
                    InputGameInterface.enableZoom = true;
                    view.hide();
                    break;
            }
        }

        public override void handleNotification(INotification n) {
            base.handleNotification(n);
            switch (n.name) {
                case AccountNotes.ACCOUNT_RESPONSE_GUEST_REGISTER:
                    // The body is cast both ways with as, so an ErrorMsg gives a null token and a
                    // string gives a null error.
                    handleRegisterResponseReceived(n.body as ErrorMsg, n.body as string);
                    break;
            }
        }

        private void handleRegisterResponseReceived(ErrorMsg response, string gisToken) {
            // The progress dialog opened on submit is closed first, for both failures and
            // successes.
            ProgressUtil.hideProgressDialog();
            if (response != null) {
                view.notifyUser(response);
                return;
            }
            view.finishRegistration(gisToken);
            UiView.MAIN_QUEST_GREETING_VIEW.tryPopFromLayoutStack();
            UiView.SETTINGS_VIEW.tryPopFromLayoutStack();
            UiView.GUEST_ACCOUNT_VIEW.requestHide();
        }

        public override void onRegister() {
            base.onRegister();
            // Plain assignment replaces any earlier handler; onRemove clears both so the view no
            // longer calls into this mediator.
            view.registerNowPressed = onRegisterNowButtonPressed;
            view.backPressed = onBackPressed;
        }

        public override void onRemove() {
            view.registerNowPressed = null;
            view.backPressed = null;
            base.onRemove();
        }

        private void onRegisterNowButtonPressed() {
            if (validateInput()) {
                view.enableInput(false);
                ProgressUtil.showProgressDialog(MSG_REGISTERING);
                sendNotification(AccountNotes.ACCOUNT_REQUEST_GUEST_REGISTER, makeAccountRequest());
            }
        }

        private AccountRequest makeAccountRequest() {
            // The request carries the e-mail, password and both consent flags as the view holds
            // them at the moment of submit.
            var accountRequest = new AccountRequest();
            accountRequest.eMail = view.getEmail();
            accountRequest.uPlayPassword = view.getUplayPassword();
            accountRequest.acceptAGB = view.isAcceptingTermsAndConditions();
            accountRequest.acceptDataCollection = view.isAcceptingDataCollection();
            return accountRequest;
        }

        private bool validateInput() {
            var validators = getValidators();
            // Each validator returns null on success or a message on failure; the leading nulls
            // are skipped, so the first element is the first failure in validator order. Example:
            // a valid email and an empty password give MSG_PASSWORD_INVALID from
            // checkValidPasswords as element 0.
            var validationResults = F.toList(F.skipWhile(F.select(validators, func => func()), str => str == null));
            if (F.any(validationResults)) {
                view.notifyUser(new ErrorMsg("Error", validationResults[0]));
                return false;
            }
            return true;
        }

        private Func<string>[] getValidators() {
            // This order decides which message the user sees when several checks fail.
            return new Func<string>[] { checkEmail, checkValidPasswords, checkPasswords, checkAGB, checkDataCollection };
        }

        private string checkEmail() {
            return view.hasValidEmail()
                ? null
                : MSG_EMAIL_INVALID;
        }

        private string checkValidPasswords() {
            return view.hasValidPassword()
                ? null
                : MSG_PASSWORD_INVALID;
        }

        private string checkPasswords() {
            return view.hasValidPassword()
                ? null
                : MSG_PASSWORDS_DIFFER;
        }

        private string checkAGB() {
            return view.isAcceptingTermsAndConditions()
                ? null
                : MSG_TERMS_NOT_ACCEPTED;
        }

        private string checkDataCollection() {
            return view.isAcceptingDataCollection()
                ? null
                : MSG_DATA_COLLECTION_NOT_ACCEPTED;
        }

        private void onBackPressed() {
            UiView.GUEST_ACCOUNT_VIEW.requestHide();
        }
    }
}
