/*
 * Runs the chat overlay: global and help shout channels, per-friend whisper conversations, the
 * friend list with unread-whisper badges, and a popup of actions for a tapped chat line. Incoming
 * messages enter through addGlobalMessage, addHelpMessage and addWhisperMessage, are kept in
 * capped per-channel histories, and are pushed into item holders only when their channel is on
 * screen. Channel switches go through setShoutState or activateWhisperChat, which swap the shout
 * and whisper roots and redraw the current history after a short frame delay. Each frame, Update
 * resizes clip ranges, panels and dividers to the visible screen height. Outgoing text and friend
 * actions are sent as named notifications or through the mediator.
 */
using System;
using System.Collections;
using com.alvoria.anno.friend;
using RalroTix.Gui;
using AOT.Avatar;
using PureMVC.Interfaces;
using UnityEngine;
using RalroTix;
using RalroTix.Util;
using com.alvoria.anno.gui.model;
using AOT.Gui;
using com.alvoria.anno.gui;
using RalroTix.Ui;
using System.Collections.Generic;
using System.Text;
using AOT.Chat;
using AOT.Mediators;
using AOT.Views.Util;
using M = RalroTix.M;
using Math = System.Math;
using Object = UnityEngine.Object;

/// <summary>
/// Also acts as its own item-views holder for friend items and chat lines, so FriendHelper and the
/// holders can be handed this view directly.
/// </summary>
public class ChatScreenView : UiAnchorViewBehaviour, IItemViewsHolder<ChatFriendItem>, IUiHighlight, IItemViewsHolder<ChatLineItemView>
{
    [Serializable]
    public class ChatLineHolder : ItemHolder<ChatLineItemView, ChatLine>
    {
    }

    [Serializable]
    public class FriendsHolder : ItemHolderBuffered<ChatFriendItemView, ChatFriendItem, FriendVO>
    {
    }

    /// <summary>
    /// Cap passed to trimStart before each new line is appended to a channel or whisper history.
    /// </summary>
    public int maxChatLines = 10;
    public int firstLineOffset = -19;
    public ChatLineHolder shoutChatLines;
    public ChatLineHolder whisperChatLines;
    public FriendsHolder friends;
    public StateMachine channelStates;

    public ExpanderCollapser expander;
    public UIInput input;
    public UITable shoutChatTable;
    public Rect inputArea;
    public UILabel inputLabel;

    public GameObject shoutChat;
    public UIDraggablePanel shoutDraggablePanel;

    public GameObject whisperChat;
    public UIDraggablePanel whisperDraggablePanel;

    public ChatMessage.Colors shoutColors;
    public ChatMessage.Colors whisperColors;
    public Color whisperStatusMessageColor;

    public SpringPositionTrigger springPositionTrigger;

    public Transform chatPanelTransform;

    public UILabel channelLabel;

    public UIPanel chatPanel;
    public UIPanel whisperPanel;
    public UIPanel tabsPanel;
    public GameObject topInputDivider;
    public GameObject whisperTopInputDivider;
    public int chatPanelTopOffset = 1055;
    public int whisperPanelTopOffset = 1055;
    public GameObject chatKeyboardIcon;
    public GameObject whisperKeyboardIcon;
    public int chatPanelKeyboardInputOffsetIOS = 100;
    public int chatPanelKeyboardInputOffsetAndroid = 160;
    public float inputDividerLineOffset = 10f;
    public float dynamicAdvisorTopPosition = 320f;
    public float dynamicAdvisorChatOffset = 5f;
    public int framesBetweenKeyboardSizeCheck = 10;

    public GameObject chatLinePopup;
    public ExpanderCollapser chatLineUpperPopupExpander;
    public ExpanderCollapser chatLineLowerPopupExpander;
    public GameObject whisperButtonUpper;
    public GameObject addFriendButtonUpper;
    public GameObject whisperButtonLower;
    public GameObject addFriendButtonLower;
    public GameObject whisperAddFriendButton;
    public GameObject whisperRemoveFriendButton;
    public float popupOpenSeconds = 3f;
    public UITable lowerPopupTable;
    public UITable upperPopupTable;
    public GameObject addFriendDialogButtonPosition;

    public GameObject globalChatTabActive;
    public GameObject helpChatTabActive;
    public GameObject globalChatTabInactive;
    public GameObject helpChatTabInactive;
    public GameObject guildChatTabActive;
    public GameObject guildChatTabInactive;

    public PlayerAvatarPortrait playerAvatarPortrait;

    /// <summary>
    /// Shared delegate so deactivating whisper chat collapses every friend item without allocating
    /// a lambda each time.
    /// </summary>
    private static readonly Action<IToggleableItemView> HIDE_DETAIL = view => view.hideDetail();

    /// <summary>
    /// Histories for the two shout channels; both are kept up to date even while hidden, so
    /// switching channels can redraw at once.
    /// </summary>
    private readonly List<ChatLine> mGlobalLines = new List<ChatLine>(50);
    private readonly List<ChatLine> mHelpLines = new List<ChatLine>(50);
    /// <summary>
    /// Whisper histories keyed by friend name through Comparers.STRING; entries are created on
    /// demand in getWhisperLines and never removed here.
    /// </summary>
    private readonly Dictionary<string, List<ChatLine>> mWhisperLines = new Dictionary<string, List<ChatLine>>(Comparers.STRING);
    private readonly RalroTix.Ui.UiHighlight mHighlight = new RalroTix.Ui.UiHighlight();

