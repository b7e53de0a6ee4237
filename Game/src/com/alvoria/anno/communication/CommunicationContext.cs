/*
 * Holds the mutable state of one player's connection, shared by the authenticator, message
 * builder, caller and request objects. It keeps URLs, credentials, chat and session data, the
 * DSId, the zone and island, the last known ccVersion and a response counter. Derived URLs and
 * form parameters are computed on each read from the current fields, so later changes such as a
 * new amfServerUrl or zoneId show up in them.
 */
using System;
using System.Collections.Specialized;
using RalroTix;
using RalroTix.Logging;

namespace com.alvoria.anno.communication
{
    public class CommunicationContext
    {
        public string bigBrotherUrl;
        public string amfServerUrl;
        public string authUser;
        public string authToken;
        public string chatServerUsername;
        public string chatServerSID;
        public string chatServerPassword;
        public string sessionId;
        public string crossDomainXml;
        public object dsId;
        public readonly int playerId;
        public int zoneId;
        public int currentIslandId;
        /// <summary>
        /// Starts at -1, so the first version number of zero or more from the server is accepted by
        /// the update check.
        /// </summary>
        public int ccVersion = -1;
        private long mResponseId;

        public CommunicationContext(string bigBrotherUrl, string authUser, string authToken)
        {
            this.bigBrotherUrl = bigBrotherUrl;
            this.authUser = authUser;
            this.authToken = authToken;
            // int.Parse throws FormatException unless authUser is a plain integer, so the user
            // must be numeric.
            playerId = int.Parse(authUser);
            zoneId = playerId; // same for start, will be changed later on
        }

        public string crossDomainUrl
        {
            get
            {
                var protocolIdx = amfServerUrl.IndexOf("://", StringComparison.Ordinal);
                var lastSlashIdx = amfServerUrl.IndexOf('/', protocolIdx + 3);
                // This check runs after both searches; a null amfServerUrl already throws
                // NullReferenceException at the first IndexOf.
                if (protocolIdx == -1 || lastSlashIdx == -1)
                {
                    throw new InvalidOperationException("Invalid amfServerUrl " + amfServerUrl);
                }
                return amfServerUrl.Substring(0, lastSlashIdx + 1) + "crossdomain.xml";
            }
        }

        public string authUrl
        {
            get { return bigBrotherUrl + getAuthPostFix(); }
        }

        private string getAuthPostFix()
        {
            return bigBrotherEndsWith('/') ? "authenticate" : "/authenticate";
        }

        public string enterZoneUrl
        {
            // Appends "Z" and the current milliseconds since 1970, so every read gives a fresh
            // URL.
            get { return bigBrotherUrl + getZoneMarker() + makeUnixTimeStamp(DateTime.UtcNow); }
        }

        private string getZoneMarker()
        {
            return bigBrotherEndsWith('/') ? "Z" : "/Z";
        }

        private bool bigBrotherEndsWith(char c)
        {
            return !string.IsNullOrEmpty(bigBrotherUrl)
                && bigBrotherUrl.last() == c;
        }

        private static readonly DateTime EPOCHE_START = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        public static double makeUnixTimeStamp(DateTime now)
        {
            // Whole milliseconds since 1970 UTC, fractional part dropped. DateTime subtraction
            // ignores Kind, so a local time passed in would be treated as if it were UTC.
            return Math.Truncate((now - EPOCHE_START).TotalMilliseconds);
        }

        public NameValueCollection enterZoneParams
        {
            get
            {
                // authParams builds a new collection on each read, so adding zoneID here does not
                // change later authParams results.
                var data = authParams;
                data["zoneID"] = zoneId.toString();
                return data;
            }
        }

        public NameValueCollection authParams
        {
            get
            {
                var data = new NameValueCollection();
                data["DSOAUTHUSER"] = authUser;
                data["DSOAUTHTOKEN"] = authToken;
                return data;
            }
        }

        public void saveChatParameters(string result)
        {
            var parameters = result.Split('|');
            // Only the first three parts are used; with fewer, the chat fields keep their previous
            // values and only an error is logged.
            if (parameters.Length >= 3)
            {
                chatServerSID = parameters[0];
                chatServerUsername = parameters[1];
                chatServerPassword = parameters[2];
                Log.xdebug(Logname.SERVER, "CommunicationContext.saveChatParameters(user={0})",
                    chatServerUsername);
            }
            else
            {
                Log.xerror(Logname.SERVER, "CommunicationContext.saveChatParameters({0}) - FAILED", result);
            }
        }
        
        public string getNextResponseId()
        {
            // The first id is "/1", the next "/2", and so on for the life of this context.
            mResponseId++;
            // the responseId MUST start with a slash otherwise $MSG_RESULT is nil.
            return '/' + mResponseId.toString();
        }

        public void saveSessionId(string cookie)
        {
            // A reply without a cookie leaves the previous sessionId in place.
            if (string.IsNullOrEmpty(cookie))
            {
                return;
            }
            // cookie looks like "JSESSIONID=<id>; Path=/..."
            sessionId = cookie.Split(';')[0];
            Log.xinfo(Logname.SERVER, "CommunicationContext.saveSessionId({0})", sessionId);
        }

        public override string ToString()
        {
            return string.Format("url={0} user={1}", bigBrotherUrl, authUser);
        }
    }
}
