/*
 * Connects the player to an XMPP chat server, keeps that connection in step with app lifecycle
 * notifications, and passes incoming messages on to the chat views. Credentials arrive through
 * "EstablishChatConnection" or a name change, and setupUser stores them. createChatConnection then
 * builds a new XmppClient: goOnline logs in, joins the global and help channels and goes online,
 * and startPollingAndNotify attaches event handlers and starts polling. Each step of this work
 * first compares a captured copy of the client with mChat, so a shutdown or restart in between
 * abandons the stale sequence. Event handlers queue received messages, and a coroutine sends them
 * on one at a time; it also replays block-list requests that were parked while offline.
 */
namespace AOT.Mediators {
using System;
using System.Collections;
using System.Collections.Generic;
using AOT.Chat;
using com.alvoria.anno;
using com.alvoria.anno.friend;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using flash;
using RalroTix;
using RalroTix.Error;
using RalroTix.Logging;
using com.alvoria.anno.gui;
using RalroTix.Xmpp;
using PureMVC.Interfaces;
using mx.core;

public class ChatMediator : BaseMediator {
    public const string NAME = "ChatMediator";
    /// <summary>
    /// Handed to every XmppClient built in createChatConnection, together with the server
    /// parameter.
    /// </summary>
    private const int POLL_WAIT_SECONDS = 6;
    private const string LOCAID_USER_REMOVE_FROM_ROOM = "UserRemovedFromRoom";

    /// <summary>
    /// Both delegates read mChat and mBbmsg when they are invoked, so they always use the current
    /// client and sender data. handleChatRequest checks isOffline first, so mChat is not null when
    /// they run.
    /// </summary>
    private readonly System.Action<string, string> mWhisperAsync;
    private readonly System.Action<string, string> mShoutAsync;
    /// <summary>
    /// Filled by event handlers and startPollingAndNotify, and emptied one message per pass by
    /// notifyMessages. The 10 is only the starting capacity.
    /// </summary>
    private readonly Queue<XmppMessage> mMessages = new Queue<XmppMessage>(10);

    private string mUsername;
    private string mPassword;
    /// <summary>
    /// Set true only when startPolling returns NO_ERROR; shutdownChat clears it.
    /// </summary>
    private bool mIsOnline;
    private XmppMessage.Bbmsg mBbmsg;
    /// <summary>
    /// Null whenever no connection exists. Scheduled steps and the coroutine compare their captured
    /// client against this field to notice a replacement.
    /// </summary>
    private volatile XmppClient mChat;
    /// <summary>
    /// A block request held back until a connection is online; null means nothing is pending, and
    /// only the latest list is kept.
    /// </summary>
    private List<string> mQueuedBlockList;

    /// <summary>
    /// handleNotification switches on exactly these names; a name missing here would never reach
    /// it.
    /// </summary>
    public ChatMediator() : base(new[] {
        "APP_IN_FOREGROUND",
        "APP_IN_BACKGROUND",

        "TEARDOWN",
        "ON_APPLICATION_QUIT",
        "APP_ON_DESTROY",

        "CHAT_WHISPER_REQUEST",
        "CHAT_SHOUT_REQUEST",
        "CHAT_RESTART_REQUEST",
        "PLAYER_NAME_CHANGED",
        "CHAT_BLOCK_PLAYERS_REQUEST",

        "EstablishChatConnection"
    }) {
        base.name = NAME;

        mWhisperAsync = (username, body) => mChat.whisperAsync(username, body, mBbmsg);
        mShoutAsync = (roomname, body) => mChat.shoutAsync(roomname, body, mBbmsg);
    }

    /// <summary>
    /// Exact negation of isChatEnabled.
    /// </summary>
    private bool isOffline() {
        return mChat == null || !mIsOnline;
    }

    public bool isChatEnabled() {
        return mChat != null && mIsOnline;
    }

