/*
 * Runs the email and password login screen. The static create finds the object tagged
 * LoadingAnchor, instantiates the login prefab under it and keeps the instance in a static field.
 * onRegister then binds the view's login, register and forgotten-password callbacks. Entered
 * credentials go out as ACCOUNT_REQUEST_PLAY, the ACCOUNT_RESPONSE_PLAY reply goes to the
 * authentication command, and the screen is destroyed only on success. Password reset asks for an
 * email, validates it and calls the reset service asynchronously with input disabled, then reports
 * the outcome in an alert.
 */
using System.Collections.Generic;
using AOT.Account;
using com.alvoria.anno.gui;
using RalroTix.Error;
using PureMVC.Interfaces;
using UnityEngine;
using AOT.Gui;
using RalroTix;
using RalroTix.Gui;
using System;
using RalroTix.Network;
using flash.net;

namespace AOT.Mediators
{

    public class LoginScreenMediator : UiMediator
    {
        #region [MEMBERS]
        public const string NAME = "LoginScreenMediator";
        #endregion

        private const string PARENT = "LoadingAnchor";
        private const string LOGIN_PREFAB_DESC = "LoginScreen_desc";
        private const string PASSWORD_RESET_QUESTION = "passwordResetQuestion";

        /// <summary>
        /// Used only to build the account request; both values are set just before each login
        /// request is sent.
        /// </summary>
        private string mEMail;
        private string mPassword;

        /// <summary>
        /// Static, so the typed email outlives this mediator and is shared by every instance. It is
        /// cleared after a successful login.
        /// </summary>
        public static string inputEmailBuffer;
        public static string inputPasswordBuffer;

        /// <summary>
        /// Static handle on the instantiated screen. It is non-null between create and destroy,
        /// which is what isActive reports.
        /// </summary>
        private static GameObject sLoginScreen;

        public LoginScreenMediator()
            : base(NAME, new List<string>() { "ACCOUNT_RESPONSE_PLAY" })
        {
        }

        private LoginScreenView view { get { return (LoginScreenView) viewComponent; } }

        private AccountRequest userData
        {
            get
            {
                // A new request object is built on every access from the current field values.
                return new AccountRequest() { eMail = mEMail,
                    uPlayPassword = mPassword };
            }
        }

        public override void onRegister()
        {
            base.onRegister();

            // The wiring happens at registration, once the view component is attached, because the
            // view property casts that component.
            view.loginDataEntered = onLoginDataEntered;
            view.registerPressed = onRegisterPressed;
            view.forgottenPasswordPressed = onForgottenPasswordPressed;
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch(n.name)
            {
                case "ACCOUNT_RESPONSE_PLAY":
                    onPlayResponseReceived(n.body as MobileAuthResult);
                    break;
            }
        }

        public void backPressedOnView()
        {
           // Order: hide request first, then removal of this mediator from the facade, then
           // destruction of the static screen.
           UiViewExtensions.tryHideRequest(UiView.LoginScreen);
            unregister();
            destroy();
        }

        private void unregister()
        {
            this.facade.removeMediator(NAME);
        }

        /// <summary>
        /// LoginData has been entered in LoginView, now we proceed with username / password login. 
        /// </summary>
        private void onLoginDataEntered(string eMail, string password)
        {
            mEMail = eMail;
            mPassword = password;

            // The reply arrives as ACCOUNT_RESPONSE_PLAY and is handled in onPlayResponseReceived.
            this.sendNotification("ACCOUNT_REQUEST_PLAY", userData);
        }

        private void onLoginComplete(MobileAuthResult result)
        {
            // Every outcome, success or failure, goes to the authentication command. Only success
            // also clears the email buffer and destroys the screen, so after a failure the screen
            // stays up.
            Commands.Authentication.loginFinished(result);

            if (result.ok)
            {
                inputEmailBuffer = string.Empty;
                destroy();
            }
        }

