/*
 * Records a real-money purchase: collect copies eight purchase and session values from an
 * ITrackingService, and getCollection turns that snapshot into string pairs for an untimed
 * analytics event. The snapshot stays fixed until collect runs again, so later purchases in the
 * service don't change an event already collected.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for a purchase with real money; collect takes the values from the service.
    /// </summary>
    public class InAppPurchaseTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public int purchaseNumber;
        public int itemId;
        public float price;
        public string currency;
        public double duration;
        public string transactionId;
        public float totalSpent;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            purchaseNumber = service.inAppPurchaseNumber;
            itemId = service.iapItemId;
            price = service.iapPrice;
            currency = service.iapCurrency;
            duration = service.iapDuration;
            transactionId = service.transactionId;
            totalSpent = service.totalMoneySpentInAppPurchase;
        }

        public Dictionary<string, string> getCollection()
        {
            // Currency and Transaction_Id go in unchanged as strings, while the numeric values go
            // through E.toString. Each key appears once, since a repeated key in a collection
            // initializer throws ArgumentException.
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Purchase_nb", E.toString(purchaseNumber)},
                {"Item_Id", E.toString(itemId)},
                {"Price", E.toString(price)},
                {"Currency", currency},
                {"Duration", E.toString(duration)},
                {"Transaction_Id", transactionId},
                {"Total_Spent", E.toString(totalSpent)},
            };
        }

        public string eventId
        {
            get { return "16_IN_APP_PURCHASE"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
