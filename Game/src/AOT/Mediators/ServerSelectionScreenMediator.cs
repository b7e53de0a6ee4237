using System.Collections.Generic;

using AOT.Account;
using AOT.Gui;
using flash.net;
using mx.core;
using PureMVC.Interfaces;
using RalroTix.Error;
using RalroTix.Gui;
using RalroTix.Http;
using RalroTix.Logging;
using RalroTix.Resources;

namespace AOT.Mediators
{
    /// <summary>
    /// Opens the server selection when the player asks for it: it fetches the worlds the player's
    /// friends play on and lists them. The world confirmed there is asked of the sign-in server,
    /// and the game starts again on it.
    /// </summary>
    public class ServerSelectionScreenMediator : UiMediator
    {
        public const string NAME = "ServerSelectionScreenMediator";

        public ServerSelectionScreenMediator()
            : base(NAME, new List<string> { "REQUEST_SERVER_SELECTION", "SWITCH_SERVER" })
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
                case "SWITCH_SERVER":
                    switchServer((SocialFriendsServerMapping)n.body);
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

        private void switchServer(SocialFriendsServerMapping mapping)
        {
            HttpRequest request = null;
            URLEnvironment.execAsync(
                () => request = MobileAuthSwitchServer.sendSwitchServerRequest(Definitions.instance.annoAuthUrl,
                    FlexGlobals.topLevelApplication.parameters.gisToken, mapping.worldId),
                () => onServerSwitched(MobileAuthSwitchServerResponse.deserializeXml(request)));
        }

        /// <summary>
        /// The game starts again, keeping the saved login, so it logs in to the new world.
        /// </summary>
        private void onServerSwitched(MobileAuthSwitchServerResponse response)
        {
            if (response == null || response.error != null)
            {
                var error = response == null ? new ErrorMsg(ErrorCode.WORLD_CONNECT_FAILED) : new ErrorMsg(response.error);
                UiView.AlertScreen.requestShow(new AlertScreenOkData(error));
                return;
            }
            sendNotification("TEARDOWN", true);
        }
    }
}
