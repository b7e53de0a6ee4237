/*
 * Snapshots the session number, error text and player level from an ITrackingService and exposes
 * them as an untimed analytics event with a string dictionary. Call collect before getCollection,
 * or the dictionary carries zeros and a null error.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for an error shown to the player; collect takes the values from the service.
    /// </summary>
    public class ErrorTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public string gameError;
        public int xp;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            // gameError goes into the dictionary as is, without E.toString, so a null from the
            // service becomes a null value.
            gameError = service.gameError;
            xp = service.playerLevel;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Game_Error", gameError},
                {"XP", E.toString(xp)},
            };
        }

        public string eventId
        {
            get { return "06_ERROR"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