    private FriendVO mFriend;
    private string mCurrentSelectedChatUserId;
    private string mCurrentSelectedChatUserName;
    /// <summary>
    /// Incremented on each auto-collapse start so only the newest performAutoCollapse coroutine may
    /// close the popup; older ones see a stale value and do nothing.
    /// </summary>
    private uint mOptionsCounter;
    /// <summary>
    /// Frame countdown that throttles the height check in Update to once every
    /// framesBetweenKeyboardSizeCheck frames.
    /// </summary>
    private int mFramesUntilKeyboardSizeCheck;
    /// <summary>
    /// Last visible height seen by Update; it starts at 0, so the first check with any non-zero
    /// height relayouts the panels.
    /// </summary>
    private int mCurrentChatPanelHeight;
    /// <summary>
    /// Full clip heights of the shout and whisper panels, read from the panels in Start before
    /// Update shrinks them.
    /// </summary>
    private int mMaximumVisibleHeight;
    private int mMaximumVisibleHeightWhisper;
    /// <summary>
    /// Initial divider y values, also taken in Start; Update never places a divider below these.
    /// </summary>
    private float mMaxInputDividerY;
    private float mWhisperMaxInputDividerY;
    private System.Func<bool> mIsInGlobalChat;
    private System.Func<bool> mIsInHelpChat;
    private string mCurrentWhisperName;
    /// <summary>
    /// Last shout channel chosen, so show() and activateShoutChat return to it after whisper mode.
    /// </summary>
    private ChannelState mShoutState;
    private System.Func<ChatFriendItem, bool> mHasCurrentWhisperName;
    private List<String> mFriendsShowingWhisperBadge;

    private GUIStyle mWhisperStyle;
    private GUIStyle mShoutStyle;
    private static readonly StringBuilder BUILDER = new StringBuilder(300);

    /// <summary>
    /// Friend items exposed to FriendHelper; the chat-line version below exposes only the shout
    /// holder's views.
    /// </summary>
    List<ChatFriendItem> IItemViewsHolder<ChatFriendItem>.itemViews
    {
        get { return friends.items; }
    }

	List<ChatLineItemView> IItemViewsHolder<ChatLineItemView>.itemViews
	{
		get { return shoutChatLines.itemViews; }
	}

    /// <summary>
    /// Maps the state machine's numeric states to tab handling: 0 global, 1 help, 2 guild; any
    /// other value changes nothing.
    /// </summary>
    public void onChannelStateChanged(int currentState, int previousState)
    {
        switch (currentState) {
            case 0:
                setGlobalChatActive();
                break;
            case 1:
                setHelpChatActive();
                break;
            case 2:
                setGuildChatActive();
                break;
            default:
                break;
        }
    }

    private void setGlobalChatActive()
    {
        // Records the now-current state as the shout channel to restore later, then closes open
        // friend options and swaps the tab sprites.
        mShoutState = currentState;
        hideFriendsOptions();
        activateGlobalTab();
        tabsPanel.Refresh();
    }

    private void setHelpChatActive()
    {
        mShoutState = currentState;
        hideFriendsOptions();
        activateHelpTab();
        tabsPanel.Refresh();
    }

    private void activateGlobalTab()
    {
        // Exactly one of each active/inactive sprite pair is shown, keeping the two tabs mutually
        // exclusive.
        globalChatTabActive.SetActive(true);
        globalChatTabInactive.SetActive(false);
        helpChatTabInactive.SetActive(true);
        helpChatTabActive.SetActive(false);
    }

    private void activateHelpTab()
    {
        globalChatTabActive.SetActive(false);
        globalChatTabInactive.SetActive(true);
        helpChatTabInactive.SetActive(false);
        helpChatTabActive.SetActive(true);
    }

    private void setGuildChatActive()
    {

    }

    public RalroTix.Ui.UiHighlight uiHighlight
    {
        get
        {
            // Rebuilt on every read: for each friend item, its first two highlight objects are
            // added, so every item must expose at least two.
            mHighlight.clear();
            foreach (var chatFriendItem in friendView.itemViews)
            {
                var objects = chatFriendItem.uiHighlight.objects;
                mHighlight.add(objects[0]);
                mHighlight.add(objects[1]);
            }
            return mHighlight;
        }
    }

    public string currentSelectedChatUserId
    {
        get { return mCurrentSelectedChatUserId; }
    }

    public string currentSelectedChatUserName
    {
        get { return mCurrentSelectedChatUserName; }
    }

    private IItemViewsHolder<ChatLineItemView> chatView
    {
        get { return this; }
    }

    private IItemViewsHolder<ChatFriendItem> friendView
    {
        get { return this; }
    }

    public ChannelState currentState
    {
        get { return (ChannelState) channelStates.currentState; }
        private set { channelStates.currentState = (int) value; }
    }

    /// <summary>
    /// Finds the friend item whose name equals mCurrentWhisperName, or null when that friend is not
    /// in the list.
    /// </summary>
    private ChatFriendItem findCurrentWhisperView()
    {
        return friendView.itemViews.firstOrDefault(mHasCurrentWhisperName);
    }

    /// <summary>
    /// Replaces the friend items, then reapplies badges because the new item views carry no badge
    /// state. In whisper mode it also reopens the current partner's detail, refreshes mFriend from
    /// that item and redraws the conversation with no frame delay.
    /// </summary>
    public void updateFriends(List<FriendVO> list)
    {
        friends.setItems(list);
        applyWhisperBadgesToFriendList();

        if (isInShoutChat()) return;

        var chatFriendItem = findCurrentWhisperView();
        if (!ReferenceEquals(chatFriendItem, null))
        {
            FriendHelper.toggleDetailItemView(friendView, chatFriendItem);
            mFriend = chatFriendItem.getFriend();
            updateWhisperChatLines(getCurrentWhisperLines(), 0); //force update lines
        }

        // The add-friend button is shown only when the current whisper partner is not found in
        // FriendsListProxy.
        setWhisperAddFriendButtonVisible(FriendsListProxy.getFriendVOByName(mCurrentWhisperName) == null);
    }

