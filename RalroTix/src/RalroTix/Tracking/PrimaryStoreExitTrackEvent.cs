/*
 * Captures how a visit to the premium currency shop ended: collect copies the outcome, visit time,
 * scroll flag and displayed packs from an ITrackingService, and getCollection reports them as
 * strings for an untimed analytics event. Run collect first; otherwise the dictionary holds
 * defaults and a null Packs_Displayed value.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for the closing of the premium currency shop; collect takes the values from the service.
    /// </summary>
    public class PrimaryStoreExitTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public TrackingTypes.StoreOutcome outcome;
        public double visitTime;
        public bool dragged;
        public string packsDisplayed;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            outcome = service.primaryStoreOutcome;
            visitTime = service.primaryStoreVisitTime;
            // The dragged flag is sent under the key Scrolled. The outcome is written by its enum
            // name, and packsDisplayed is passed through unchanged.
            dragged = service.shopScreenViewDragged;
            packsDisplayed = service.packsDisplayed;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Store_Outcome", outcome.ToString()},
                {"Visit_Time", E.toString(visitTime)},
                {"Scrolled", E.toString(dragged)},
                {"Packs_Displayed", packsDisplayed},
            };
        }

        public string eventId
        {
            get { return "13_PRIMARY_STORE_EXIT"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
