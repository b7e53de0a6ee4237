/*
 * Captures the end of an item shop visit: collect copies the entry count, order count, visit time
 * and selected category from an ITrackingService. getCollection then reports them as strings for
 * an untimed analytics event. The values are a snapshot of the service at collect time.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for the closing of the item shop; collect takes the values from the service.
    /// </summary>
    public class SecondaryStoreExitTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public int entryNumber;
        public int orderNumber;
        public double visitTime;
        public string category;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            entryNumber = service.secondaryStoreEntryNumber;
            orderNumber = service.secondaryStoreOrderNumber;
            visitTime = service.secondaryStoreVisitTime;
            // category is a string sent unchanged under Category. It is null until collect runs,
            // or if the service returns null.
            category = service.selectedShopCategory;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Entry_nb", E.toString(entryNumber)},
                {"Order_nb", E.toString(orderNumber)},
                {"Visit_Time", E.toString(visitTime)},
                {"Category", category},
            };
        }

        public string eventId
        {
            get { return "15_SECONDARY_STORE_EXIT"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
