using System.Collections.Generic;

using AOT.Account;
using AOT.Gui;
using PureMVC.Interfaces;
using RalroTix.Gui;
using RalroTix.Logging;

namespace AOT.Mediators
{
    /// <summary>
    /// Opens the server selection when the player asks for it: it fetches the worlds the player's
    /// friends play on and lists them.
    /// </summary>
    public class ServerSelectionScreenMediator : UiMediator
    {
        public const string NAME = "ServerSelectionScreenMediator";

        public ServerSelectionScreenMediator()
            : base(NAME, new List<string> { "REQUEST_SERVER_SELECTION" })
        {
        }

        private ServerSelectionScreenView view
        {
            get { return (ServerSelectionScreenView)viewComponent; }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case "REQUEST_SERVER_SELECTION":
                    SocialFriendsServerMapping.request(onServersReceived);
                    break;
            }
        }

        /// <summary>
        /// The screen opens once the worlds are known; on an error it stays closed.
        /// </summary>
        private void onServersReceived(List<SocialFriendsServerMapping> mappings, object error)
        {
            if (error != null || mappings == null)
            {
                Log.xerror(Tags.MEDIATOR, "ServerSelectionScreenMediator: no servers ({0})", error);
                return;
            }
            view.servers.setParent(view);
            view.servers.setItems(mappings);
            UiView.PanelServerSelectionScreen.requestShow();
        }
    }
}
