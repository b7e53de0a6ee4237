/*
 * An analytics event, with id 05_DOWNLOAD_END, that is not timed. collect copies the session
 * number and the bundle download's outcome, size and duration from a tracking service, and
 * getCollection then returns them as string pairs under fixed keys.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for the end of an asset bundle download; collect takes the values from the service.
    /// </summary>
    public class DownloadEndTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public TrackingTypes.DownloadOutcome outcome;
        public int downloadSize;
        public double downloadDuration;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            outcome = service.bundleOutcome;
            downloadSize = service.bundleDownloadSize;
            downloadDuration = service.bundleDownloadDuration;
        }

        public Dictionary<string, string> getCollection()
        {
            // A new dictionary is built on each call from the fields, so if collect has not run,
            // zeros and the enum's default outcome are sent.
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Download_Outcome", outcome.ToString()},
                {"Download_Size", E.toString(downloadSize)},
                {"Download_Duration", E.toString(downloadDuration)},
            };
        }

        public string eventId
        {
            get { return "05_DOWNLOAD_END"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