    public override void handleNotification(INotification n) {
        switch (n.name) {
            // Reconnects only if credentials were stored earlier (mUsername is non-empty). Going
            // through tryCreateChatConnection means the kill switch is honoured.
            case "APP_IN_FOREGROUND":
                if (!E.isNullOrEmpty(mUsername)) {
                    shutdownChat();
                    tryCreateChatConnection();
                }
                break;

            case "APP_IN_BACKGROUND":
                // Closes the connection only while the chat kill switch is off and a connection is
                // online.
                if (!KillSwitches.isEnabled(KillSwitch.CHAT) && !isOffline()) {
                    shutdownChat();
                }
                break;

            case "TEARDOWN":
            case "ON_APPLICATION_QUIT":
            case "APP_ON_DESTROY":
                if (!isOffline()) {
                    shutdownChat();
                }
                break;

            // Unlike the other reconnect paths, this one skips both the kill-switch check and the
            // credentials check.
            case "CHAT_RESTART_REQUEST":
                shutdownChat();
                createChatConnection();
                break;

            case "CHAT_WHISPER_REQUEST":
                handleChatRequest(n, mWhisperAsync);
                break;

            case "CHAT_SHOUT_REQUEST":
                handleChatRequest(n, mShoutAsync);
                break;

            case "CHAT_BLOCK_PLAYERS_REQUEST":
                handleBlockPlayersRequest(n.body as List<string>);
                break;

            case "EstablishChatConnection":
                establishChatConnection(n);
                break;

            case "PLAYER_NAME_CHANGED":
                handlePlayerNameChanged(n);
                break;
        }
    }

    /// <summary>
    /// Can be called repeatedly. Setting mChat to null makes pending scheduled steps and the
    /// notifyMessages loop see a changed client and stop. The early return is needed because
    /// removeEventHandlers dereferences mChat.
    /// </summary>
    private void shutdownChat() {
        mIsOnline = false;
        mMessages.Clear();

        if (mChat == null) {
            return;
        }
        removeEventHandlers();

        mChat.close();
        mChat = null;
    }

    /// <summary>
    /// The notification body holds the target (a user or room name) and its type holds the text.
    /// Both must contain characters, otherwise nothing is sent.
    /// </summary>
    private void handleChatRequest(INotification n, System.Action<string, string> chatAsync) {
        if (isOffline()) {
            return;
        }

        var name = n.body as string;
        var body = n.type;

        if (E.hasChars(name) && E.hasChars(body)) {
            chatAsync(name, body);
        }
    }

    /// <summary>
    /// Any parked list is cleared first, so a new request replaces it. When offline the list is
    /// parked. When online, names are lowercased (["Bob"] becomes ["bob"]) and blockPlayers is
    /// scheduled on the chatter thread.
    /// </summary>
    private void handleBlockPlayersRequest(List<string> playerNames) {
        if (playerNames == null) {
            return;
        }
        mQueuedBlockList = null;
        if (isOffline()) {
            queueBlockPlayerList(playerNames);
            return;
        }
        // A one-element array serves as the captured snapshot of the client for the scheduled
        // work.
        var chat = new[]{ mChat };
        var channels = new []{ ChatChannel.GLOBAL, ChatChannel.HELP };
        playerNames = F.toList(F.select(playerNames, (string playerName) => playerName.ToLowerInvariant()));
        mChat.scheduleOnChatterThread(() => blockPlayers(chat, channels, playerNames));
    }

    private void queueBlockPlayerList(List<string> playerNames) {
        mQueuedBlockList = playerNames;
    }

    /// <summary>
    /// Sends blockPlayers, then setDefaultBlocklist, then activateBlocklist, and stops at the first
    /// failure. Only the first stale-client check parks the list again; the later checks just log.
    /// With an empty list the block call is still sent, but the other two steps are skipped.
    /// </summary>
    private void blockPlayers(XmppClient[] chat, string[] channels, List<string> playerNames) {
        if (chat[0] != mChat) {
            logBlockError("BLOCK PLAYERS: CHAT CHANGED");
            queueBlockPlayerList(playerNames);
            return;
        }
        if (failed(chat[0].blockPlayers(channels, playerNames))) {
            logBlockError("BLOCK PLAYERS");
            return;
        }
        if (playerNames.Count == 0) {
            return;
        }
        if (chat[0] != mChat) {
            logBlockError("SET DEFAULT BLOCKLIST: CHAT CHANGED");
            return;
        }
        if (failed(chat[0].setDefaultBlocklist())) {
            logBlockError("SET DEFAULT BLOCKLIST");
            return;
        }
        if (chat[0] != mChat) {
            logBlockError("ACTIVATE BLOCKLIST: CHAT CHANGED");
            return;
        }
        if (failed(chat[0].activateBlocklist())) {
            logBlockError("ACTIVATE BLOCKLIST");
        }
    }

