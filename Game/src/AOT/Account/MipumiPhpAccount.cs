/*
 * Serves the IAccount calls from PHP scripts under the static URL's /debug/ path. login posts to
 * login.php, create to create_account.php, and the email and avatar name checks to
 * count_accounts.php. Token and name validation and renaming are answered locally with fixed
 * success results and send no request. The form fields for login and create are built once in the
 * constructor from the AccountRequest and then reused, while the checks build their own.
 * sendPhpRequest hands back a response only when the request reports one as ok and null otherwise,
 * so each caller maps null to MAS_NOT_REACHABLE or Verification.ERROR.
 */
using System;
using System.Collections.Specialized;

using RalroTix.Error;
using RalroTix.Http;
using RalroTix.Resources;

using com.alvoria.anno.communication;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    public class MipumiPhpAccount : IAccount
    {
        /// <summary>
        /// Every request here is a POST that sends its parameters, the email and password among
        /// them, as form fields in its body.
        /// </summary>
        private readonly AccountRequest mAccountRequest;
        /// <summary>
        /// Built once from the request's email, password and avatar name as they are at
        /// construction. Reassigning those properties later does not change what login and create
        /// send, because the collection keeps the old strings.
        /// </summary>
        private readonly NameValueCollection mAccountParameters;

        //---------------------------------------------------------------------
        public MipumiPhpAccount(AccountRequest accountRequest)
        {
            mAccountRequest = accountRequest;
            // The constructor writes this fixed gisToken into the caller's AccountRequest and
            // replaces any token it held.
            mAccountRequest.gisToken = "fakeGisToken";
            mAccountParameters = makeAccountParameters(accountRequest);
        }

        //---------------------------------------------------------------------
        public AccountRequest accountRequest
        {
            get { return mAccountRequest; }
        }

        //---------------------------------------------------------------------
        public bool hasCredentials()
        {
            return mAccountRequest.hasEmailAndPassword();
        }

        //---------------------------------------------------------------------
        public MobileAuthValidation validateToken()
        {
            // Answered locally: no request is sent, and valid_till is always the same fixed
            // string.
            var response = new MobileAuthValidationResponse { valid_till="9999" };
            return new MobileAuthValidation(response);
        }

        //---------------------------------------------------------------------
        public MobileAuthSimpleValidation validateUserName(string userName)
        {
            // Every user name, and in validateEmail below every email, is reported as valid
            // without a request.
            var response = new MobileAuthSimpleValidationResponse { result="1" };
            return new MobileAuthSimpleValidation(response);
        }

        //---------------------------------------------------------------------
        public MobileAuthSimpleValidation validateEmail(string email)
        {
            var response = new MobileAuthSimpleValidationResponse { result="1" };
            return new MobileAuthSimpleValidation(response);
        }

        //---------------------------------------------------------------------
        public MobileAuthResult renameUser(string userName, string token)
        {
            // Nothing is renamed, and the result is always ok.
            return MobileAuthResult.createResultOk();
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeAccountParameters(AccountRequest r)
        {
            NameValueCollection param = new NameValueCollection();
            param.Add("email", r.eMail);
            param.Add("password", r.uPlayPassword);

            // username is sent only when avatarName is not null, so an empty string is still sent.
            if(r.avatarName != null)
                param.Add("username", r.avatarName);

            return param;
        }

        //---------------------------------------------------------------------
        public ConnectionParameters login(string token)
        {
            // A null response and a response that isOk rejects both give MAS_NOT_REACHABLE.
            var response = sendPhpRequest("login.php", mAccountParameters);
            if(response == null || !response.isOk())
            {
                return new ConnectionParameters { result=MobileAuthResult.createResultNotOk(ErrorCode.MAS_NOT_REACHABLE) };
            }

            log(response, "login");
            return processLoginResponse(response);
        }

        //---------------------------------------------------------------------
        private ConnectionParameters processLoginResponse(HttpResponse response)
        {
            // The body is read directly as ConnectionParameters XML and then handed to
            // AccountHelper.process.
            var connectionParameters = ConnectionParameters.createFromXmlStream(response.stream);
            return AccountHelper.process(connectionParameters);
        }

        //---------------------------------------------------------------------
        public bool create(out ErrorCode error)
        {
            error = ErrorCode.NO_ERROR;

            // Sends the same fields as login: email, password and the optional username.
            var response = sendPhpRequest("create_account.php", mAccountParameters);
            if(response == null)
            {
                error = ErrorCode.MAS_NOT_REACHABLE;
                return false;
            }

            log(response, "create");
            return processCreateAccount(response, ref error);
        }

        //---------------------------------------------------------------------
        private static bool processCreateAccount(HttpResponse response, ref ErrorCode error)
        {
            var ok = true;
            var createAccount = XmlReader.readXml<CreateAccount>(response);
            // Succeeds only when the answer is read and its rows field is exactly "1". An
            // unreadable answer or any other rows value, such as "0" or "2", is reported as
            // MAS_NOT_REACHABLE.
            if(createAccount == null || createAccount.rows != "1")
            {
                ok = false;
                error = ErrorCode.MAS_NOT_REACHABLE;
            }

            return ok;
        }

        //---------------------------------------------------------------------
        public bool hasAvatarName()
        {
            return mAccountRequest.hasAvatarName();
        }

        //---------------------------------------------------------------------
        public Verification verifyEmail()
        {
            return verify("email", mAccountRequest.eMail);
        }

        //---------------------------------------------------------------------
        public Verification verifyAvatarName()
        {
            return verify("username", mAccountRequest.avatarName);
        }

        //---------------------------------------------------------------------
        private static Verification verify(string property, string value)
        {
            // Asks how many accounts already hold the value for the given property, for example
            // property "username" with the avatar name.
            var response = sendPhpRequest("count_accounts.php", makeCountParameters(property, value));
            if(response == null)
                return Verification.ERROR;

            log(response, "verify");
            return processCountAccounts(response);
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeCountParameters(string property, string value)
        {
            var parameters = new NameValueCollection();
            parameters.Add("property", property);
            parameters.Add("value", value);
            return parameters;
        }

        //---------------------------------------------------------------------
        private static Verification processCountAccounts(HttpResponse response)
        {
            var countAccounts = XmlReader.readXml<CountAccounts>(response);
            if(countAccounts == null)
                return Verification.ERROR;

            // A count of 0 means the value is free, and any other count means it is used.
            if(countAccounts.count == 0)
                return Verification.FREE;

            return Verification.USED;
        }

        //---------------------------------------------------------------------
        private static void log(HttpResponse response, string methodName)
        {
        }

        //---------------------------------------------------------------------
        private static HttpResponse sendPhpRequest(string php, NameValueCollection parameters)
        {
            HttpRequest request = makePhpRequest(php, parameters);
            // Any exception from send is swallowed. The result then depends only on isResponseOk,
            // and a response is handed out only when that check passes.
            try
            {
                request.send();
            }
            catch(Exception)
            {
            }

            return request.isResponseOk() ? request.response : null;
        }

        //---------------------------------------------------------------------
        private static HttpRequest makePhpRequest(string php, NameValueCollection parameters)
        {
            // The parameters go as a form in the body, which keeps the password out of the URL.
            HttpRequest request = HttpVerbs.makeRequest(HttpVerb.POST, phpAccountUrl + php, parameters.urlEncode());
            request.addUrlEncodedHeader();
            return request;
        }

        //---------------------------------------------------------------------
        private static string phpAccountUrl
        {
            get
            {
                // Recomputed on every read. Example: a static URL of base gives base/debug/, and
                // with "login.php" the request goes to base/debug/login.php.
                string url = Definitions.instance.annoStaticUrl;
                url += "/debug/";

                return url;
            }
        }
    }
}
