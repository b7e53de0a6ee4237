/*
 * Forwards shop purchases and notification messages to the purchase popup view.
 * SHOW_NOTIFICATION_MESSAGE carries either a production item or a generic message, and the type of
 * the body decides which view method runs.
 */
namespace AOT.Mediators
{
    using System.Collections.Generic;
    using com.alvoria.anno;
    using com.alvoria.anno.gui.model.vo;
    using com.alvoria.anno.itemproduction;

    public class PurchasePopupMediator : UiMediator
    {
        public new const string NAME = "PurchasePopupMediator";

        public PurchasePopupMediator()
            : base(NAME, new List<string>()
                {
                    Notifications.GAIN_RESOURCES_SHOP,
                    Notifications.SHOW_NOTIFICATION_MESSAGE
                })
        {
        }

        public PurchasePopupView view {
            get { return (PurchasePopupView)viewComponent; }
        }

        override public void handleNotification(PureMVC.Interfaces.INotification n) {
            base.handleNotification(n);
            switch (n.name) {
                case Notifications.GAIN_RESOURCES_SHOP: {
                    // The as cast passes null to the view when the body is not a ShopItemGVO.
                    view.onGainFromShop(n.getBody() as ShopItemGVO);
                    break;
                }
                case Notifications.SHOW_NOTIFICATION_MESSAGE: {
                    // The two type checks are independent, and a body that matches neither type is
                    // ignored.
                    var prod = n.getBody() as ProductionItemVO;
                    if (prod != null) {
                        view.onRubiesForItem(prod);
                    }
                    var msg = n.getBody() as PurchasePopupView.GenericMessage;
                    if (msg != null) {
                        view.onGenericMessage(msg);
                    }
                    break;
                }
            }
        }
    }
}