    private static void logBlockError(string arg) {
        logError("blockPlayers", arg);
    }

    /// <summary>
    /// Keeps the stored password, rebuilds the sender data under the new name, and reconnects.
    /// Exceptions are logged and not rethrown.
    /// </summary>
    private void handlePlayerNameChanged(INotification n) {
        var username = n.body as string;

        if (E.isNullOrEmpty(username)) {
            return;
        }
        try {
            shutdownChat();
            setupUser(username, mPassword);
            tryCreateChatConnection();
        } catch (Exception e) {
            logError("handlePlayerNameChanged", e);
        }
    }

    /// <summary>
    /// The body must be a flash.Object that carries username and serverPW. The channel language is
    /// set from the current lowercased localisation language before connecting.
    /// </summary>
    private void establishChatConnection(INotification n) {
        var credentials = n.body as flash.Object;

        if (credentials == null) {
            return;
        }
        try {
            ChatChannel.setLanguage(LocaManager.instance.currentLanguage.ToLowerInvariant());
            // A connection made before (a registration's rename) is closed, as a name change does.
            shutdownChat();
            setupUser(credentials.username, credentials.serverPW);
            tryCreateChatConnection();
        } catch (Exception e) {
            logError("establishChatConnection", e);
        }
    }

    /// <summary>
    /// With the kill switch on, no client is created. Instead, notifying a not-reachable message is
    /// passed to E.execAfterFailingPredicate, with missesChatGui as the predicate.
    /// </summary>
    private void tryCreateChatConnection() {
        if (KillSwitches.isEnabled(KillSwitch.CHAT)) {
            E.execAfterFailingPredicate(missesChatGui, () => notify(makeChatNotReachableMessage()));
        } else {
            createChatConnection();
        }
    }

    /// <summary>
    /// The Bbmsg is attached to every whisper and shout. playerid comes from the application
    /// parameters and the tag is left empty.
    /// </summary>
    private void setupUser(string username, string serverPw) {
        mUsername = username;
        mPassword = serverPw;
        mBbmsg = new XmppMessage.Bbmsg {
            playerid = parameters.playerid,
            playername = username,
            playertag = string.Empty
        };
    }

    /// <summary>
    /// goOnline goes to the new client's scheduleOnChatterThread, and startPollingAndNotify is
    /// passed to E.execAsync as the follow-up.
    /// </summary>
    private void createChatConnection() {
        mChat = new XmppClient(parameters.chatB, POLL_WAIT_SECONDS);
        var chat = new[]{ mChat };
        E.execAsync(mChat.scheduleOnChatterThread, () => goOnline(chat), () => startPollingAndNotify(chat));
    }

    /// <summary>
    /// Runs login, join GLOBAL, join HELP and online(1) in order. It stops at the first failure or
    /// at the first sign of a replaced client, and only logs; mIsOnline is not set here.
    /// </summary>
    private void goOnline(XmppClient[] chat) {
        if (chat[0] != mChat) {
            logGoOnlineError("LOGIN: CHAT CHANGED");
            return;
        }
        if (failed(chat[0].login(mUsername, mPassword))) {
            logGoOnlineError("LOGIN");
            return;
        }
        if (chat[0] != mChat) {
            logGoOnlineError("JOIN GLOBAL: CHAT CHANGED");
            return;
        }
        if (failed(chat[0].join(ChatChannel.GLOBAL))) {
            logGoOnlineError("JOIN GLOBAL");
            return;
        }
        if (chat[0] != mChat) {
            logGoOnlineError("JOIN HELP: CHAT CHANGED");
            return;
        }
        if (failed(chat[0].join(ChatChannel.HELP))) {
            logGoOnlineError("JOIN HELP");
            return;
        }
        if (chat[0] != mChat) {
            logGoOnlineError("ONLINE: CHAT CHANGED");
            return;
        }
        if (failed(chat[0].online(1))) {
            logGoOnlineError("ONLINE");
        }
    }

