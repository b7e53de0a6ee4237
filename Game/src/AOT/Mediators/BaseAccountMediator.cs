/*
 * Base for account mediators that handle guest creation, play and guest registration requests.
 * handleLogin logs the account in with its token and reports the outcome through sendPlayResponse.
 */
using RalroTix.Error;
using AOT.SaveSystem;
using com.alvoria.anno.communication;
using PureMVC.Interfaces;

namespace AOT.Mediators
{
    public class BaseAccountMediator : BaseMediator
    {
        protected BaseAccountMediator()
            : base("ACCOUNT_REQUEST_GUEST_CREATE", "ACCOUNT_REQUEST_PLAY", "ACCOUNT_REQUEST_GUEST_REGISTER")
        {}

        protected virtual void handleLogin (AOT.Account.IAccount account)
        {
            ConnectionParameters connParams = account.login (account.accountRequest.gisToken);
            if (null == connParams)
            {
                sendPlayResponse (AOT.Account.MobileAuthResult.createResultNotOk (ErrorCode.UNKNOWN));
            }
            else if (true == connParams.hasValidUser () && connParams.result.ok)
            {                                             
                sendNotification("ACCOUNT_REQUEST_AUTH_TOKEN_RENEWAL", account.accountRequest);
                sendPlayResponse (AOT.Account.MobileAuthResult.createResultOk ());
            }
            else
            {
                sendPlayResponse (connParams.result);
            }
        }
    
        protected void sendPlayResponse (AOT.Account.MobileAuthResult result)
        {
            sendNotification ("ACCOUNT_RESPONSE_PLAY", result);
            // The result's error is also stored as the login failure, including when the result is
            // OK.
            AOT.Commands.Authentication.loginFailure = result.error;
        }
    }
}
