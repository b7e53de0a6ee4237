/*
 * Captures the rate-this-game prompt: collect copies the session number, how many times the prompt
 * has been shown and the player level from an ITrackingService. getCollection then reports them as
 * strings for an untimed analytics event.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for the rate-this-game prompt; collect takes the values from the service.
    /// </summary>
    public class RatingTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public int rateDisplayNumber;
        public int xp;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            rateDisplayNumber = service.rateDisplayNumber;
            // As in the other events, the player level is stored in xp and reported under XP.
            xp = service.playerLevel;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Rate_Display_nb", E.toString(rateDisplayNumber)},
                {"XP", E.toString(xp)},
            };
        }

        public string eventId
        {
            get { return "11_RATING"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