    private static void logGoOnlineError(string arg) {
        logError("goOnline", arg);
    }

    private void addEventHandlers() {
        mChat.messageReceived += enqueueMessage;
        mChat.removedFromRoom += enqueueRemovedFromRoom;
        mChat.userPresentInGlobalChat += onUserPresentInGlobalChat;
        mChat.userUnavailableInGlobalChat += onUserUnavailableInGlobalChat;
    }

    private void removeEventHandlers() {
        mChat.messageReceived -= enqueueMessage;
        mChat.removedFromRoom -= enqueueRemovedFromRoom;
        mChat.userPresentInGlobalChat -= onUserPresentInGlobalChat;
        mChat.userUnavailableInGlobalChat -= onUserUnavailableInGlobalChat;
    }

    /// <summary>
    /// Any status other than NO_ERROR counts as a failure.
    /// </summary>
    private static bool failed(XmppStatus status) {
        return status != XmppStatus.NO_ERROR;
    }

    private void onUserPresentInGlobalChat(string userName) {
        sendNotification("USER_PRESENT_IN_GLOBAL_CHAT", userName);
    }

    private void onUserUnavailableInGlobalChat(string userName) {
        sendNotification("USER_UNAVAILABLE_IN_GLOBAL_CHAT", userName);
    }

    /// <summary>
    /// Handlers are attached before polling starts. If startPolling fails, a not-reachable message
    /// is queued. The coroutine is started either way, so that message is still delivered.
    /// </summary>
    private void startPollingAndNotify(XmppClient[] chat) {
        if (chat[0] != mChat) {
            logError("startPollingAndNotify", "CHAT CHANGED");
            return;
        }
        // Since chat[0] equals mChat here, a null mChat means the captured client was null as
        // well.
        if (mChat != null) {
            InitZone.increasePercentFromLoadingScreen(12);

            addEventHandlers();

            mIsOnline = (mChat.startPolling() == XmppStatus.NO_ERROR);
            if (isOffline()) {
                enqueueMessage(makeChatNotReachableMessage());
                logError("startPollingAndNotify", "NOT CONNECTED");
            }
            E.startCoroutine(notifyMessages());
        } else {
            logError("startPollingAndNotify", "NULL CHAT");
        }
    }

    /// <summary>
    /// The sender is the chat server parameter and the body is the localized error text.
    /// </summary>
    private static XmppMessage makeChatNotReachableMessage() {
        return new XmppMessage {
            from = parameters.chatB,
            body = new ErrorMsg(ErrorCode.CHAT_SERVER_NOT_REACHABLE).msg
        };
    }

    private void enqueueRemovedFromRoom(XmppGenericResponse response) {
        var message = makeRemovedFromRoomMessage(response);
        if (message != null) {
            enqueueMessage(message);
        }
    }

    private void enqueueMessage(XmppMessage msg) {
        mMessages.Enqueue(msg);
    }

