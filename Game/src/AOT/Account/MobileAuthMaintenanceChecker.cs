/*
 * Asks a server whether a shutdown is scheduled for a game world. It sends a GET to the shutdown
 * URL, and an answer that is not empty is parsed for a shutdown time, which is converted to local
 * time. checkForShutdown wraps this work so that any exception is logged with the last request id
 * and the URL, then reported as false.
 */
using System;

using RalroTix.Http;
using RalroTix.Resources;
using RalroTix.Logging;

namespace AOT.Account
{
    //-------------------------------------------------------------------------
    public class MobileAuthMaintenanceChecker
    {
        private readonly string mUrl;
        /// <summary>
        /// Set from each request before it is sent, so the error log in checkForShutdown can name
        /// it.
        /// </summary>
        private string mRequestId;

        //---------------------------------------------------------------------
        public MobileAuthMaintenanceChecker(string url)
        {
            mUrl = url;
        }

        //---------------------------------------------------------------------
        public MobileAuthMaintenanceChecker(string host, string gameworld)
            : this(makeShutdownUrl(host, gameworld))
        {
        }

        //---------------------------------------------------------------------
        private static string makeShutdownUrl(string host, string gameworld)
        {
            // Example: host "h" or "h/" with gameworld "w1" both give "h/shutdown?gameworld=w1".
            var slash = host.EndsWith("/") ? string.Empty : "/";
            return string.Format("{0}{1}shutdown?gameworld={2}", host, slash, gameworld);
        }

        //---------------------------------------------------------------------
        public bool checkForShutdown(out DateTime dateTime)
        {
            dateTime = default(DateTime);
            try
            {
                return doCheckForShutdown(ref dateTime);
            }
            catch(Exception e)
            {
                Log.xerror("SERVER", "[{0}] MobileAuthMaintenanceChecker" +
                    ".checkForShutdown({1}): {2}", mRequestId, mUrl, e);
                return false;
            }
        }

        //---------------------------------------------------------------------
        private bool doCheckForShutdown(ref DateTime dateTime)
        {
            var request = HttpVerbs.makeRequest(HttpVerb.GET, mUrl);
            request.maximumRetryCount = 1;
            mRequestId = request.id;
            request.send();

            if(request.isResponseOk())
            {
                var response = request.response;

                // An empty body returns false without any parsing.
                if(response.byteCount > 0)
                {
                    var mobileAuthResponse = XmlReader.readXml<MobileAuthMaintenanceResponse>(response);
                    if(mobileAuthResponse != null &&
                        DateTime.TryParse(mobileAuthResponse.shutdown, out dateTime))
                    {
                        // A time parsed without zone information has Kind Unspecified, which
                        // ToLocalTime treats as UTC. A time with an offset is parsed as local and
                        // stays as it is.
                        dateTime = dateTime.ToLocalTime();
                        return true;
                    }
                }
            }

            // On every false path dateTime is left at default(DateTime), which is also the value
            // TryParse sets on failure.
            return false;
        }
    }
}
