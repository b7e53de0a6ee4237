/*
 * Captures the state when the premium currency shop is opened: collect copies the session number,
 * entry path, entry count and hard currency from an ITrackingService, and getCollection reports
 * them as strings for an untimed analytics event.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for the opening of the premium currency shop; collect takes the values from the service.
    /// </summary>
    public class PrimaryStoreEntryTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public TrackingTypes.StorePrePath storePrePath;
        public int entryNumber;
        public double hardCurrency;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            // storePrePath is an enum, and getCollection writes its member name through ToString.
            // Before collect runs, it holds the enum's default value 0.
            storePrePath = service.storePrepath;
            entryNumber = service.primaryStoreEntryNumber;
            hardCurrency = service.hardCurrency;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Store_PrePath", storePrePath.ToString()},
                {"Entry_nb", E.toString(entryNumber)},
                {"Hard_Currency", E.toString(hardCurrency)},
            };
        }

        public string eventId
        {
            get { return "12_PRIMARY_STORE_ENTRY"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