    /// <summary>
    /// Produces a notice only for an "unavailable" presence that has a non-empty sender, a muc user
    /// item and a non-empty reason. The server's reason is logged and replaced by localized text.
    /// GLOBAL is matched in the sender before HELP, and if neither matches the result is null.
    /// </summary>
    private XmppMessage makeRemovedFromRoomMessage(XmppGenericResponse response) {
        var presence = response.presence;
        if (presence == null) {
            return null;
        }
        if (presence.type != "unavailable") {
            return null;
        }
        var from = presence.from;
        if (E.isNullOrEmpty(from)) {
            return null;
        }
        var mucUser = presence.mucUser;
        if (mucUser == null) {
            return null;
        }
        var item = mucUser.item;
        if (item == null) {
            return null;
        }
        var reason = item.reason;
        if (E.isNullOrEmpty(reason)) {
            return null;
        }
        logError("makeRemovedFromRoomMessage", reason);
        reason = LocaManager.instance.getText("CHA", LOCAID_USER_REMOVE_FROM_ROOM);
        if (E.isNullOrEmpty(reason)) {
            return null;
        }
        if (from.Contains(ChatChannel.GLOBAL)) {
            return makeRemovedFromRoomMessage(ChatChannel.GLOBAL, reason);
        }
        if (from.Contains(ChatChannel.HELP)) {
            return makeRemovedFromRoomMessage(ChatChannel.HELP, reason);
        }
        return null;
    }

    /// <summary>
    /// The playerid is empty, so getChatType classifies this server notice as "OTHER".
    /// </summary>
    private XmppMessage makeRemovedFromRoomMessage(string channel, string reason) {
        return new XmppMessage  {
            from = channel,
            to = mUsername,
            body = reason,
            type = "groupchat",
            bbmsg = new XmppMessage.Bbmsg {
                playerid = string.Empty,
                playername = "SERVER"
            }
        };
    }

    /// <summary>
    /// Snapshots the client and waits frame by frame until both chat GUI mediators are registered.
    /// Each later pass replays any parked block list, yields a frame, and then sends at most one
    /// queued message followed by three more frames, so about one message per four frames.
    /// </summary>
    private IEnumerator notifyMessages() {
        var chat = mChat;
        while (missesChatGui()) {
            yield return null;
        }
        // The loop ends once mChat no longer holds the client this coroutine started with. A new
        // connection starts its own coroutine.
        while (chat != null && mChat == chat) {
            if (mQueuedBlockList != null) {
                handleBlockPlayersRequest(mQueuedBlockList);
            }
            yield return null;
            if (F.any(mMessages)) {
                notify(mMessages.Dequeue());
                yield return null;
                yield return null;
                yield return null;
            }
        }
    }

    /// <summary>
    /// True while either of the two mediators is not registered.
    /// </summary>
    private static bool missesChatGui() {
        return missesMediator("ChatWidgetMediator") || missesMediator("ChatScreenMediator");
    }

    private static bool missesMediator(string mediatorName) {
        return ApplicationFacade.instance.retrieveMediator(mediatorName) == null;
    }

    /// <summary>
    /// Exceptions are logged so the coroutine keeps running. Whisper messages also raise
    /// "CHAT_WHISPERED".
    /// </summary>
    private void notify(XmppMessage msg) {
        try {
            sendNotification("UPDATE_MESSAGE_IN_CHAT_VIEWS", msg, getChatType(msg));
            if (ChatMessage.isWhisperMessage(msg)) {
                sendNotification("CHAT_WHISPERED", msg);
            }
        } catch (Exception e) {
            logError("notify", e);
        }
    }

    /// <summary>
    /// Returns "OTHER" when there is no Bbmsg or the playerid is empty. A sender name equal to
    /// mUsername gives "SELF"; otherwise the friend list lookup by name decides between "FRIEND"
    /// and "NO_FRIEND".
    /// </summary>
    private string getChatType(XmppMessage m) {
        var bbmsg = m.bbmsg;

        if (bbmsg == null || E.isNullOrEmpty(bbmsg.playerid)) {
            return "OTHER";
        }
        var playerName = bbmsg.playername;

        if (mUsername == playerName) {
            return "SELF";
        }
        return FriendsListProxy.getFriendVOByName(playerName) != null ? "FRIEND" : "NO_FRIEND";
    }

    private static void logError(string funcname, object arg) {
        Log.xerror("MEDIATOR", "ChatMediator.{0}(): {1}", funcname, arg);
    }

    /// <summary>
    /// Read from the Flex top-level application on every access.
    /// </summary>
    private static spark.components.Application.Params parameters {
        get {
            return FlexGlobals.topLevelApplication.parameters;
        }
    }
}
}
