using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for the start of an asset bundle download; collect takes the values from the service.
    /// </summary>
    public class DownloadStartTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public int xp;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            xp = service.playerLevel;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"XP", E.toString(xp)},
            };
        }

        public string eventId
        {
            get { return "04_DOWNLOAD_START"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
