/*
 * Talks to the mobile auth server over HTTP. Each public call builds a NameValueCollection of
 * parameters and sends it with sendHttpRequest to authUrl plus a path constant. It then wraps the
 * XML answer in a result object, or in one holding MAS_NOT_REACHABLE when failed() sees no usable
 * response. POST requests carry their parameters in the body and the others in the query string.
 * login chains into requestAOToken when the account has a world, and requestAOToken and
 * createGuestUser write the token they use back into the shared AccountRequest. Every request and
 * its answer are logged with tokens and passwords masked.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography.X509Certificates;
using System.Collections.Specialized;

using RalroTix;
using RalroTix.Logging;
using RalroTix.Error;
using RalroTix.Http;
using RalroTix.Resources;

using com.alvoria.anno.communication;

using com.alvoria.anno.gui.view;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    public class MobileAuthAccount : IAccount
    {
        /// <summary>
        /// These are read once from Definitions.instance when the class is first used, so later
        /// changes there are not seen here. Being public and not readonly, they can still be
        /// reassigned directly.
        /// </summary>
        public static string authUrl = Definitions.instance.annoAuthUrl;
        public static string revision = Definitions.instance.revision;
        public static string ignoreMaintenance = Definitions.instance.ignoreMaintenance;

        /// <summary>
        /// Parameter name that appendRevAndMaintenance sends together with the flag's own value.
        /// </summary>
        private const string IGNORE_MAINTENANCE = "ignoreMaintenance";

        //  PathInfo
        private const string LOGIN = "login/?";
        /// <summary>
        /// Like LOGIN above, each path segment is appended to authUrl by makeRequestUrl and ends in
        /// "/?", so the encoded parameters follow as the query string.
        /// </summary>
        private const string VALIDATE = "validateToken/?";
        private const string REQUEST_AO_TOKEN = "requestAOToken/?";
        private const string CREATE_AO_TOKEN = "createAOToken/?";
        private const string CREATE_GUEST_PLAYER = "createGuestPlayer/?";
        private const string REQUEST_AO_SERVER_INFO = "requestAOServerInfo/?";
        private const string VALIDATE_USER_NAME = "validateUserName/?";
        private const string VALIDATE_EMAIL = "validateEMail/?";
        private const string SET_LANGUAGE = "setLanguage/?";
        private const string RENAME = "rename/?";
        private const string REGISTER_GUEST = "registerGuestPlayer/?";
        private const string RESET_PASSWORD = "resetPassword/?";
        /// <summary>
        /// The feedback call goes out as PUT and the calls that carry a password (login, guest
        /// registration, password change) as POST, while every other call is a GET.
        /// </summary>
        private const string CHANGE_PASSWORD = "change_pw/?";
        private const string GIVE_FEEDBACK = "giveFeedback/?";

        private const HttpVerb GET = HttpVerb.GET;
        private const HttpVerb PUT = HttpVerb.PUT;
        private const HttpVerb POST = HttpVerb.POST;

        private const ErrorCode MAS_NOT_REACHABLE = ErrorCode.MAS_NOT_REACHABLE;

        /// <summary>
        /// Shared with the caller. requestAOToken and createGuestUser write into it, and the
        /// parameter builders read the email, password, avatar name, server selection and token
        /// from it. It is null when the parameterless constructor is used, so calls that read it
        /// need the other constructor.
        /// </summary>
        private readonly AccountRequest mAccountRequest;

        /// <summary>
        /// One builder per thread, created lazily by makeStringBuilder. ThreadStatic fields start
        /// null on every thread, so no initializer is used.
        /// </summary>
        [ThreadStatic()]
        private static StringBuilder sStringBuilder;

        //---------------------------------------------------------------------
        public MobileAuthAccount(AccountRequest accountRequest)
        {
            mAccountRequest = accountRequest;
        }

        //---------------------------------------------------------------------
        public MobileAuthAccount()
        {
            mAccountRequest = null;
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
        public bool hasAvatarName()
        {
            return mAccountRequest.hasAvatarName();
        }

        //---------------------------------------------------------------------
        public ConnectionParameters login(string token)
        {
            ConnectionParameters connectionParameters;
            try
            {
                // Sends email, password, language, nation and revision as a POST form. A failed
                // answer is turned into an exception, so the single catch below maps it, like any
                // other exception in these steps, to MAS_NOT_REACHABLE.
                HttpResponse response = sendHttpRequest(POST, LOGIN, makeLoginParameters());
                if(failed(response))
                    throw new Exception();

                connectionParameters = processLoginResponse(response);

                // When the login answer gives no valid token but the caller passed one that the
                // E.hasChars check accepts, that token is used and the account is treated as
                // having a world.
                if(!connectionParameters.hasValidToken() && E.hasChars(token))
                {
                    connectionParameters.gis_token = token;
                    connectionParameters.hasWorld = true;
                }

                // With a world, the final result comes from requestAOToken, which also stores the
                // token in the AccountRequest. Without one, the login parameters are returned as
                // they are, with hasWorld false.
                return connectionParameters.hasWorld ? requestAOToken(connectionParameters.gis_token) : connectionParameters;
            }
            catch(Exception)
            {
                connectionParameters = makeErrorConnectionParameters(MAS_NOT_REACHABLE);
            }

            return connectionParameters;
        }

        //---------------------------------------------------------------------
        public MobileAuthValidation validateToken()
        {
            // Sends the token held in the AccountRequest together with revision. validate below
            // sends the same request but reduces the answer to its expiry time.
            var response = sendHttpRequest(GET, VALIDATE, makeValidateParameters());
            if(failed(response))
                return new MobileAuthValidation(ErrorCode.MAS_NOT_REACHABLE);

            return new MobileAuthValidation(XmlReader.readXml<MobileAuthValidationResponse>(response));
        }

        //---------------------------------------------------------------------
        public DateTime validate()
        {
            // Failure gives new DateTime(0), the zero tick value, and processValidateResponse
            // returns the same value for an unreadable answer, so callers compare against it
            // instead of catching.
            var response = sendHttpRequest(GET, VALIDATE, makeValidateParameters());
            if(failed(response))
                return new DateTime(0);

            return processValidateResponse(response);
        }

        //---------------------------------------------------------------------
        public ConnectionParameters requestAOToken(string gisToken)
        {
            // Even an error result from processAOTokenResponse gets the token and hasWorld set
            // below. The token is also stored in the AccountRequest whether or not the server
            // accepted it.
            var response = sendHttpRequest(GET, REQUEST_AO_TOKEN, makeRequestTokenParameters(gisToken));
            if(failed(response))
            {
                return makeErrorConnectionParameters(MAS_NOT_REACHABLE);
            }

            var connectionParameters = processAOTokenResponse(response);
            connectionParameters.gis_token = gisToken;
            connectionParameters.hasWorld = true;

            mAccountRequest.gisToken = gisToken;

            return connectionParameters;
        }

        //---------------------------------------------------------------------
        public ConnectionParameters createAOUser(string gisToken)
        {
            // Sends the token with the avatar name and the selected game world from the
            // AccountRequest. Unlike requestAOToken, it stores nothing and does not set hasWorld.
            var response = sendHttpRequest(GET, CREATE_AO_TOKEN, makeCreateTokenParameters(gisToken));
            if(failed(response))
            {
                return makeErrorConnectionParameters(MAS_NOT_REACHABLE);
            }

            return processAOTokenResponse(response);
        }

        //---------------------------------------------------------------------
        public ConnectionParameters createGuestUser(string username)
        {
            // A guest needs only a user name plus language, nation and revision; no token is sent.
            var response = sendHttpRequest(GET, CREATE_GUEST_PLAYER, makeCreateGuestTokenParameters(username));
            if(failed(response))
            {
                return makeErrorConnectionParameters(MAS_NOT_REACHABLE);
            }

            var connectionParameters = processAOTokenResponse(response);

            // A guest account has no email or password, so both are blanked, and the token from
            // the answer becomes the stored one in the shared AccountRequest.
            accountRequest.gisToken = connectionParameters.gis_token;
            accountRequest.eMail = string.Empty;
            accountRequest.uPlayPassword = string.Empty;

            return connectionParameters;
        }

        //---------------------------------------------------------------------
        public MobileAuthCreate registerGuest(string token)
        {
            // POST, because the email and password from the AccountRequest go along with the token
            // and the eula flag, which is "1" when acceptAGB is set and "0" otherwise.
            var response = sendHttpRequest(POST, REGISTER_GUEST, makeRegisterGuestParameters(token));
            if(failed(response))
                return new MobileAuthCreate(ErrorCode.MAS_NOT_REACHABLE);

            return new MobileAuthCreate(XmlReader.readXml<MobileAuthCreateResponse>(response));
        }

        //---------------------------------------------------------------------
        public MobileAuthServerInfo requestServerInfo(string token)
        {
            // Unlike the other calls, a failed request gives null rather than an object holding an
            // error code, so callers must check for null.
            var response = sendHttpRequest(GET, REQUEST_AO_SERVER_INFO, makeRequestAOServerInfoParameters(token));
            if(failed(response))
                return null;

            return new MobileAuthServerInfo(XmlReader.readXml<MobileAuthServerInfoResponse>(response));
        }

        //---------------------------------------------------------------------
        public MobileAuthSimpleValidation validateUserName(string username)
        {
            var response = sendHttpRequest(GET, VALIDATE_USER_NAME, makeRequestUsernameParameters(username));
            if(failed(response))
                return new MobileAuthSimpleValidation(ErrorCode.MAS_NOT_REACHABLE);

            return processUserNameValidationResponse(response);
        }

        //---------------------------------------------------------------------
        public MobileAuthSimpleValidation validateEmail(string email)
        {
            var response = sendHttpRequest(GET, VALIDATE_EMAIL, makeRequestEmailParameters(email));
            if(failed(response))
                return new MobileAuthSimpleValidation(ErrorCode.MAS_NOT_REACHABLE);

            // The email check answers in the same shape as the user name check, so it shares that
            // parser.
            return processUserNameValidationResponse(response);
        }

        //---------------------------------------------------------------------
        public MobileAuthResult renameUser(string username, string token)
        {
            // Keeps only the result of rename and drops the rest of the validation object.
            var validation = rename(username, token);
            return validation.result;
        }

        //---------------------------------------------------------------------
        public MobileAuthSimpleValidation rename(string username, string token)
        {
            var response = sendHttpRequest(GET, RENAME, makeRenameParameters(username, token));
            if(failed(response))
                return new MobileAuthSimpleValidation(ErrorCode.MAS_NOT_REACHABLE);

            return processUserNameValidationResponse(response);
        }

        //---------------------------------------------------------------------
        public void setLanguage(string token)
        {
            // The answer and any failure are ignored, and no revision is added to these
            // parameters.
            sendHttpRequest(GET, SET_LANGUAGE, makeSetLanguageParameters(token));
        }

        //---------------------------------------------------------------------
        public MobileAuthResetPassword resetPassword(string email)
        {
            var response = sendHttpRequest(GET, RESET_PASSWORD, makeResetPasswordParameters(email));
            if(failed(response))
                return new MobileAuthResetPassword(ErrorCode.MAS_NOT_REACHABLE);

            return new MobileAuthResetPassword(XmlReader.readXml<MobileAuthResetPasswordResponse>(response));
        }

        //---------------------------------------------------------------------
        public MobileAuthSimpleValidation changePassword(string oldPass, string newPass, string token)
        {
            var response = sendHttpRequest(POST, CHANGE_PASSWORD, makeChangePasswordParameters(oldPass, newPass, token));
            if(failed(response))
                return new MobileAuthSimpleValidation(ErrorCode.MAS_NOT_REACHABLE);

            // An empty body counts as success; see processChangePasswordValidationResponse.
            return processChangePasswordValidationResponse(response);
        }

        //--------------------------------------------------------------------
        public MobileAuthGiveFeedback giveFeedback(string mood, string text, string email)
        {
            // A PUT sends its parameters in the query string, because makeHttpRequest uses the
            // body only for POST.
            var response = sendHttpRequest(PUT, GIVE_FEEDBACK, makeGiveFeedbackParameters(mood, text, email));
            if(failed(response))
                return new MobileAuthGiveFeedback(ErrorCode.MAS_NOT_REACHABLE);

            return new MobileAuthGiveFeedback(XmlReader.readXml<MobileAuthGiveFeedbackResponse>(response));
        }

        //---------------------------------------------------------------------
        private static ConnectionParameters makeErrorConnectionParameters(ErrorCode errorCode)
        {
            // Only result is set by this initializer.
            return new ConnectionParameters { result=MobileAuthResult.createResultNotOk(errorCode) };
        }

        //---------------------------------------------------------------------
        private static ConnectionParameters processLoginResponse(HttpResponse response)
        {
            // No null check here. An answer read as null makes the next line throw, which login
            // catches and reports as MAS_NOT_REACHABLE.
            var loginResponse = XmlReader.readXml<MobileAuthLoginResponse>(response);

            var connectionParameters = loginResponse.createConnectionParameters();
            return AccountHelper.process(connectionParameters);
        }

        //---------------------------------------------------------------------
        private static ConnectionParameters processAOTokenResponse(HttpResponse response)
        {
            var tokenResponse = XmlReader.readXml<MobileAuthAOTokenResponse>(response);
            // An answer that cannot be read is reported as the server being unreachable, as in login.
            if(tokenResponse == null)
            {
                return makeErrorConnectionParameters(MAS_NOT_REACHABLE);
            }

            var connectionParameters = tokenResponse.createConnectionParameters();
            return AccountHelper.process(connectionParameters);
        }

        //---------------------------------------------------------------------
        private static MobileAuthSimpleValidation processUserNameValidationResponse(HttpResponse response)
        {
            var userNameResponse = XmlReader.readXml<MobileAuthSimpleValidationResponse>(response);
            return new MobileAuthSimpleValidation(userNameResponse);
        }

        //---------------------------------------------------------------------
        private static MobileAuthSimpleValidation processChangePasswordValidationResponse(HttpResponse response)
        {
            MobileAuthSimpleValidationResponse validation;

            // When the E.hasChars check on the body text fails, a result of "1" is built locally
            // instead of parsing, so an empty answer means success.
            if(E.hasChars(response.text))
            {
                validation = XmlReader.readXml<MobileAuthSimpleValidationResponse>(response);
            }
            else
            {
                validation = new MobileAuthSimpleValidationResponse { result="1" };
            }

            return new MobileAuthSimpleValidation(validation);
        }

        //---------------------------------------------------------------------
        private static DateTime processValidateResponse(HttpResponse response)
        {
            // A null answer or an unparsable valid_till both throw inside the try and give new
            // DateTime(0), the same value validate returns for a failed request.
            try
            {
                var validateResponse = XmlReader.readXml<MobileAuthValidationResponse>(response);
                return DateTime.Parse(validateResponse.valid_till);
            }
            catch(Exception)
            {
                return new DateTime(0);
            }
        }

        //---------------------------------------------------------------------
        private static bool failed(HttpResponse response)
        {
            // A missing response from an unreachable server and a response rejected by isOk are
            // treated alike by every caller.
            return response == null || !response.isOk();
        }

        //---------------------------------------------------------------------
        private NameValueCollection makeLoginParameters()
        {
            // The credentials go in the POST body. Language and nation come from the current
            // locale and country detection instances at call time.
            AccountRequest aR = mAccountRequest;

            var parameters = new NameValueCollection();
            parameters.Add("login", aR.eMail);
            parameters.Add("password", aR.uPlayPassword);
            parameters.Add("language", LocaManager.instance.currentLanguage);
            parameters.Add("nation", CountryDetection.instance.countryCode);

            return appendRevAndMaintenance(parameters);
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeCreateGuestTokenParameters(string username)
        {
            var parameters = new NameValueCollection();
            parameters.Add("username", username);
            parameters.Add("language", LocaManager.instance.currentLanguage);
            parameters.Add("nation", CountryDetection.instance.countryCode);

            return appendRevAndMaintenance(parameters);
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeRequestTokenParameters(string gisToken)
        {
            var parameters = new NameValueCollection();
            parameters.Add("token", gisToken);

            return appendRevAndMaintenance(parameters);
        }

        //---------------------------------------------------------------------
        private NameValueCollection makeCreateTokenParameters(string gisToken)
        {
            // avatarName and serverSelection are read from the AccountRequest at call time.
            var parameters = new NameValueCollection();
            parameters.Add("token", gisToken);
            parameters.Add("name", mAccountRequest.avatarName);
            parameters.Add("gameWorldId", mAccountRequest.serverSelection);

            return appendRevAndMaintenance(parameters);
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeSetLanguageParameters(string token)
        {
            var parameters = new NameValueCollection();
            parameters.Add("token", token);
            parameters.Add("language", LocaManager.instance.currentLanguage);
            parameters.Add("nation", CountryDetection.instance.countryCode);
            return parameters;
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeRequestUsernameParameters(string username)
        {
            var parameters = new NameValueCollection();
            parameters.Add("name", username);
            return parameters;
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeRequestEmailParameters(string email)
        {
            var parameters = new NameValueCollection();
            parameters.Add("email", email);
            return parameters;
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeRenameParameters(string name, string token)
        {
            var parameters = new NameValueCollection();
            parameters.Add("newName", name);
            parameters.Add("token", token);
            return parameters;
        }

        //---------------------------------------------------------------------
        private NameValueCollection makeRequestAOServerInfoParameters(string token)
        {
            var parameters = new NameValueCollection();
            parameters.Add("token", token);
            // The friends parameter is always sent, and it is always empty.
            parameters.Add("facebookFriends", string.Empty);
            return parameters;
        }

        //---------------------------------------------------------------------
        private NameValueCollection makeRegisterGuestParameters(string token)
        {
            AccountRequest aR = mAccountRequest;
            var parameters = new NameValueCollection();
            parameters.Add("email", aR.eMail);
            parameters.Add("password", aR.uPlayPassword);
            parameters.Add("eula", aR.acceptAGB ? "1" : "0");
            parameters.Add("token", token);
            return parameters;
        }

        //---------------------------------------------------------------------
        private NameValueCollection makeValidateParameters()
        {
            var parameters = new NameValueCollection();
            // Uses the token currently held in the AccountRequest, for example one stored by
            // requestAOToken or createGuestUser.
            parameters.Add("token", mAccountRequest.gisToken);
            return appendRevAndMaintenance(parameters);
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeGiveFeedbackParameters(string mood, string text, string email)
        {
            var parameters = new NameValueCollection();
            // The player id comes from the top level application's parameters, not from the
            // AccountRequest, so this builder needs no instance.
            parameters.Add("id", mx.core.FlexGlobals.topLevelApplication.parameters.playerid);
            parameters.Add("mood", mood);
            parameters.Add("text", text);
            parameters.Add("revision", revision);

            // email is optional and is added only when the E.hasChars check passes.
            if(E.hasChars(email))
                parameters.Add("email", email);
            return parameters;
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeResetPasswordParameters(string email)
        {
            var parameters = new NameValueCollection();
            parameters.Add("email", email);
            parameters.Add("revision", revision);
            return parameters;
        }

        //---------------------------------------------------------------------
        private static NameValueCollection makeChangePasswordParameters(string oldPass, string newPass, string token)
        {
            var parameters = new NameValueCollection();
            parameters.Add("token", token);
            parameters.Add("old_pw", oldPass);
            parameters.Add("new_pw", newPass);
            return parameters;
        }

        //---------------------------------------------------------------------
        // IGNORE MAINTENANCE
        // solange wir die Moeglichkeit dieser Art haben im Match ggf
        // von Maintenance abzuseheb, solange bleibt der Mechanismus
        // der folgenden Methode drinnen und muss im Match unterstuetzt werden
        // hier saugt er einfach nur.
        private static NameValueCollection appendRevAndMaintenance(NameValueCollection coll)
        {
            // Adds to and returns the same collection. revision is always appended. The
            // maintenance flag is appended only when the configured string is exactly "true",
            // compared case-sensitively, so "True" or "1" send nothing.
            coll.Add("revision", revision);
            if("true" == ignoreMaintenance)
            {
                coll.Add(IGNORE_MAINTENANCE, ignoreMaintenance);
            }
            return coll;
        }

        //---------------------------------------------------------------------
        private static HttpResponse sendHttpRequest(HttpVerb httpVerb, string queryUri, NameValueCollection parameters)
        {
            HttpRequest request = makeHttpRequest(httpVerb, queryUri, parameters);
            // send is not wrapped in a try here, so an exception from it reaches the caller; login
            // is the only caller that catches one.
            request.maximumRetryCount = 1;
            // A server that cannot be reached leaves the response null: the callers' failed().
            request.send();
            // Every request is logged, failed or not, with its text first passed through
            // hideSecrets.
            log(request, "sendRequest");
            return request.response;
        }

        //---------------------------------------------------------------------
        private static HttpRequest makeHttpRequest(HttpVerb verb, string queryUri, NameValueCollection parameters)
        {
            // A POST sends its parameters as a form in its body, which keeps the passwords out of
            // the URL.
            if(verb == POST)
            {
                // The URL is built from an empty collection so that no parameter lands in it, and
                // the encoded parameters become the form body instead.
                var request = HttpVerbs.makeRequest(verb, makeRequestUrl(queryUri, new NameValueCollection()), parameters.urlEncode());
                request.addUrlEncodedHeader();
                return request;
            }

            // GET and PUT carry every parameter, tokens included, in the query string, which log
            // masks through hideSecrets.
            string uri = makeRequestUrl(queryUri, parameters);
            return HttpVerbs.makeRequest(verb, uri);
        }

        //---------------------------------------------------------------------
        private static string makeRequestUrl(string queryUri, NameValueCollection parameters)
        {
            // Example for LOGIN: authUrl, then a '/' when E.last(authUrl) is not '/', then
            // "login/?", then the encoded parameters.
            var sb = makeStringBuilder();
            sb.Append(authUrl);
            if(E.last(authUrl) != '/')
                sb.Append('/');
            sb.Append(queryUri);
            sb.Append(parameters.urlEncode());

            // ToString copies the text out before the next call on this thread reuses the shared
            // builder.
            return sb.ToString();
        }

        //---------------------------------------------------------------------
        private static StringBuilder makeStringBuilder()
        {
            // Reuses this thread's builder, creating it with a capacity of 400 on first use.
            // Setting Length to 0 clears whatever the previous URL left behind.
            var sb = sStringBuilder;
            if(sb == null)
                sStringBuilder = sb = new StringBuilder(400);

            sb.Length = 0;
            return sb;
        }

        //---------------------------------------------------------------------
        private static void log(HttpRequest request, string funcname)
        {
            // Each part stays "NULL" when the request, its response or its URI is missing.
            string reqStr = "NULL";
            string resStr = "NULL";

            if(request != null)
            {
                // A line break is put between each "><" so every XML tag logs on its own line, and
                // masking runs on the result.
                if(request.response != null)
                    resStr = hideSecrets(request.response.text.Replace("><", ">\n<"));

                // Only the URI is logged as the request, so POST bodies with passwords never reach
                // the log.
                if(request.uri != null)
                    reqStr = hideSecrets(request.uri.ToString());
            }

            Log.xwarn("SERVER",
                "MobileAuthAccount.{0}():\nREQUEST\n{1}\nRESPONSE\n{2}",
                funcname, reqStr, resStr);
        }

        //---------------------------------------------------------------------
        private static string hideSecrets(string text)
        {
            // Masks the value after password=, old_pw=, new_pw= or token= up to the next '&', and
            // the text of gis_token and game_token elements up to the next '<'. Example:
            // "token=ab12&revision=5" becomes "token=***&revision=5". The token= pattern also
            // matches inside longer names such as gis_token=.
            text = Regex.Replace(text, "((?:password|old_pw|new_pw|token)=)[^&]*", "$1***");
            return Regex.Replace(text, "(<(?:gis_token|game_token)>)[^<]*", "$1***");
        }
    }
}