    /// <summary>
    /// Badge names are kept in a lazily created list without duplicates, then all items are
    /// refreshed from it.
    /// </summary>
    public void showNewWhisperBadge(string friendName)
    {
        if (mFriendsShowingWhisperBadge == null)
        {
            mFriendsShowingWhisperBadge = new List<string>();
        }

        if (!mFriendsShowingWhisperBadge.contains(friendName))
        {
            mFriendsShowingWhisperBadge.Add(friendName);
        }

        applyWhisperBadgesToFriendList();
    }

    /// <summary>
    /// A no-op until the first badge has been shown, because the list is created only then.
    /// </summary>
    public void hideNewWhisperBadge(string friendName)
    {
        if (mFriendsShowingWhisperBadge == null)
        {
            return;
        }

        if (mFriendsShowingWhisperBadge.contains(friendName))
        {
            mFriendsShowingWhisperBadge.Remove(friendName);
        }

        applyWhisperBadgesToFriendList();
    }

    /// <summary>
    /// Each item is set explicitly on or off, so items whose names are not in the badge list lose
    /// any old badge.
    /// </summary>
    private void applyWhisperBadgesToFriendList()
    {
        for (var i = 0; i < friends.items.Count; i++)
        {
            var friendItem = friends.items[i];
            if (mFriendsShowingWhisperBadge != null && mFriendsShowingWhisperBadge.contains(friendItem.getFriend().friendName))
            {
                friendItem.showNewWhisperBadge();
            }
            else
            {
                friendItem.hideNewWhisperBadge();
            }
        }
    }

    /// <summary>
    /// True only for a non-null name with a stored whisper history that any() reports as non-empty.
    /// </summary>
    public bool hasWhispered(string friendName)
    {
        List<ChatLine> chatLines;
        return friendName != null
            && mWhisperLines.TryGetValue(friendName, out chatLines)
            && chatLines.any();
    }

