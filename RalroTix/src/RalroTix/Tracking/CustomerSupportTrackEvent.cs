/*
 * An analytics event, with id 10_CUSTOMER_SUPPORT, that is not timed. collect copies the session
 * number, player level and game language from a tracking service, and getCollection then returns
 * them as string pairs under fixed keys.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for a message to customer support; collect takes the values from the service.
    /// </summary>
    public class CustomerSupportTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public int xp;
        public string gameLanguage;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            // The xp field, and so the XP key, is filled from service.playerLevel.
            xp = service.playerLevel;
            gameLanguage = service.gameLanguage;
        }

        public Dictionary<string, string> getCollection()
        {
            // A new dictionary is built on each call from the fields, so if collect has not run, 0
            // and a null language are sent.
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"XP", E.toString(xp)},
                {"Game_Language", gameLanguage},
            };
        }

        public string eventId
        {
            get { return "10_CUSTOMER_SUPPORT"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
