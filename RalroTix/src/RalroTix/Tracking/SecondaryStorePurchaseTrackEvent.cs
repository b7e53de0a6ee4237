/*
 * Captures a purchase in the item shop: collect copies the item id and quantity, plus the current
 * hard currency and coin balances, from an ITrackingService. getCollection then reports them as
 * strings for an untimed analytics event.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for a purchase in the item shop; collect takes the values from the service.
    /// </summary>
    public class SecondaryStorePurchaseTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public int itemId;
        public int quantity;
        public double hardCurrency;
        public double coins;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            itemId = service.secondaryStoreItemId;
            quantity = service.secondaryStoreQuantity;
            // Both balances are whatever the service holds when collect runs. Whether they include
            // this purchase depends on the service updating them before collect is called.
            hardCurrency = service.hardCurrency;
            coins = service.coins;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Item_Id", E.toString(itemId)},
                {"Quantity", E.toString(quantity)},
                {"Hard_Currency", E.toString(hardCurrency)},
                {"Coins", E.toString(coins)},
            };
        }

        public string eventId
        {
            get { return "17_SECONDARY_STORE_PURCHASE"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
