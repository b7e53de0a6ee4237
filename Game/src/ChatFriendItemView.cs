/*
 * Unity behaviour that draws one friend entry in the chat screen: name, level, online colour and
 * portrait, plus a set of option buttons picked by whether the entry is an NPC and whether the
 * name is in the friends list. update(friend) stores the friend and then refreshes everything from
 * it. The whisper area and the options area each sit in an expander. Option clicks collapse the
 * options and then send a notification or open another screen. Opened options collapse on their
 * own after a delay, through a coroutine guarded by a counter. The chat screen view is found
 * lazily through the chat screen mediator and then cached.
 */
using RalroTix.Util;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.alvoria.anno.friend;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui;
using AOT.Avatar;
using AOT.Gui;
using AOT.Views;
using AOT.Mediators;
using AOT.Views.Util;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Ui;

public class ChatFriendItemView : PureMVCBehaviour, IToggleableItemView, IFriendHolder, IFriendItemView, IUiHighlight, IItemView<FriendVO>
{
    public ExpanderCollapser expanderCollapser;

    public Color onlineColor = Color.green;
    public Color offlineColor = Color.red;

    public PlayerAvatarPortrait playerAvatarPortrait;

    public UILabel avatarName;
    public UILabel avatarLevel;
    public UITexture avatarTexture;
    public UISpriteBase onlineIndicator;

    public GameObject newWhisperBadge;

    public ExpanderCollapser optionsExpander;
    public UITableAligned optionsButtonTable;
    public GameObject messageButton;
    public GameObject whisperButton;
    public GameObject visitIslandButton;
    public GameObject removeFriendButton;
    public GameObject addFriendButton;
    public GameObject blockFriendButton;
    public float optionsAutoCollapseSeconds = 5;

    public RalroTix.Ui.UiHighlight highlight;

    /// <summary>
    /// whisperExpander is assigned only in setup, so setup must run before any show, hide, toggle
    /// or isWhisperExpanded call.
    /// </summary>
    internal ExpanderCollapser whisperExpander;

    private FriendVO mFriend;

    private uint mOptionsCounter = 0;
    private ChatScreenView mChatScreenView;
    public bool hasWhisperChatActivated = false;


    public ItemController itemController 
    { 
        get; set;
    }

    public string friendName 
    {
        get { return mFriend.friendName; }
    }

    public RalroTix.Ui.UiHighlight uiHighlight 
    {
        get { return highlight; }
    }

    public void setup() {
        whisperExpander = expanderCollapser;
    }

    public bool hasOnlinePlayer()
    {
        return mFriend.isOnlinePlayer();
    }

    public bool hasOfflinePlayer()
    {
        return mFriend.isOfflinePlayer();
    }

    public bool hasNewWhisperMessages()
    {
        // The badge's visibility is read straight from the GameObject's own active flag.
        return newWhisperBadge.activeSelf;
    }

    public void showNewWhisperBadge()
    {
        newWhisperBadge.activate();
    }

    public void hideNewWhisperBadge()
    {
        newWhisperBadge.deactivate();
    }

    public bool isWhisperCollapsed()
    {
        return ! isWhisperExpanded();
    }

    public bool isWhisperExpanded()
    {
        return whisperExpander.isExpanded();
    }


    public void show()
    {
        whisperExpander.expandNow();
    }

    public void hide()
    {
        whisperExpander.collapseNow();
    }

    public void toggleDetail()
    {
        whisperExpander.toggle();
        // The badge is hidden only if the toggle left the whisper area expanded.
        if (isWhisperExpanded()) hideNewWhisperBadge();
    }

    public void showDetail()
    {
        whisperExpander.expand();
        hideNewWhisperBadge();
    }

    public void hideDetail()
    {
        whisperExpander.collapse();
    }

    public void forceChatInputCancel()
    {
        var view = chatScreenView;
        if (view != null) view.forceInputCancel();
    }

    public bool areOptionsExpanded()
    {
        return optionsExpander.isExpanded();
    }

    public void hideOptions()
    {
        optionsExpander.collapse();
    }

    /// <summary>
    /// Each expansion increments mOptionsCounter and hands the new value to a fresh coroutine. If
    /// the options are closed and opened again, the counter moves on, so only the newest coroutine
    /// may collapse them. Example: expand (counter 1), collapse, then expand again 2 s later
    /// (counter 2). The first coroutine wakes, sees 1 ≠ 2 and does nothing. The second collapses
    /// the options 5 s after the second expansion.
    /// </summary>
    public void toggleOptions()
    {
        optionsExpander.toggle();
        if (areOptionsExpanded()) {
			E.startCoroutine(autoCollapseOptions(++mOptionsCounter));
		}
    }

    
	/// <summary>
	/// Waits optionsAutoCollapseSeconds (5 by default). It collapses only if no newer expansion has
	/// happened and the options are still open.
	/// </summary>
	private IEnumerator autoCollapseOptions(uint counter)
	{
		yield return E.waitSecs(optionsAutoCollapseSeconds);
		if (counter == mOptionsCounter && areOptionsExpanded()) {
			hideOptions();
		}
	}

    
    public FriendVO getFriend()
    {
        return mFriend;
    }


