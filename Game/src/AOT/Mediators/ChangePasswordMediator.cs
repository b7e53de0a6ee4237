/*
 * Changes the account password through the mobile auth service and reports the outcome.
 * changePassword disables input and shows a progress dialog. It then loads the account request
 * from the save system and runs the service call as the background part of
 * URLEnvironment.execAsync. The completion re-enables input and handles the result: on failure it
 * shows an alert, on success it stores the new password locally and saves. In both cases it then
 * invokes the caller's callback with the outcome. Showing the view turns off zoom, and hiding it
 * turns zoom back on.
 */
using System;
using RalroTix.Error;
using RalroTix.Gui;
using com.alvoria.anno.gui.view;
using AOT.Account;
using AOT.Gui;
using AOT.SaveSystem;
using flash.net;
using com.alvoria.anno.gui;

namespace AOT.Mediators
{
    class ChangePasswordMediator : UiMediator
    {
        public const string NAME = "ChangePasswordMediator";

        public ChangePasswordMediator() : base(NAME) { }

        private ChangePasswordView view { get { return (ChangePasswordView)viewComponent; } }
        private SaveSystemProxy saveSystemProxy { get { return ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy"); } }

        public void changePassword(string oldPassword, string newPassword, Action<bool> finished)
        {
            startChangePassword();
            // The token is taken from this request inside the background action, so the request is
            // loaded before the call starts.
            var accountRequest = AccountRequest.load(saveSystemProxy);

            var validation = default(MobileAuthSimpleValidation);
            // validation is assigned in the background action and read in the completion callback.
            // The completion must therefore run after the action.
            URLEnvironment.execAsync(() => { validation = new MobileAuthAccount().changePassword(oldPassword, newPassword, accountRequest.gisToken); },
                () => endChangePassword(validation.result, newPassword, finished));
        }

        private void startChangePassword()
        {
            view.enableInput(false);
            ProgressUtil.showProgressDialog(ApplicationFacade.MSG_CONTACTING_SERVER);
        }

        private void endChangePassword(MobileAuthResult result, string newPassword, Action<bool> finished)
        {
            ProgressUtil.hideProgressDialog();
            view.enableInput(true);

            // The callback receives this same flag after the alert or the save has run.
            var success = result.ok;

            if (!success)
            {
                // Only the service error code is kept. An invalid-password code gets a localized
                // text about the wrong current password, and other codes keep what ErrorMsg builds
                // from the code.
                var errorMsg = new ErrorMsg(result.error.code, null);
                if (errorMsg.code == ErrorCode.INVALID_PASSWORD)
                {
                    errorMsg.msg = LocaManager.instance.getText("USI", "WrongCurrentPwd");
                }
                var alertData = new AlertScreenOkData(errorMsg);
                UiView.AlertScreen.requestShow(alertData);
            }
            else
            {
                //  Successfully changed the password in the webservice
                //  => Save to local save system
                saveSystemProxy.sensibleData.password = newPassword;
                // Writes the stored password to disk, so the local copy matches the service before
                // the callback runs.
                saveSystemProxy.save();
            }

            // Called on both paths, so the caller always learns the outcome once the dialog is
            // gone.
            finished(success);
        }

        protected override void handleUiNotification(AOT.Gui.UiNotification n)
        {
            switch (n.type)
            {
                case AOT.Gui.UiNotification.Type.SHOW:
                    {
                        // Zoom stays off while the dialog is shown and is restored in HIDE.
                        InputGameInterface.enableZoom = false;
                        view.show();
                    }
                    break;

                case AOT.Gui.UiNotification.Type.HIDE:
                    {
                        InputGameInterface.enableZoom = true;
                        view.hide();
                    }
                    break;
            }
        }
    }
}
