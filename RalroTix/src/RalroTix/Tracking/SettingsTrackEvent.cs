using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for a visit to the settings screen, with the sound and music switches on entry and exit; collect takes the values from the service.
    /// </summary>
    public class SettingsTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public bool musicEnabledEntry;
        public bool musicEnabledExit;
        public bool soundEnabledEntry;
        public bool soundEnabledExit;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            musicEnabledEntry = service.musicEnabledEntry;
            musicEnabledExit = service.musicEnabledExit;
            soundEnabledEntry = service.soundEnabledEntry;
            soundEnabledExit = service.soundEnabledExit;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Music_Entry", E.toString(musicEnabledEntry)},
                {"Music_Exit", E.toString(musicEnabledExit)},
                {"Sound_Entry", E.toString(soundEnabledEntry)},
                {"Sound_Exit", E.toString(soundEnabledExit)},
            };
        }

        public string eventId
        {
            get { return "09_SETTINGS"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