    public bool hasItem(FriendVO friend)
    {
        return (mFriend == friend);
    }

    public void update(FriendVO friend)
    {
        // mFriend must be set first, because every refresh step below reads it.
        mFriend = friend;
        updateOptionButtons();
        updateStatus();
        updatePicture();
        updateHighlight();
    }

    private void updateOptionButtons()
    {
        // The set of active buttons is about to change, so the table is told to lay itself out
        // again.
        optionsButtonTable.repositionNow = true;
        if (mFriend.isNpc()) {
            setupNpcButtons();
        } else {
            setupFriendButtons();
        }
    }

    /// <summary>
    /// NPC entries offer only the visit-island button.
    /// </summary>
    private void setupNpcButtons()
    {
        visitIslandButton.activate();
        messageButton.deactivate();
        whisperButton.deactivate();
        removeFriendButton.deactivate();
        addFriendButton.deactivate();
        blockFriendButton.deactivate();
    }

    private void setupFriendButtons()
    {
        visitIslandButton.deactivate();
        messageButton.activate();
        whisperButton.SetActive(true);
        // Exactly one of the add and remove buttons is shown: remove if the name is found in the
        // friends list, add otherwise. Block and message are always shown for non-NPC entries.
        if (FriendsListProxy.getFriendVOByName(mFriend.friendName) != null) {
            removeFriendButton.activate();
            addFriendButton.deactivate();
        } else {
            addFriendButton.activate();
            removeFriendButton.deactivate();
        }
        blockFriendButton.activate();
    }

    private void updateStatus()
    {
        avatarName.text = mFriend.friendName;
        avatarLevel.text = E.toString(mFriend.level);
        // Online friends get onlineColor (green by default), all others get offlineColor (red by
        // default).
        onlineIndicator.color = mFriend.isOnline() ? onlineColor : offlineColor;
    }

    public void updatePicture()
    {
        playerAvatarPortrait.update(mFriend);
    }

    private void updateHighlight()
    {
        // Uses the same two names as ChatFriendItem's buffered highlight.
        highlight.name0 = mFriend.friendName;
        highlight.name1 = "visit" + mFriend.friendName;
    }


    public void selectFriendClicked()
    {
        sendNotification("SELECT_FRIEND_IN_CHAT_SCREEN_REQUEST", this);
    }

    public void mailFriendClicked()
    {
        hideOptions();
        UiView.MailScreen.requestShow(FriendHelper.makeMail(mFriend));
    }
    
    public void whisperFriendClicked()
    {
        hideOptions();
        sendNotification("SELECT_FRIEND_FOR_WHISPER", mFriend);
    }

    public void removeFriendClicked()
    {
        hideOptions();
        sendNotification("REMOVE_FRIEND_REQUEST", mFriend);
    }

    public void blockFriendClicked()
    {
        hideOptions();
        UiView.BlockFriend.requestShow(friendName);
    }

    public void addFriendClicked()
    {
        hideOptions();
        chatScreenMediator.sendFriendRequest(friendName);
    }

    public void visitIslandClicked()
    {
        sendNotification("VISIT_FRIEND_ISLAND_REQUEST", friendName);
        hideOptions();
        // The zone switch does not happen here. switchToIsland is handed to the white fade-out as
        // its callback.
        FadeInOut.beginWhiteOut(switchToIsland, ApplicationFacade.MSG_LOADING);
    }

    private void switchToIsland()
    {
        // Switches the zone to the NPC with this entry's name, then asks for the island screen.
        ZoneProxy.switchToNPC(friendName);
        UiView.IslandScreen.requestShow(null);
    }

    private ChatScreenMediator chatScreenMediator
    {
        // The cast throws if the mediator registered under that name is of another type.
        get { return (ChatScreenMediator)facade.retrieveMediator("ChatScreenMediator"); }
    }

    private ChatScreenView chatScreenView
    {
        get
        {
            // The result is cached after the first successful lookup. While the mediator is
            // missing, or its view component is not a ChatScreenView, every access looks it up
            // again.
            if (mChatScreenView == null) {
                ChatScreenMediator mediator = chatScreenMediator;
                if (mediator != null) mChatScreenView = mediator.viewComponent as ChatScreenView;
            }
            return mChatScreenView;
        }
    }

}
