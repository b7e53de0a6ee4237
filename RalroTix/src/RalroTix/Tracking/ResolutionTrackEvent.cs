/*
 * Reports the screen size for the session as an untimed analytics event, taking only the session
 * number from an ITrackingService.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for the screen resolution; collect takes the values from the service.
    /// </summary>
    public class ResolutionTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public int screenWidth;
        public int screenHeight;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            // Width and height come from Unity's Screen at the moment collect runs, not from the
            // service. A later resize or rotation isn't reflected until collect is called again.
            screenWidth = Screen.width;
            screenHeight = Screen.height;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Screen_Width", E.toString(screenWidth)},
                {"Screen_Height", E.toString(screenHeight)},
            };
        }

        public string eventId
        {
            get { return "03_RESOLUTION"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