        private void onPlayResponseReceived(MobileAuthResult result)
        {
            if (result != null)
            {
                if (result.ok)
                {
                    onLoginComplete(result);
                }
                else
                {
                    notifyError(result);
                }
            }
            else
            {
                // A missing reply becomes a not-ok result with the no-response code, so
                // onLoginComplete never receives null from this path.
                notifyError(MobileAuthResult.createResultNotOk(ErrorCode.MOBILE_AUTH_STATUS_NO_RESPONSE));
            }
        }

        private void notifyError(MobileAuthResult result)
        {
            // Errors take the same route as success, and onLoginComplete skips the cleanup for a
            // not-ok result.
            onLoginComplete(result);
        }

        private void onForgottenPasswordPressed()
        {
            // The dialog receives the field's current text along with its default text.
            inputEmailBuffer = view.email.text;
            
            view.askUser(PASSWORD_RESET_QUESTION.asLocalizedLabel(), view.email.defaultText, inputEmailBuffer, (emailInput) =>
                                 {
                                     // Invalid input shows an alert and starts no reset. Valid
                                     // input replaces the buffer and starts the reset.
                                     if (EmailValidator.isValid(emailInput))
                                     {
                                         inputEmailBuffer = emailInput;
                                         resetPassword();
                                     }
                                     else 
                                     {
                                         view.showAlertScreen(ErrorCode.MOBILE_AUTH_STATUS_INVALID_EMAIL);
                                     }
                                 });
        }

        private void resetPassword()
        {
            startResetPassword();

            MobileAuthResetPassword reset = null;
            // reset is set by the first delegate and read by the second, so the second must run
            // after the first has finished.
            URLEnvironment.execAsync(() => { reset = new MobileAuthAccount().resetPassword(inputEmailBuffer); },
                () => 
                {  endResetPassword(reset.result);  });
        }

        private void startResetPassword()
        {
            view.enableInput(false);
            // Input stays disabled and the progress dialog stays up until endResetPassword runs.
            ProgressUtil.showProgressDialog(ApplicationFacade.MSG_CONTACTING_SERVER);
        }

        private void endResetPassword(MobileAuthResult result)
        {
            ProgressUtil.hideProgressDialog();
            view.enableInput(true);

            AlertScreenOkData okData = new AlertScreenOkData(
                result.ok ? ErrorCode.MOBILE_AUTH_MESSAGE_RESET_PASSWORD : result.error.code);
             UiViewExtensions.requestShow(UiView.AlertScreen, okData);
        }

        private void onRegisterPressed()
        {
            navigateToRegisterScreen();
        }

        private void navigateToRegisterScreen()
        {
           UiViewExtensions.tryHideRequest(UiView.LoginScreen);
           UiViewExtensions.tryShowRequest(UiView.RegistrationScreen);
        }

        public static void create(Action<GameObject> onSuccessCallback)
        {
            // If no object has this tag, parent is null and reading its transform throws.
            GameObject parent = GameObject.FindGameObjectWithTag(PARENT);
            PrefabInstantiator.Instantiation instantiation = new PrefabInstantiator.Instantiation()
            {
                instantiateAt = parent.transform,
                parentToAssign = parent.transform,
                prefab = new Prefab(LOGIN_PREFAB_DESC)
            };

            // Instantiation may complete later. The callback stores the instance before passing it
            // on, so isActive is already true when the caller gets it.
            instantiation.instantiate((go) =>
                {
                    sLoginScreen = go;
                    onSuccessCallback(sLoginScreen);
                });
        }

        public static bool isActive()
        {
            return sLoginScreen != null;
        }

        /// <summary>
        /// The screen's layout is closed once the screen is gone, so the loading screen shown
        /// again does not open it anew.
        /// </summary>
        private static void destroy()
        {
            GameObject.Destroy(sLoginScreen);
            sLoginScreen = null;
            // With the field nulled, isActive reports false from here on.
            UiViewExtensions.tryHideRequest(UiView.LoginScreen);
        }
    }
}
