using System.Collections.Generic;

using AOT.Gui;
using PureMVC.Interfaces;
using RalroTix.Gui;

namespace AOT.Mediators
{
    /// <summary>
    /// Opens the details of a world in the server list when its entry is tapped, and closes them
    /// on the second tap; the entry's pointer marks the world as the one chosen.
    /// </summary>
    public class ServerItemPopupMediator : UiMediator
    {
        public const string NAME = "ServerItemPopupMediator";

        public ServerItemPopupMediator()
            : base(NAME, new List<string> { "TOOGLE_SERVER_ITEM_POPUP" })
        {
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case "TOOGLE_SERVER_ITEM_POPUP":
                    var item = n.body as ServerListItemView;
                    if (item == null)
                    {
                        return;
                    }
                    bool open = !item.resourcesPointer.activeSelf;
                    item.resourcesPointer.SetActive(open);
                    if (open)
                    {
                        UiView.PanelServerItemPopup.requestShow(item.socialFriendsServerMapping);
                    }
                    else
                    {
                        UiView.PanelServerItemPopup.requestHide();
                    }
                    break;
            }
        }
    }
}