    /// <summary>
    /// Only active friend items count, so hidden item views whose name matches return false.
    /// </summary>
    public bool hasFriendInWhisperList(string friendName)
    {
        var chatFriendItems = friends.items;
        for (var i = 0; i < chatFriendItems.Count; i++)
        {
            var chatFriendItem = chatFriendItems[i];
            if (chatFriendItem.isActive() && chatFriendItem.friendName == friendName)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// While the keyboard is expanded, the first tap only cancels input; a second tap asks the
    /// application to hide the chat screen.
    /// </summary>
    public void dismissButtonTap()
    {
        if(input.isKeyboardExpanded)
        {
            input.forceCancel = true;
        }
        else
        {
            UiNotification notification = new UiNotification(UiView.ChatScreenView, UiNotification.Type.REQUEST_HIDE);
        	ApplicationFacade.sendUiNotification(notification);
        }
    }

    public void chatBackgroundTap()
    {
        forceInputCancel();
    }

    /// <summary>
    /// With loadingRoot active, the countdown returns early on most frames; when it reaches zero it
    /// reloads and the resize check runs once.
    /// </summary>
    void Update()
    {
        if (loadingRoot.activeSelf)
        {
            mFramesUntilKeyboardSizeCheck--;
            if (mFramesUntilKeyboardSizeCheck > 0)
            {
                return;
            }
            mFramesUntilKeyboardSizeCheck = framesBetweenKeyboardSizeCheck;
        }

        if (loadingRoot.activeSelf)
        {
            //adapt
            int chatPanelVisibleHeight = getChatPanelVisibleHeight();
            // The whisper panel is shorter than the shout panel by this difference, which
            // getVisibleHeight subtracts as the whisper area's top offset.
            int dividerOffset = mMaximumVisibleHeight - mMaximumVisibleHeightWhisper;
            float visibleHeight = getVisibleHeight(chatPanelVisibleHeight, mMaximumVisibleHeight, 0);
            float visibleHeightWhisper = getVisibleHeight(chatPanelVisibleHeight, mMaximumVisibleHeightWhisper, dividerOffset);

            // Layout work is done only when the reported screen height has changed since the last
            // check.
            if (chatPanelVisibleHeight != mCurrentChatPanelHeight)
            {
                mCurrentChatPanelHeight = chatPanelVisibleHeight;

                setPanelClipRangeHeight(chatPanel, visibleHeight);
                setPanelClipRangeHeight(whisperPanel, visibleHeightWhisper);

                // Panels are moved after their clip heights are set, and the current channel is
                // redrawn with no frame delay so its lines refocus inside the new bounds.
                setDraggablePanelPosition(shoutDraggablePanel, visibleHeight, chatPanelTopOffset);
                setDraggablePanelPosition(whisperDraggablePanel, visibleHeightWhisper, whisperPanelTopOffset);

                if (currentState == ChannelState.WHISPER)
                {
                	updateWhisperChatLines(getCurrentWhisperLines(), 0);
                }
                else
                {
                	updateShoutChatLines(getCurrentShoutLines(), 0);
                }

                Vector3 dividerLineLocalPos = topInputDivider.transform.localPosition;
                // The divider sits just below the visible area but never below its starting y.
                // Example: visibleHeight 900, chatPanelTopOffset 1055, offset 10 gives y 145, or
                // the starting y if that is greater.
                dividerLineLocalPos.y = Math.Max(-visibleHeight + chatPanelTopOffset - inputDividerLineOffset, mMaxInputDividerY);
                topInputDivider.transform.localPosition = dividerLineLocalPos;
                //dynamic advisor needs by design a fixed height, it is not adapted to screen changes but chat panel is
                setDynamicAdvisorPosition(dividerLineLocalPos.y);

                dividerLineLocalPos = whisperTopInputDivider.transform.localPosition;
                dividerLineLocalPos.y = Math.Max(-visibleHeightWhisper + whisperPanelTopOffset - inputDividerLineOffset, mWhisperMaxInputDividerY);
                whisperTopInputDivider.transform.localPosition = dividerLineLocalPos;
            }
        }
    }

    /// <summary>
    /// Raw visible screen height from DeviceImmersiveMode, before the UI pixel-size scaling applied
    /// in getVisibleHeight.
    /// </summary>
    private int getChatPanelVisibleHeight()
    {
        return RalroTix.Device.DeviceImmersiveMode.getVisibleHeight();
    }

    /// <summary>
    /// Scales the screen height to UI units, subtracts the keyboard input offset and the top
    /// offset, caps at the panel's full height and floors at 1. Example: 1200 with scale 1, offset
    /// 160, top 0 and cap 900 gives 900; for whisper with cap 800 and top 100, 1200-160-100=940 is
    /// capped to 800.
    /// </summary>
    private float getVisibleHeight(float chatPanelVisibleHeight, float maximumVisibleHeight, float topOffset)
    {

        int chatPanelKeyboardInputOffset = chatPanelKeyboardInputOffsetAndroid;
        return Math.Max(Math.Min(chatPanelVisibleHeight * UIRoot.GetPixelSizeAdjustment(gameObject) - chatPanelKeyboardInputOffset - topOffset, maximumVisibleHeight), 1);
    }

    /// <summary>
    /// Only the clip height changes; the clip centre is reset to the panel origin so the region
    /// sizes relative to setDraggablePanelPosition's placement.
    /// </summary>
    private void setPanelClipRangeHeight(UIPanel panel, float visibleHeight)
    {
        Vector4 clipRange = panel.clipRange;
        clipRange.w = visibleHeight;
        clipRange.x = 0;
        clipRange.y = 0;
        panel.clipRange = clipRange;
    }

    /// <summary>
    /// Centres the panel half its height below the top offset. Example: visibleHeight 900 and
    /// offset 1055 give y = -450 + 1055 = 605.
    /// </summary>
    private void setDraggablePanelPosition(UIDraggablePanel panel, float visibleHeight, float offset)
    {
        Vector3 localPosition = panel.gameObject.transform.localPosition;
        localPosition.y = -(visibleHeight / 2) + offset;
        localPosition.x = 0;
        panel.gameObject.transform.localPosition = localPosition;
    }

    /// <summary>
    /// The mediator places the dynamic advisor just above the shout divider, offset by
    /// dynamicAdvisorChatOffset.
    /// </summary>
    private void setDynamicAdvisorPosition(float pos)
    {
        mediator.setDynamicAdvisorTopPosition(pos + dynamicAdvisorChatOffset);
    }

    /// <summary>
    /// Order matters here: the predicates and the initial state must exist before any line is
    /// added, and the full panel heights and divider positions must be read before Update first
    /// shrinks them.
    /// </summary>
    public override void Start()
    {
        base.Start();

        mediator.setDynamicAdvisorTopPosition(dynamicAdvisorTopPosition + dynamicAdvisorChatOffset);
        mFramesUntilKeyboardSizeCheck = framesBetweenKeyboardSizeCheck;
        chatKeyboardIcon.SetActive(true);
        whisperKeyboardIcon.SetActive(true);

        mIsInGlobalChat = () => currentState == ChannelState.GLOBAL;
        mIsInHelpChat = () => currentState == ChannelState.HELP;

        mHasCurrentWhisperName = view => view.friendName == mCurrentWhisperName;

        // The state machine is started with clamping to 0..3 and set to global; the change handler
        // is subscribed only at the end of Start.
        channelStates.start(0, clampState);
        currentState = ChannelState.GLOBAL;
        mShoutState = ChannelState.GLOBAL;

        shoutChatLines.setParent(this);
        whisperChatLines.setParent(this);
        friends.setParent(this);

        // Editor-configured clip heights become the maximum visible heights for all later
        // resizing.
        mMaximumVisibleHeight = (int) chatPanel.clipRange.w;
        mMaximumVisibleHeightWhisper = (int) whisperPanel.clipRange.w;
        mMaxInputDividerY = topInputDivider.transform.localPosition.y;
        mWhisperMaxInputDividerY = whisperTopInputDivider.transform.localPosition.y;

        input.enabled = true;
        setInputColor(shoutColors.self);

        setupGuiStyles();
        setChannelLabel(currentState);

        channelStates.onStateChanged += onChannelStateChanged;
        initializeTabStates();
    }

    private void initializeTabStates()
    {
        setGlobalChatActive();
    }

    /// <summary>
    /// Styles are created once, only when a GUI skin is available; both copy the skin's text area
    /// and differ only in text colour.
    /// </summary>
    private void setupGuiStyles()
    {
        if (mShoutStyle == null)
        {
            var skin = GUISkinSetup.instance();
            if (skin != null)
            {
                mShoutStyle = new GUIStyle(skin.textArea);
                mWhisperStyle = new GUIStyle(skin.textArea);
                setupStyleColor(mShoutStyle, shoutColors.self);
                setupStyleColor(mWhisperStyle, whisperColors.self);
            }
        }
    }

    /// <summary>
    /// Applies one colour to every normal and on-state, so the text keeps its colour through hover,
    /// focus and press.
    /// </summary>
    private static void setupStyleColor(GUIStyle style, Color color)
    {
        style.normal.textColor = color;
        style.hover.textColor = color;
        style.active.textColor = color;
        style.focused.textColor = color;

        style.onNormal.textColor = color;
        style.onHover.textColor = color;
        style.onActive.textColor = color;
        style.onFocused.textColor = color;
    }

    private static int clampState(int state)
    {
        return M.clamp(state, 0, 3);
    }

    /// <summary>
    /// mFriend must be set first, because the private overload reads it to load the portrait and
    /// the history.
    /// </summary>
    public void activateWhisperChat(FriendVO friend)
    {
        mFriend = friend;
        activateWhisperChat();
        hideFriendsOptions();
    }

    private void hideFriendsOptions()
    {
        foreach (var chatFriendItem in friendView.itemViews)
        {
            chatFriendItem.hideOptions();
        }
    }

    public void mailFriendClicked()
    {
        AOT.Gui.UiViewExtensions.requestShow(UiView.MailSendView, FriendHelper.makeMail(mFriend));
    }

    public void addFriendClicked()
    {
        mediator.sendFriendRequest(mFriend.friendName);
    }

    public void removeFriendClicked()
    {
        setWhisperAddFriendButtonVisible(true);
        sendNotification("REMOVE_FRIEND_REQUEST", mFriend);
    }

    public void blockFriendClicked()
    {
        AOT.Gui.UiViewExtensions.requestShow(UiView.PlayerFriendBlockedBy, mFriend.friendName);
    }

    public void visitFriendIslandClicked()
    {
        sendNotification("VISIT_FRIEND_ISLAND_REQUEST", mFriend.friendName);
    }

    /// <summary>
    /// mCurrentWhisperName must be updated before getCurrentWhisperLines, otherwise the previous
    /// partner's history would be drawn. The redraw waits two frames after the shout and whisper
    /// roots are swapped.
    /// </summary>
    private void activateWhisperChat()
    {
        if (!isInWhisperChat())
        {
            switchToWhisperState();
        }

        playerAvatarPortrait.update(mFriend);
        setWhisperAddFriendButtonVisible(FriendsListProxy.getFriendVOByName(mFriend.friendName) == null);
        mCurrentWhisperName = mFriend.friendName;

        updateWhisperChatLines(getCurrentWhisperLines(), 2);
        notifyActivatedWhisperWithFriend(mFriend.friendName);
    }

    private void setWhisperAddFriendButtonVisible(bool addVisible)
    {
        whisperRemoveFriendButton.SetActive(!addVisible);
        whisperAddFriendButton.SetActive(addVisible);
    }

    /// <summary>
    /// Closes the chat-line popup, shows the whisper root instead of the shout root and switches
    /// input colour, state and label together.
    /// </summary>
    private void switchToWhisperState()
    {
        hidePopup();

        whisperChat.activate();
        shoutChat.deactivate();
        setInputColor(whisperColors.self);
        currentState = ChannelState.WHISPER;
        setChannelLabel(currentState);
    }

    public void activateWhisperButtons()
    {
        whisperButtonUpper.activate();
        whisperButtonLower.activate();
    }

    public void deactivateWhisperButtons()
    {
        whisperButtonUpper.deactivate();
        whisperButtonLower.deactivate();
    }

    public void repositionPopupTablesNow()
    {
        upperPopupTable.repositionNow = true;
        lowerPopupTable.repositionNow = true;
    }

    /// <summary>
    /// True while either popup half is expanded; this also holds back new shout lines in
    /// addShoutChatLine.
    /// </summary>
    public bool isPopupExpanded()
    {
        return ExpanderCollapser.IS_EXPANDED(chatLineLowerPopupExpander) || ExpanderCollapser.IS_EXPANDED(chatLineUpperPopupExpander);
    }

    public void hidePopup()
    {
        ExpanderCollapser.COLLAPSE_NOW(chatLineLowerPopupExpander);
        ExpanderCollapser.COLLAPSE_NOW(chatLineUpperPopupExpander);
    }

    /// <summary>
    /// Stores the tapped line's user for the popup actions, then either opens the popup at the
    /// line's height plus the panel's offset or collapses it. The auto-collapse timer starts only
    /// when a popup is open afterwards.
    /// </summary>
    public void toggleDetail(ChatLineItemView chatItemView)
    {

        mCurrentSelectedChatUserId = chatItemView.friendId;
        mCurrentSelectedChatUserName = chatItemView.friendName;

        if (!isPopupExpanded())
        {
            Vector3 lowerPopupLocalPos = chatLinePopup.transform.localPosition;
            lowerPopupLocalPos.y = chatItemView.gameObject.transform.localPosition.y + chatPanel.gameObject.transform.localPosition.y;
            chatLinePopup.transform.localPosition = lowerPopupLocalPos;

            ExpanderCollapser.EXPAND(upperOrLower(chatItemView));
        }
        else
        {
            hideDetail();
        }

        tryStartAutoCollapse();
    }

    public void hideDetail()
    {
        ExpanderCollapser.COLLAPSE(chatLineLowerPopupExpander);
        ExpanderCollapser.COLLAPSE(chatLineUpperPopupExpander);
    }

    /// <summary>
    /// Passes the line's world y as a viewport y with x 0; a negative resulting world y picks the
    /// upper popup, anything else the lower one.
    /// </summary>
    private ExpanderCollapser upperOrLower(ChatLineItemView chatLineView)
    {
        Vector3 intermediateVector = new Vector3(0, chatLineView.transform.position.y, 0.0f);
        Camera currentCamera = UICamera.currentCamera;
        Vector3 referencePoint = currentCamera.ViewportToWorldPoint(intermediateVector);

        return referencePoint.y < 0 ? chatLineUpperPopupExpander : chatLineLowerPopupExpander;
    }

    /// <summary>
    /// Each start bumps mOptionsCounter. Example: open at 0 s (counter 1), reopen at 2 s (counter
    /// 2); at 3 s the first coroutine sees 1 != 2 and skips, and the second collapses at 5 s.
    /// </summary>
    private void tryStartAutoCollapse()
    {
        if (isPopupExpanded())
        {
            RalroTix.E.startCoroutine(performAutoCollapse(++mOptionsCounter));

        }
    }

    private IEnumerator performAutoCollapse(uint counter)
    {
        yield return RalroTix.E.waitSecs(popupOpenSeconds);
        if (counter == mOptionsCounter && isPopupExpanded())
        {
            hideDetail();
        }
    }

    /// <summary>
    /// These popup actions collapse the popup first, then act on the user stored by toggleDetail.
    /// </summary>
    public void whisperClicked()
    {
        hideDetail();
        sendNotification("ADD_PLAYER_TO_CHAT_FRIENDS_REQUEST", mCurrentSelectedChatUserName);
    }

    public void addSelectedUserAsFriendClicked()
    {
        hideDetail();
        mediator.sendFriendRequest(mCurrentSelectedChatUserName);
    }

    public void blockSelectedUserClicked()
    {
        hideDetail();
        AOT.Gui.UiViewExtensions.requestShow(UiView.PlayerFriendBlockedBy, mCurrentSelectedChatUserName);
    }

    public void activateGlobalShoutChat()
    {
        setShoutState(ChannelState.GLOBAL);
    }

    public void activateHelpShoutChat()
    {
        setShoutState(ChannelState.HELP);
    }

    public void activateShoutChat()
    {
        setShoutState(mShoutState);
    }

    /// <summary>
    /// Casts the raw int without validation; getCurrentShoutLines later throws for any state other
    /// than global or help.
    /// </summary>
    public void setState(int state)
    {
        setShoutState((ChannelState) state);
    }

    /// <summary>
    /// Returns early when already in the state. Leaving whisper mode waits two frames before
    /// refocusing instead of one, as the shout root is only being reactivated in this call.
    /// </summary>
    void setShoutState(ChannelState state)
    {
        if (state == currentState)
        {
            return;
        }

        hidePopup();

        int shoutChatWaitFrames = 1;
        if (isInWhisperChat())
        {
            shoutChatWaitFrames = 2;
            deactivateWhisperChat();
        }

        currentState = state;
        updateShoutChatLines(getCurrentShoutLines(), shoutChatWaitFrames);
        setChannelLabel(currentState);
        sendNotification("CHAT_SHOUT_CHANNEL_STATE_CHANGED", currentState);
    }

    /// <summary>
    /// The key is "Chat" plus the lowercased enum name, so a state named GLOBAL gives "Chatglobal".
    /// A missing label is skipped.
    /// </summary>
    private void setChannelLabel(ChannelState state)
    {
        if (channelLabel == null)
        {
            return;
        }
        var labelKey = "Chat" + state.ToString("G").ToLower();

        channelLabel.setLocalizedLabelText(labelKey);
    }

    /// <summary>
    /// Collapses every friend detail before swapping roots back to shout chat and restoring the
    /// shout input colour.
    /// </summary>
    private void deactivateWhisperChat()
    {
        FriendHelper.forAllItemViews(friendView, HIDE_DETAIL);
        whisperChat.deactivate();
        shoutChat.activate();
        setInputColor(shoutColors.self);
    }

    private List<ChatLine> getCurrentShoutLines()
    {
        switch (currentState) {
            case ChannelState.GLOBAL:
                return mGlobalLines;
            case ChannelState.HELP:
                return mHelpLines;
            default:
                throw new ArgumentOutOfRangeException("currentState", currentState, "ChatScreenView.getCurrentShoutLines()");
        }
    }

    private void setInputColor(Color color)
    {
        input.activeColor = color;
        input.label.color = color;
        input.label.MarkAsChanged();
    }

    public void onInputFieldClicked()
    {
        sendNotification("CHAT_INPUT_FIELD_CLICKED");
    }

    /// <summary>
    /// Empty text is not sent but still blurs the input; non-empty text is cleared before sending,
    /// so an offline whisper is cleared without being sent.
    /// </summary>
    public void OnSubmit(String text)
    {
        if (text.hasChars())
        {
            resetText();

            if(isInWhisperChat())
            {
                sendWhisperMessage(text);
            }
            else
            {
                sendShoutMessage(text);
            }
        }

        input.blur();
    }

    public void forceInputCancel()
    {
        if(input.isKeyboardExpanded)
        {
            input.forceCancel = true;
        }
    }

    private void resetText()
    {
        if (input.enabled)
        {
            input.text = string.Empty;
        }
    }

    private void sendWhisperMessage(String text)
    {
        // An offline partner gets a notification message instead; nothing is stored or requested.
        if(mFriend.isOfflinePlayer())
        {
            string title = ViewBehaviour.locaManager.getText("LAB", "chat_not_reachable_title", null);   
            string textLabel = ViewBehaviour.locaManager.getText("CHA", "useroffline", null);
            PurchasePopupView.GenericMessage message = new PurchasePopupView.GenericMessage(){title = title, text = textLabel, icon = "offline"};
            ApplicationFacade.sendNotification("SHOW_NOTIFICATION_MESSAGE", message, null);
            return;
        }
        // Surrogates are stripped, then the own line is appended locally before the whisper
        // request is sent.
        text = E.stripSurrogates(text);
        var lines = trimAdd(getCurrentWhisperLines(), makeOwnWhisperChatLine(text));
        updateWhisperChatLines(lines);
        sendNotification("CHAT_WHISPER_REQUEST", mCurrentWhisperName, text);
    }

    /// <summary>
    /// Uses the shared static BUILDER, reset to empty first; the line gets type "SELF", id "-1",
    /// the whisper self colour and false as its last argument, as all whisper lines do.
    /// </summary>
    private ChatLine makeOwnWhisperChatLine(String text)
    {
        var name = com.alvoria.anno.@global.getPlayerName();
        var timeStamp = ChatMessage.buildTimeStampString();
        var message = ChatMessage.buildChatMessageBodyString(name, text);

        BUILDER.Length = 0;
        BUILDER.Append(timeStamp);
        BUILDER.Append(message);

        return new ChatLine("SELF", timeStamp, name, BUILDER.ToString(), "-1", whisperColors.self, false);
    }

    /// <summary>
    /// Unlike whispers, no local line is added here; only the request goes out, to the shout
    /// channel chosen from currentState.
    /// </summary>
    private void sendShoutMessage(String text)
    {
        text = E.stripSurrogates(text);
        var shoutChannel = ChatChannel.selectShoutChannel(currentState);

        sendNotification("CHAT_SHOUT_REQUEST", shoutChannel, text);
    }

    public void addGlobalMessage(string type, string text, string timeStamp, string friendName, string friendId)
    {
        addShoutMessage(mGlobalLines, mIsInGlobalChat, type, text, timeStamp, friendName, friendId);
    }

    public void addHelpMessage(string type, string text, string timeStamp, string friendName, string friedId)
    {
        addShoutMessage(mHelpLines, mIsInHelpChat, type, text, timeStamp, friendName, friedId);
    }

    /// <summary>
    /// The predicate says whether this history's channel is on screen, which decides between
    /// storing only and storing plus redrawing.
    /// </summary>
    private void addShoutMessage(List<ChatLine> lines, System.Func<bool> isInShoutChat,
        string type, string text, string timeStamp, string friendName, string friendId)
    {
        addShoutChatLine(lines, makeShoutChatLine(type, text, timeStamp, friendName, friendId), isInShoutChat);
    }

    /// <summary>
    /// Shout lines take their colour from the message type and pass true as the last argument;
    /// whisper lines pass false.
    /// </summary>
    private ChatLine makeShoutChatLine(string type, string text, string timeStamp, string friendName, string friendId)
    {
        return new ChatLine(type, timeStamp, friendName , text , friendId,
            ChatMessage.forType(shoutColors, type) , true);
    }

    /// <summary>
    /// Visible channel with popup open: the line is held back until the popup closes. Visible and
    /// closed: stored and redrawn. Hidden: only stored.
    /// </summary>
    private void addShoutChatLine(List<ChatLine> lines, ChatLine line, System.Func<bool> isInShoutChat)
    {
        if (isInShoutChat())
        {
            if (isPopupExpanded())
            {
                RalroTix.E.startCoroutine(addPendingChatLine(lines, line, isInShoutChat));
            }
            else
            {
                trimAdd(lines, line);
                updateShoutChatLines(lines);
            }
        }
        else
        {
            trimAdd(lines, line);
        }
    }

    /// <summary>
    /// Waits for the popup to close plus one frame, then retries the add, which rechecks visibility
    /// because the channel may have changed meanwhile.
    /// </summary>
    private IEnumerator addPendingChatLine(List<ChatLine> lines, ChatLine line, System.Func<bool> isInShoutChat)
    {
        while (isPopupExpanded())
        {
            yield return null;
        }
        yield return null;
        addShoutChatLine(lines, line, isInShoutChat);
    }

    /// <summary>
    /// The message is always stored under the sender's name; it is drawn only while whispering with
    /// that sender, otherwise the sender's badge is shown.
    /// </summary>
    public void addWhisperMessage(string type, string text, string timeStamp,
        string friendName, string friendId)
    {
        var whisperLines = trimAdd(getWhisperLines(friendName), makeWhisperChatLine(type, text, timeStamp, friendName, friendId));

        if (whispersWith(friendName))
        {
            updateWhisperChatLines(whisperLines);
        }
        else
        {
            showNewWhisperBadge(friendName);
        }
    }

    private ChatLine makeWhisperChatLine(string type, string text, string timeStamp,
        string friendName, string friendId)
    {
        return new ChatLine(type, timeStamp, friendName, text, friendId,
            ChatMessage.forType(whisperColors, type), false);
    }

    public bool whispersWith(String friendName)
    {
        return isInWhisperChat() && mCurrentWhisperName == friendName;
    }

    public bool isInShoutChat()
    {
        return !isInWhisperChat();
    }

    public bool isInWhisperChat()
    {
        return currentState == ChannelState.WHISPER;
    }

    /// <summary>
    /// Shout redraws default to a one-frame wait before refocusing; callers pass 0 when
    /// relayouting, or 2 after leaving whisper mode.
    /// </summary>
    private void updateShoutChatLines(IList lines, int waitFrames = 1)
    {
        updateChatLines(shoutChatLines, shoutDraggablePanel, shoutChatLines.itemTable, lines, waitFrames);
    }

    /// <summary>
    /// For an offline partner being viewed, a coloured status line is appended to a copy, so the
    /// stored history never contains it.
    /// </summary>
    private void updateWhisperChatLines(List<ChatLine> lines, int waitFrames = 1)
    {
        if (mFriend.isOfflinePlayer() && whispersWith(mFriend.friendName))
        {
            var statusMessage = ViewBehaviour.locaManager.getText(
                "CHA",
                "whisperOffline",
                new flash.Array { mFriend.friendName });

            var line = makeWhisperChatLine("FRIEND", statusMessage, string.Empty, mFriend.friendName, mFriend.friendId.toString());
            line.color = whisperStatusMessageColor;

            lines = new List<ChatLine>(lines);
            lines.Add(line);
        }

        updateChatLines(whisperChatLines, whisperDraggablePanel, whisperChatLines.itemTable, lines, waitFrames);
    }

    /// <summary>
    /// Fewer than two lines always refocus. Otherwise the second-to-last item's collider decides,
    /// since the newest item is briefly collapsed and does not yet show its final size.
    /// </summary>
    private static void updateChatLines(ItemHolder<ChatLineItemView, ChatLine> holder,
        UIDraggablePanel panel, UITable table, IList lines, int waitFrames)
    {
        holder.setItems(lines);
        if (lines.Count < 2)
        {
            RalroTix.E.startCoroutine(focusChatLine(panel, table, waitFrames));
        }
        else
        {            
            /*We simulate that the receiver is collapsed by the second last item, because
            * the newest item is in the collapsed state for only 1 second (as long as it is the newest item in the array).
            */
            var itemView = holder.itemViews[holder.itemViews.Count - 2];
            if (itemView.itemCollider.enabled)
            {
                RalroTix.E.startCoroutine(focusChatLine(panel, table, waitFrames));
            }
        }
    }

    private static IEnumerator focusChatLine(UIDraggablePanel panel, UITable table, int waitFrames)
    {
        // Yields waitFrames frames: 2 gives two yields, 0 gives none. Then the table is
        // repositioned and, one frame later, the panel resets aligned to (0, 1).
        while ((--waitFrames) >= 0)
        {
            yield return null;
        }

        table.Reposition();
        yield return null;

        panel.relativePositionOnReset = new Vector2(0, 1);
        panel.ResetPosition();
    }

    private List<ChatLine> getCurrentWhisperLines()
    {
        return getWhisperLines(mCurrentWhisperName);
    }

    /// <summary>
    /// A null or empty name gets a fresh list that is not stored, so lines added to it are dropped.
    /// Unknown names get a new stored list sized to maxChatLines.
    /// </summary>
    private List<ChatLine> getWhisperLines(String friendName)
    {
        List<ChatLine> lines;
        if (friendName.isNullOrEmpty())
        {
            lines = new List<ChatLine>();
        }
        else if (!mWhisperLines.TryGetValue(friendName, out lines))
        {
            lines = new List<ChatLine>(maxChatLines);
            mWhisperLines.Add(friendName, lines);
        }
        return lines;
    }

    /// <summary>
    /// trimStart is called with maxChatLines before the append, and the same list instance is
    /// returned so callers can pass it straight to a redraw.
    /// </summary>
    private List<ChatLine> trimAdd(List<ChatLine> lines, ChatLine line)
    {
        lines.trimStart(maxChatLines);
        lines.Add(line);
        return lines;
    }

    public void showAtTop()
    {
        setChatPanelToTop();
        show();
    }

    public void showFromBottom()
    {
        moveChatPanelFromBottomToTop();
        show();
    }

    /// <summary>
    /// Jumps the panel to the first spring position's target with no animation.
    /// </summary>
    private void setChatPanelToTop()
    {
        var springPosition = getSpringPosition(/*back*/0);
        if (springPosition != null)
        {
            chatPanelTransform.localPosition = springPosition.target;
        }
    }

    /// <summary>
    /// Places the panel at the second spring's target, then enables the first spring so it animates
    /// the panel back to its target. Nothing changes unless both exist.
    /// </summary>
    private void moveChatPanelFromBottomToTop()
    {
        var backSpringPosition = getSpringPosition(/*back*/0);
        var bottomSpringPosition = getSpringPosition(/*bottom*/1);
        if (backSpringPosition != null && bottomSpringPosition != null)
        {
            chatPanelTransform.localPosition = bottomSpringPosition.target;
            backSpringPosition.enabled = true;
        }
    }

    /// <summary>
    /// Null when no trigger is assigned or the index is past the array end.
    /// </summary>
    private SpringPosition getSpringPosition(int i)
    {
        return springPositionTrigger != null && i < springPositions.Length
                   ? springPositions[i] : null;
    }

    private SpringPosition[] springPositions
    {
        get { return springPositionTrigger.springPositions; }
    }

    /// <summary>
    /// Always returns to the last shout channel; activateShoutChat does nothing when that channel
    /// is already current.
    /// </summary>
    public override void show()
    {
        onInputFieldClicked();

        activateShoutChat();

        expander.expand();
        focusInput();
    }

    /// <summary>
    /// The keyboard is cancelled before collapsing so no input stays open while hidden.
    /// </summary>
    public override void hide()
    {
        input.blur();
        forceInputCancel();
        expander.collapse();
    }

    public void focusInput()
    {
        input.focusAndSelect();
    }

    private void notifyActivatedWhisperWithFriend(string friendName)
    {
        sendNotification("ACTIVATED_WHISPER_WITH_FRIEND", friendName);
    }

    public void hideChatScreen()
    {
        forceInputCancel();
        AOT.Gui.UiViewExtensions.requestHide(UiView.ChatScreenView, null);
    }

    /// <summary>
    /// Looked up by name and cast on every access, not cached.
    /// </summary>
    static ChatScreenMediator mediator
    {
        get { return (ChatScreenMediator) PureMVCBehaviour.facade.retrieveMediator("ChatScreenMediator"); }
    }
}
