/*
 * Carries out play, guest-create and guest-register requests through MobileAuthAccount and reports
 * each outcome as a play response or an account notification. A play request either creates a
 * user, when the account has an avatar name, or logs in with the request's gis token. Both paths
 * end in sendLogin, which checks the connection parameters and keeps the returned gis token. It
 * then answers OK when a world is set, or else requests server info so a world can be chosen.
 * mGisToken links these steps: sendLogin writes it, and requestServerInfo and handleCreate read
 * it.
 */
using AOT.Account;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game;
using RalroTix.Error;
using PureMVC.Interfaces;
using UnityEngine;
using FastMediator = PureMVC.Patterns.Mediator;

namespace AOT.Mediators
{
    using AOT.SaveSystem;
    using com.alvoria.anno.communication;
    using com.alvoria.anno.gui;

    public class MobileAuthAccountMediator : BaseAccountMediator
    {
        public const string NAME = "MobileAuthAccountMediator";

        /// <summary>
        /// Written only by sendLogin, after a result that is ok. handleCreate therefore uses the
        /// token left by the most recent such login.
        /// </summary>
        private string mGisToken;

        public MobileAuthAccountMediator()
            : base()
        {
            this.name = NAME;
        }

        public override void handleNotification(INotification n)
        {
            var accountRequest = n.body as AccountRequest;

            if (accountRequest == null)
            {
                return;
            }

            var account = new MobileAuthAccount(accountRequest);

            switch (n.name)
            {
                case "ACCOUNT_REQUEST_PLAY":
                    handlePlayRequest(account);
                    break;
                case "ACCOUNT_REQUEST_GUEST_CREATE":
                    handleGuestRequest(account);
                    break;
                case "ACCOUNT_REQUEST_GUEST_REGISTER":
                    handleGuestRegisterRequest(account);
                    break;
            }
        }

        /// <summary>
        /// Unlike a plain login, the request's gisToken is passed to account.login.
        /// </summary>
        protected override void handleLogin(IAccount account)
        {
            ConnectionParameters conParams = account.login(account.accountRequest.gisToken);
            sendLogin(account, conParams);
        }

        private void sendLogin(IAccount account, ConnectionParameters conParams)
        {
            // The checks run in order. Null parameters answer WORLD_CONNECT_FAILED, and a result
            // that is not ok is forwarded unchanged. Only then is the token stored.
            if (conParams == null)
            {
                sendPlayResponse(MobileAuthResult.createResultNotOk(ErrorCode.WORLD_CONNECT_FAILED));
                return;
            }
            else if (!conParams.result.ok)
            {
                sendPlayResponse(conParams.result);
                return;
            }

            mGisToken = conParams.gis_token;

            // For a valid user, language is set and token renewal is requested before any play
            // response. Otherwise the answer is INVALID_USER_NAME.
            if (conParams.hasValidUser())
            {
                ((MobileAuthAccount)account).setLanguage(mGisToken);
                sendNotification("ACCOUNT_REQUEST_AUTH_TOKEN_RENEWAL", account.accountRequest);

                if (conParams.hasWorld)
                {
                    sendPlayResponse(MobileAuthResult.createResultOk());
                }
                else
                {
                    // Without a world, the player still has to pick one, so the world list is
                    // fetched instead of answering OK.
                    requestServerInfo((MobileAuthAccount)account);
                }
            }
            else
            {
                sendPlayResponse(MobileAuthResult.createResultNotOk(ErrorCode.INVALID_USER_NAME));
            }
        }

        private void requestServerInfo(MobileAuthAccount account)
        {
            MobileAuthServerInfo serverInfo = account.requestServerInfo(mGisToken);

            if (serverInfo == null)
            {
                // A missing server info ends the request with GIS_SERVER_INFO_FAILED and sends no
                // world list.
                sendPlayResponse(MobileAuthResult.createResultNotOk(ErrorCode.GIS_SERVER_INFO_FAILED));
                return;
            }

            // The proposed player name and each world's id, name and load are packed into one
            // response, which is sent as ACCOUNT_REQUEST_GUEST_REGISTER.
            var serverInfoResponse = new ServerInfoResponse(serverInfo.response.proposed_player_name, MobileAuthResult.createResultOk(), account);

            foreach (MobileAuthServerInfoResponse.GameWorld world in serverInfo.response.game_worlds)
            {
                serverInfoResponse.addWorld(world.id, world.name, world.game_server_load);
            }

            sendNotification(AccountNotes.ACCOUNT_REQUEST_GUEST_REGISTER, serverInfoResponse);
        }

        private void handleCreate(MobileAuthAccount account)
        {
            ConnectionParameters conParams = account.createAOUser(mGisToken);
            // Forcing hasWorld makes sendLogin answer OK directly instead of fetching server info.
            conParams.hasWorld = true;

            sendLogin(account, conParams);
        }

        private void handlePlayRequest(MobileAuthAccount account)
        {
            // An avatar name on the account selects creation over a plain login.
            if (account.hasAvatarName())
            {
                handleCreate(account);
            }
            else
            {
                handleLogin(account);
            }
        }

        private void handleGuestRequest(MobileAuthAccount account)
        {
            // Stays empty unless Unity's Social.localUser is authenticated.
            string socialUsername = string.Empty;
            if (Social.localUser.authenticated)
            {
                socialUsername = Social.localUser.userName;
            }

            ConnectionParameters conParams = account.createGuestUser(socialUsername);
            conParams.hasWorld = true;
            // After a successful guest creation, the first-contact flag is set and the stored
            // token, email and password are blanked and saved. sendLogin runs either way, so a
            // failed result is forwarded as the play response.
            if (conParams.result.ok)
            {
                var saveSystemProxy = ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy");
                saveSystemProxy.playerData.finishedFirstContact = true;
                saveSystemProxy.sensibleData.gisToken = string.Empty;
                saveSystemProxy.sensibleData.email = string.Empty;
                saveSystemProxy.sensibleData.password = string.Empty;
                saveSystemProxy.save();
            }

            sendLogin(account, conParams);
        }

        private void handleGuestRegisterRequest(MobileAuthAccount account)
        {
            // The token comes from the request saved in SaveSystemProxy, not from the incoming
            // request.
            var savedRequest = AccountRequest.load(ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy"));
            MobileAuthCreate result = account.registerGuest(savedRequest.gisToken);

            //send response
            if (result.result.ok == true)
            {
                // The registered account's token goes to the rename: the guest's own, or a new
                // account's when no guest was saved (a registration from the welcome screen, where
                // the login that follows saves it).
                ApplicationFacade.sendNotification(AccountNotes.ACCOUNT_RESPONSE_GUEST_REGISTER, result.response.gis_token);
            }
            else
            {
                // On failure the same response note carries the error instead of a token, so
                // listeners must tell the two body kinds apart.
                ApplicationFacade.sendNotification(AccountNotes.ACCOUNT_RESPONSE_GUEST_REGISTER, result.result.error);
            }
        }
    }
}
