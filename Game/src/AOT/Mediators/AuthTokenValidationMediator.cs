/*
 * Checks a stored authentication token and logs in with it. A validation request loads the saved
 * account request and reports failure at once if it holds no token. Otherwise the token is
 * validated, and a valid one leads to a login call scheduled through URLEnvironment. A coroutine
 * polls the shared static sConnParams until that call fills it, then saves the request and reports
 * success or failure. A renewal request only saves the given account request through the
 * save-system proxy.
 */
using RalroTix;
using RalroTix.Error;
using com.alvoria.anno.communication;
using com.alvoria.anno.gui;
using flash.net;
using PureMVC.Interfaces;

namespace AOT.Mediators
{
    internal class AuthTokenValidationMediator : BaseMediator
    {
        public const string NAME = "AuthTokenValidationMediator";
        /// <summary>
        /// Null means the login has not finished; loginAccount resets it and login fills it, which
        /// ends the polling in loginAccountAsync.
        /// </summary>
        private static ConnectionParameters sConnParams;

        public AuthTokenValidationMediator()
            : base("ACCOUNT_REQUEST_AUTH_TOKEN_VALIDATION", "ACCOUNT_REQUEST_AUTH_TOKEN_RENEWAL")
        {
            name = NAME;
        }

        public override void handleNotification(INotification n)
        {
            switch(n.name)
            {
                case "ACCOUNT_REQUEST_AUTH_TOKEN_VALIDATION":
                    handleAuthTokenValidationRequest();
                    break;
                case "ACCOUNT_REQUEST_AUTH_TOKEN_RENEWAL":
                    var request = n.body as AOT.Account.AccountRequest;
                    request.save(AuthTokenValidationMediator.saveSystemProxy());
                    break;
            }
        }

        private static void handleAuthTokenValidationRequest ()
        {
            AOT.Account.AccountRequest request = AOT.Account.AccountRequest.load(AuthTokenValidationMediator.saveSystemProxy());
            if (!request.userHasToken()) {
                // With no stored token, failure is reported with false and an OK result, unlike
                // the later failure paths, which pass true and the actual error result.
                AOT.Commands.Authentication.authTokenValidationFailed(false, AOT.Account.MobileAuthResult.createResultOk());
            }
            else {
                AOT.Account.IAccount account = AOT.Account.AccountHelper.create (request);
                validateMobileAuthAccount (account);
            }
        }
    
        private static void loginAccount (AOT.Account.IAccount account)
        {
            // Cleared before scheduling, so the coroutine waits for this login rather than reading
            // an earlier result.
            sConnParams = null;
            ProgressUtil.showProgressDialog ();
            
            URLEnvironment.scheduleRequest (delegate () {
                AuthTokenValidationMediator.login (account);
            });
            
            E.startCoroutine(loginAccountAsync (account));
        }
        
        private static void login (AOT.Account.IAccount account)
        {
	        try
	        {
		        sConnParams = account.login (account.accountRequest.gisToken);
	        }
	        catch (System.Exception)
	        {
		        // Any exception becomes a not-OK result with ErrorCode.UNKNOWN, so sConnParams is
		        // still set and the polling coroutine can finish.
		        sConnParams = new ConnectionParameters {
			        result = AOT.Account.MobileAuthResult.createResultNotOk (ErrorCode.UNKNOWN)
		        };
	        }
        }
        
        private static System.Collections.IEnumerator loginAccountAsync (AOT.Account.IAccount account)
        {
            while( sConnParams == null )
            {
                yield return null;
            }
            
            if (sConnParams.result.ok)
            {
                // On success the account request is saved again before the success command runs;
                // the progress dialog is hidden on both branches.
                LoadingView.allowLoadingBar = true;
                account.accountRequest.save (saveSystemProxy ());
                AOT.Commands.Authentication.authTokenValidationSucceeded ();
            }
            else {
                AOT.Commands.Authentication.authTokenValidationFailed(true, sConnParams.result);
            }
            ProgressUtil.hideProgressDialog ();
        }
        
        private static void validateMobileAuthAccount (AOT.Account.IAccount account)
        {
            AOT.Account.MobileAuthValidation validation = account.validateToken ();
            if (validation.isValid ())
            {
                loginAccount (account);
            }
            else {
                AOT.Commands.Authentication.authTokenValidationFailed(true, validation.result);
            }
        }
        
        public static AOT.SaveSystem.SaveSystemProxy saveSystemProxy ()
        {
            return ApplicationFacade.retrieveProxy<AOT.SaveSystem.SaveSystemProxy> ("SaveSystemProxy");
        }
    }
}
