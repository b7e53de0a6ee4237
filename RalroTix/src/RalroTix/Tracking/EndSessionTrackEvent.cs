/*
 * Snapshots end-of-session figures from an ITrackingService into public fields and turns them into
 * a string dictionary for analytics. collect must run before getCollection; otherwise
 * getCollection reports the field defaults, which are all zero. eventId names the event, and
 * isTimedEvent reports it as untimed.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for session end; collect takes the values from the service.
    /// </summary>
    public class EndSessionTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public double sessionDuration;
        public double globalPlayTime;
        public int xp;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            sessionDuration = service.sessionDuration;
            globalPlayTime = service.globalPlayTime;
            // The xp field holds service.playerLevel, and getCollection sends it under the key XP.
            xp = service.playerLevel;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Session_Duration", E.toString(sessionDuration)},
                {"Global_Playtime", E.toString(globalPlayTime)},
                {"XP", E.toString(xp)},
            };
        }

        public string eventId
        {
            get { return "02_END_SESSION"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
