/*
 * Mediates the full chat screen: it keeps its own sorted friend list, routes incoming chat
 * messages to the global, help or whisper views, and reacts to clicks on friend entries and chat
 * lines by switching between shout and whisper chat. Whisper senders and players added from a chat
 * line who are not yet in the list become pseudo friends with an undefined type, and a player-info
 * request is sent for them. Later PlayerInfoReceived notifications fill in their level, online
 * state and avatar. On SHOW it disables zoom and checks whether the visitNorthburghIsland
 * highlight chain is active; while that holds, the dynamic advisor is moved up. On HIDE the
 * advisor is reset and the chain is restarted unless Northburgh was the island the player chose to
 * visit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using AOT.Avatar;
using AOT.Chat;
using AOT.Gui;
using com.alvoria.anno.trade;
using com.alvoria.anno.friend;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.player;
using RalroTix;
using RalroTix.Xmpp;

namespace AOT.Mediators {
public class ChatScreenMediator : UiMediator {

    #region Constructor

    /// <summary>
    /// Notification names passed to the base together with NAME; handleNotification branches on
    /// most of them.
    /// </summary>
    public ChatScreenMediator()
        : base(NAME,
               new List<string> { "TOGGLE_FROM_CHAT_TO_MESSAGING",
                                  "ACTIVATED_WHISPER_WITH_FRIEND",
                                  "FRIEND_PICTURE_UPDATED",
                                  "VISIT_FRIEND_ISLAND_REQUEST",
                                  "UPDATE_MESSAGE_IN_CHAT_VIEWS",
                                  "SELECT_FRIEND_IN_CHAT_SCREEN_REQUEST",
                                  "SELECT_CHAT_LINE_REQUEST",
                                  "ADD_PLAYER_TO_CHAT_FRIENDS_REQUEST",
                                  "SELECT_FRIEND_FOR_WHISPER",
                                  "CHAT_INPUT_FIELD_CLICKED",
                                  "CHAT_WHISPERED",
                                  "friendRemove",
                                  "friendAddOrUpdate",
                                  "PlayerInfoReceived",
                                  "USER_PRESENT_IN_GLOBAL_CHAT",
                                  "USER_UNAVAILABLE_IN_GLOBAL_CHAT" }) {}
    #endregion

    #region Definitions

    public const string NAME = "ChatScreenMediator";

    #endregion

    #region Properties

    /// <summary>
    /// The mediator's own copy of the friend list, re-sorted by status and handed whole to
    /// view.updateFriends after each effective change; the capacity of 20 is only an initial size,
    /// not a limit.
    /// </summary>
    readonly List<FriendVO> mFriends = new List<FriendVO>(20);
    /// <summary>
    /// Name from the last VISIT_FRIEND_ISLAND_REQUEST while the screen is open; cleared on SHOW and
    /// after HIDE, and read on HIDE to decide whether the Northburgh highlight chain restarts.
    /// </summary>
    string mVisitedFriendName;
    /// <summary>
    /// Set on SHOW from checkForVisitNorthburghIslandQuest and cleared after HIDE, so it is true
    /// only while the screen is open during that chain.
    /// </summary>
    bool mCheckForVisitNorthburghIslandQuest;
    /// <summary>
    /// Always stored, even when not applied, so a later SHOW can move the advisor to the last known
    /// position.
    /// </summary>
    float mDynamicAdvisorTopPosition;

    /// <summary>
    /// friendView and chatView both return the same ChatScreenView, cast to its two item-holder
    /// interfaces.
    /// </summary>
    IItemViewsHolder<ChatFriendItem> friendView { get { return view; } }
    IItemViewsHolder<ChatLineItemView> chatView { get { return view; } }
    ChatScreenView view { get { return (ChatScreenView)viewComponent; } }

    public bool whispersWith(string friendName) {
        return view.whispersWith(friendName);
    }

    /// <summary>
    /// Requires the screen to be visible as well, so a whisper from the current whisper partner
    /// still gets a badge while the screen is hidden.
    /// </summary>
    bool activelyWhispersWith(string friendName) {
        return view.viewDescription.isShown() && whispersWith(friendName);
    }

    #endregion

    #region Notifications

    /// <summary>
    /// The base handler runs first for every notification. Most bodies are read with "as", so a
    /// body of the wrong type arrives as null; CHAT_WHISPERED uses a direct cast, so its body must
    /// be an XmppMessage.
    /// </summary>
    public override void handleNotification(INotification n) {
        base.handleNotification(n);
        switch (n.name) {
        case "CHAT_WHISPERED":
            var playerName = ((XmppMessage)n.body).playername;
            if (!activelyWhispersWith(playerName)) {
                view.showNewWhisperBadge(playerName);
            }
            break;
        case "ACTIVATED_WHISPER_WITH_FRIEND":
            view.hideNewWhisperBadge(n.body as string);
            // The badge is hidden even for names not in mFriends; friend details are only set up
            // when the name is found.
            int friendIndex = FriendHelper.findByName(mFriends, n.body as string);
            if (friendIndex >= 0) {
                setupChatFriendDetails(mFriends[friendIndex]);
            }
            break;
        case "SELECT_FRIEND_IN_CHAT_SCREEN_REQUEST":
            handleSelectFriendInChatRequest(n.body as ChatFriendItemView);
            break;
        case "SELECT_CHAT_LINE_REQUEST":
            handleSelectChatLineRequest(n.body as ChatLineItemView);
            break;
        case "ADD_PLAYER_TO_CHAT_FRIENDS_REQUEST":
            handleAddPlayerToChatFriendsRequest(n.body as string);
            break;
        case "UPDATE_MESSAGE_IN_CHAT_VIEWS":
            updateMessageInView(n.type, n.body as XmppMessage);
            break;
        case "friendRemove":
            handleRemoveFriend(n.getFriend());
            break;
        case "friendAddOrUpdate":
            addOrUpdateFriend(n.getFriend());
            break;
        case "SELECT_FRIEND_FOR_WHISPER":
            activateWhisperChat(n.getFriend());
            break;
        case "CHAT_INPUT_FIELD_CLICKED":
            handleChatInputFieldClicked();
            break;
        case "PlayerInfoReceived":
            handlePlayerInfoReceived(n.body as PlayerInfoVO);
            break;
        case "USER_PRESENT_IN_GLOBAL_CHAT":
            updateFriendOnlineState(n.body as string, OnlineState.ONLINE);
            break;
        case "USER_UNAVAILABLE_IN_GLOBAL_CHAT":
            updateFriendOnlineState(n.body as string, OnlineState.OFFLINE);
            break;
        case "VISIT_FRIEND_ISLAND_REQUEST":
            handleVisitFriendIslandRequest(n.body as string);
            break;
        }
    }

    #endregion

    #region Interface

    /// <summary>
    /// Applied at once only while the Northburgh chain check is active; otherwise it takes effect
    /// at the next SHOW that passes the check.
    /// </summary>
    public void setDynamicAdvisorTopPosition(float pos) {
        mDynamicAdvisorTopPosition = pos;
        if (mCheckForVisitNorthburghIslandQuest) {
            moveDynamicAdvisorUp(pos);
        }
    }

    /// <summary>
    /// Sends ADD_REQUEST_FRIEND first, then a confirmation message whose title and text come from
    /// the LAB localization table.
    /// </summary>
    public void sendFriendRequest(string friendName) {
        sendNotification("ADD_REQUEST_FRIEND", friendName);

        var loca = LocaManager.instance;
        var message = new PurchasePopupView.GenericMessage {
            title = loca.getText("LAB", "send_friend_request"),
            text = loca.getText("LAB", "popupfriendrequestsent"),
            icon = "bill_of_rights"
        };
        sendNotification("SHOW_NOTIFICATION_MESSAGE", message);
    }

    #endregion

    #region Derivation

    /// <summary>
    /// SHOW resets the visited name before the quest check, moves the advisor if the check passes,
    /// then shows the view. HIDE re-enables zoom, resets the advisor and hides the view before the
    /// chain restart, which reads and then clears the Northburgh state.
    /// </summary>
    protected override void handleUiNotification(UiNotification n) {
        switch (n.type) {
        case UiNotification.Type.SHOW:
            InputGameInterface.enableZoom = false;
            mVisitedFriendName = null;
            mCheckForVisitNorthburghIslandQuest = checkForVisitNorthburghIslandQuest();
            if (mCheckForVisitNorthburghIslandQuest) {
                moveDynamicAdvisorUp(mDynamicAdvisorTopPosition);
            }
            doShow(n);
            break;
        case UiNotification.Type.HIDE:
            InputGameInterface.enableZoom = true;
            restoreDynamicAdvisor();
            view.hide();
            restartVisitNorthburghHighlightChainIfNecessary();
            break;
        }
    }

    #endregion

    #region Subhandling

    void restartVisitNorthburghHighlightChainIfNecessary() {
        // For example, if the chain was active at SHOW and the screen is closed without a visit
        // request, or with a visit to another player, the highlight chain is restarted.
        if (mCheckForVisitNorthburghIslandQuest && mVisitedFriendName != "Northburgh") {
            sendNotification("HIGHLIGHT_RESTART");
        }

        mCheckForVisitNorthburghIslandQuest = false;
        mVisitedFriendName = null;
    }

    /// <summary>
    /// Returns true whenever the active chain is visitNorthburghIsland, whatever its current step.
    /// If that step is ChatDragHandle, it also sends HIGHLIGHT_NEXT so the chain moves past that
    /// step once the screen opens.
    /// </summary>
    bool checkForVisitNorthburghIslandQuest() {
        var chain = HighlightLookup.instance.getActiveChain();
        if (chain == null || chain.name != "visitNorthburghIsland") {
            return false;
        }

        var current = chain.currentItem;
        if (current != null && current.itemName == "ChatDragHandle") {
            sendNotification("HIGHLIGHT_NEXT", chain);
        }

        return true;
    }

    void moveDynamicAdvisorUp(float pos) {
        sendNotification("REPOSITION_DYNAMIC_ADVISOR", new Vector2(0, pos));
    }

    /// <summary>
    /// Resets the advisor offset to (0, 0), undoing moveDynamicAdvisorUp.
    /// </summary>
    void restoreDynamicAdvisor() {
        sendNotification("REPOSITION_DYNAMIC_ADVISOR", new Vector2(0, 0));
    }

    void handleVisitFriendIslandRequest(string friendName) {
        mVisitedFriendName = friendName;
    }

    /// <summary>
    /// Opening from a ChatWidgetView places the screen at the top, and any other source slides it
    /// in from the bottom. When the data is a FriendVO, whisper chat opens if that friend is online
    /// or has whispered, otherwise global shout chat; other data leaves the chat mode unchanged.
    /// </summary>
    private void doShow(UiNotification n) {
        if (n.data is ChatWidgetView) {
            view.showAtTop();
        } else {
            view.showFromBottom();
        }

        var friend = n.data as FriendVO;
        if (friend == null) {
            return;
        }

        if (shallKeepFriend(friend)) {
            activateWhisperChat(friend);
        } else {
            view.activateGlobalShoutChat();
        }
    }

    /// <summary>
    /// Closes the option panels of every friend item.
    /// </summary>
    void handleChatInputFieldClicked() {
        foreach (var f in friendView.itemViews) {
            f.hideOptions();
        }
    }

    /// <summary>
    /// Only the clicked item is set up, and every other item closes its options, so at most the
    /// clicked entry's options stay open.
    /// </summary>
    void handleSelectFriendInChatRequest(ChatFriendItemView chatFriendItemView) {
        foreach (var item in friendView.itemViews) {
            if (chatFriendItemView == item.view) {
                setupChatFriendItemView(item.view);
            } else {
                item.hideOptions();
            }
        }
    }

    /// <summary>
    /// The online check comes before the offline check, and the Northburgh entry is only reached
    /// when the item has neither; items matching no case are left unchanged.
    /// </summary>
    void setupChatFriendItemView(ChatFriendItemView v) {
        if (v.hasOnlinePlayer()) {
            setupOnlineChatFriendItemView(v);
       } else if (v.hasOfflinePlayer()) {
            setupOfflineChatFriendItemView(v);
       } else if (v.getFriend().friendName == "Northburgh") {
            setupNorthburghItemView(v);
        }
    }

    /// <summary>
    /// If whisper is already expanded, it switches back to shout chat. If the friend has unread
    /// whispers or an activated whisper, options close and whisper chat opens. Otherwise it stays
    /// in shout chat and toggles the options.
    /// </summary>
    void setupOnlineChatFriendItemView(ChatFriendItemView friendItemView) {
        if (friendItemView.isWhisperExpanded()) {
            view.activateShoutChat();
        } else if (friendItemView.hasNewWhisperMessages() || friendItemView.hasWhisperChatActivated) {
            friendItemView.hideOptions();
            activateWhisperChat(friendItemView.getFriend());
        } else if (!friendItemView.hasWhisperChatActivated) {
            view.activateShoutChat();
            friendItemView.toggleOptions();
        }
    }

    /// <summary>
    /// Offline friends never open whisper chat here: shout chat is activated and the options are
    /// closed if expanded, or toggled otherwise.
    /// </summary>
    void setupOfflineChatFriendItemView(ChatFriendItemView friendItemView) {
        view.activateShoutChat();
        if (friendItemView.isWhisperExpanded()) {
            friendItemView.hideOptions();
        } else {
            friendItemView.toggleOptions();
        }
    }

    void setupNorthburghItemView(ChatFriendItemView chatFriendItemView) {
        view.activateGlobalShoutChat();
        chatFriendItemView.toggleOptions();
    }

    /// <summary>
    /// Lines are ignored while in whisper chat, when the item is null or has no details, and when
    /// the player is already a friend in FriendsListProxy; only lines of other players open their
    /// detail with whisper buttons.
    /// </summary>
    void handleSelectChatLineRequest(ChatLineItemView lineItemView) {
        if (view.isInWhisperChat()) {
            return;
        }
        if (object.ReferenceEquals(lineItemView, null) || !lineItemView.shouldShowDetails()){
            return;
        }

        string playerName = lineItemView.friendName;
        var friend = FriendsListProxy.getFriendVOByName(playerName);
        if (friend != null) {
            return;
        }

        view.activateWhisperButtons();
        // An expanded popup toggles the detail at once; otherwise the toggle is spread over frames
        // by the coroutine.
        if (view.isPopupExpanded()){
            view.toggleDetail(lineItemView);
        } else {
            E.startCoroutine(toggleChatLineItemView(lineItemView));
        }
    }

    /// <summary>
    /// Yields one frame before each step, so the popup tables are repositioned both before and
    /// after the detail is toggled.
    /// </summary>
    IEnumerator toggleChatLineItemView(ChatLineItemView lineItemView) {
        yield return null;
        view.repositionPopupTablesNow();
        yield return null;
        view.toggleDetail(lineItemView);
        yield return null;
        view.repositionPopupTablesNow();
    }

    /// <summary>
    /// Acts only when userName equals the currently selected chat user. It then adds that user as a
    /// pseudo friend built from the view's selected name and id, requests their player info and
    /// opens whisper chat with them.
    /// </summary>
    void handleAddPlayerToChatFriendsRequest(string userName) {
        if (!view.currentSelectedChatUserName.Equals(userName)) {
            return;
        }
        var friend = makePseudoFriend(view.currentSelectedChatUserName, view.currentSelectedChatUserId);
        requestPlayerInfo(friend);
        addOrUpdateFriend(friend);
        activateWhisperChat(friend);
    }

    /// <summary>
    /// Sets hasWhisperChatActivated on the matching friend items, which
    /// setupOnlineChatFriendItemView reads on the next click.
    /// </summary>
    void activateWhisperChat(FriendVO friend) {
        setupChatFriendDetails(friend);
        view.activateWhisperChat(friend);
        foreach (var f in friendView.itemViews) {
            if (Equals(f.getFriend(), friend)) {
                f.hasWhisperChatActivated = true;
            }
        }
    }

    /// <summary>
    /// Shows details on the items holding this friend and hides them on all others.
    /// </summary>
    void setupChatFriendDetails(FriendVO friend) {
        foreach (var f in friendView.itemViews) {
            if (f.hasItem(friend)) {
                f.showDetail();
            } else {
                f.hideDetail();
            }
        }
    }

    /// <summary>
    /// Null messages are dropped, and the text is the current timestamp followed by the body. The
    /// checks run in order global, server, help, whisper and the first match wins. Server lines
    /// carry no player name or id, and messages matching none are not shown.
    /// </summary>
    void updateMessageInView(string type, XmppMessage msg) {
        if (msg == null) {
            return;
        }
        string dateString = ChatMessage.buildTimeStampString();
        string msgString = ChatMessage.toChatMessageBodyString(msg);
        string msgText = string.Format("{0}{1}", dateString, msgString);
        string playerName = msg.playername;

        if (ChatMessage.isGlobalMessage(msg)) {
            view.addGlobalMessage(type, msgText, dateString, playerName, msg.playerid);
        } else if (ChatMessage.isServerMessage(msg)) {
            view.addGlobalMessage(type, msgText, dateString, string.Empty, string.Empty);
        } else if (ChatMessage.isHelpMessage(msg)) {
            view.addHelpMessage(type, msgText, dateString, playerName, msg.playerid);
        } else if (ChatMessage.isWhisperMessage(msg)) {
            addWhisperMessage(type, msgText, dateString, playerName, msg.playerid);
        }
    }

    /// <summary>
    /// Unknown senders are added to mFriends before the message reaches the view, so the sender
    /// shows up in the friend list.
    /// </summary>
    void addWhisperMessage(string type, string text, string timeStamp, string friendName, string friendId) {
        if (FriendHelper.findByName(mFriends, friendName) < 0) {
            var friend = makePseudoFriend(friendName, friendId);
            requestPlayerInfo(friend);
            addOrUpdateFriend(friend);
        }

        view.addWhisperMessage(type, text, timeStamp, friendName, friendId);
    }

    /// <summary>
    /// TryParse leaves the id at 0 when the text is not a valid Int32, for example "12345" gives
    /// 12345 and "abc" gives 0. The friend counts as ONLINE until player info arrives.
    /// </summary>
    static FriendVO makePseudoFriend(string friendName, string friendId) {
        int friendIdAsInt;
        Int32.TryParse(friendId, out friendIdAsInt);

        return new FriendVO { friendType = FriendType.UNDEFINED,
                              onlineState = OnlineState.ONLINE,
                              friendName = friendName,
                              friendId = friendIdAsInt };
    }

    static void requestPlayerInfo(FriendVO friend) {
        ZoneProxy.requestPlayerInfo(friend.friendId);
    }

    /// <summary>
    /// A friend who has whispered is kept through addOrUpdateFriend instead of being removed; only
    /// friends without whispers are removed.
    /// </summary>
    void handleRemoveFriend(FriendVO friend) {
        if (hasWhispered(friend)) {
            addOrUpdateFriend(friend);
        } else {
            removeFriend(friend);
        }
    }

    /// <summary>
    /// Only entries already in mFriends (exact name match) are updated, and the list is then
    /// re-sorted since the online state may have changed.
    /// </summary>
    void handlePlayerInfoReceived(PlayerInfoVO player) {
        if (player == null) {
            return;
        }

        int foundIndex = FriendHelper.findByName(mFriends, player.name);
        if (foundIndex < 0) {
            return;
        }

        var friend = mFriends[foundIndex];
        updateFriendFromPlayerInfo(friend, player);
        sortFriends();
    }

    /// <summary>
    /// Level and online state are always copied, and the avatar name is replaced only when the
    /// player has an avatar that differs from the stored one.
    /// </summary>
    static void updateFriendFromPlayerInfo(FriendVO friend, PlayerInfoVO player) {
        friend.level = player.level;
        friend.onlineState = player.online;
        if (shallCreateImage(friend, player)) {
            friend.friendAvatarImageName = player.avatar;
            return;
        }
    }

    static bool shallCreateImage(FriendVO friend, PlayerInfoVO player) {
        return player.hasAvatar() && friend.friendAvatarImageName != player.avatar;
    }

    /// <summary>
    /// Matches names ignoring case, unlike the other name lookups here; unknown users are ignored.
    /// </summary>
    void updateFriendOnlineState(string username, OnlineState onlineState) {
        int friendIndex = FriendHelper.findByNameIgnoreCase(mFriends, username);
        if (friendIndex < 0) {
            return;
        }

        var friend = mFriends[friendIndex];
        friend.onlineState = onlineState;
        sortFriends();
    }

    bool shallKeepFriend(FriendVO friend) {
        return friend.isOnlinePlayer() || hasWhispered(friend);
    }

    bool hasWhispered(FriendVO friend) {
        return friend != null && view.hasWhispered(friend.friendName);
    }

    /// <summary>
    /// Nothing happens if the friend was not in the list. If the removed friend was the whisper
    /// partner, the view drops back to shout chat before the list is refreshed.
    /// </summary>
    void removeFriend(FriendVO friend) {
        bool removed = FriendHelper.removeFriendByName(mFriends, friend);
        if (!removed) {
            return;
        }

        if (view.whispersWith(friend.friendName)) {
            view.activateShoutChat();
        }
        view.updateFriends(mFriends);
    }

    /// <summary>
    /// Re-sorts and refreshes the view only when FriendHelper.addOrUpdate reports a change.
    /// </summary>
    void addOrUpdateFriend(FriendVO friend) {
        bool changed = FriendHelper.addOrUpdate(mFriends, friend);
        if (!changed) {
            return;
        }
        sortFriends();
    }

    void sortFriends() {
        FriendHelper.sortByStatus(mFriends);
        view.updateFriends(mFriends);
    }

    #endregion
}
}
