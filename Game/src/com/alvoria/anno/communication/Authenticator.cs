/*
 * Performs the plain HTTP steps that come before any AMF call. authenticate posts the user and
 * token and stores the chat parameters parsed from the reply. enterZone posts the same pair plus
 * the zone id and stores the reply text as the AMF server URL. getCrossDomainXml derives its URL
 * from that AMF server URL, so it only works after enterZone. The two protected virtual methods do
 * the actual transfer; on an unsuccessful request they throw the request's exception instead of
 * returning.
 */
using System.Collections.Specialized;
using System.Text;
using RalroTix;
using RalroTix.Http;
using RalroTix.Logging;

namespace com.alvoria.anno.communication
{
    public class Authenticator
    {
        private readonly CommunicationContext mContext;

        public Authenticator(CommunicationContext communicationContext)
        {
            mContext = communicationContext;
        }

        protected CommunicationContext context
        {
            get { return mContext; }
        }

        public void authenticate()
        {
            var url = mContext.authUrl;
            var data = mContext.authParams;
            Log.xdebug(Logname.SERVER, "Authenticator.authenticate({0})", url);
            // The reply text is split on '|' by saveChatParameters, which expects at least three
            // parts.
            var chatParameters = uploadValues(url, data);
            mContext.saveChatParameters(chatParameters);
        }

        public void enterZone()
        {
            var url = mContext.enterZoneUrl;
            var data = mContext.enterZoneParams;
            var amfServerUrl = uploadValues(url, data);
            Log.xdebug(Logname.SERVER, "Authenticator.enterZone(amfServer={0})", amfServerUrl);
            // The whole reply body is taken as the URL, without trimming.
            mContext.amfServerUrl = amfServerUrl;
        }

        private string uploadValues(string url, NameValueCollection data)
        {
            Log.xtrace(Logname.SERVER, "Authenticator.uploadValues({0})", url);
            var responseData = doUploadValues(url, data);
            // The response bytes are decoded as UTF-8 text.
            return E.utf8Encoding.GetString(responseData);
        }

        protected virtual byte[] doUploadValues(string url, NameValueCollection data)
        {
            var body = data.urlEncode();
            var request = HttpVerbs.makeRequest(HttpVerb.POST, url, body);
            request.addUrlEncodedHeader();
            request.send();
            if (request.wasSuccessful())
            {
                return request.response.bytes;
            }
            throw request.exception;
        }

        public void getCrossDomainXml()
        {
            // crossDomainUrl throws InvalidOperationException when amfServerUrl has no scheme or
            // no slash after the host.
            var url = mContext.crossDomainUrl;
            Log.xdebug(Logname.SERVER, "Authenticator.getCrossDomainXml({0})", url);
            var crossDomainXml = doDownloadString(url);
            mContext.crossDomainXml = crossDomainXml;
        }

        protected virtual string doDownloadString(string url)
        {
            var request = HttpVerbs.makeRequest(HttpVerb.GET, url);
            request.send();
            if (request.wasSuccessful())
            {
                return request.response.text;
            }
            throw request.exception;
        }
    }
}
