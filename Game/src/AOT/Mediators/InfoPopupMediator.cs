/*
 * Drives the info popup view from UI notifications: a show passes the notification data to the
 * view and then shows it, and a hide hides it.
 */
using AOT.Gui;

namespace AOT.Mediators
{
    public class InfoPopupMediator : UiMediator
    {
        public const string NAME = "InfoPopupMediator";

        public InfoPopupMediator() : base(NAME) {}

        private InfoPopupView view
        {
            get { return (InfoPopupView) viewComponent; }
        }

        protected override void handleUiNotification(UiNotification n)
        {
            switch(n.type) {
                case UiNotification.Type.SHOW:
                    // The item is set before show, so the view opens with the new data.
                    view.setItem(n.data);
                    view.show();
                    break;
                case UiNotification.Type.HIDE:
                    view.hide();
                    break;
            }
        }

    }
}
