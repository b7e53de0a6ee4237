/*
 * Keeps the display state of one friend entry in a chat friend list: whether the whisper area is
 * expanded, whether the new-whisper badge shows, whether the options are open, and whether whisper
 * chat is on. Each show or hide call records the flag here and passes it to the attached view when
 * there is one, so the state outlasts the view. When a view is bound, updateView uses
 * updateViewState to copy all the stored flags onto it. A two-name buffered highlight is filled
 * from the current friend's name each time the description changes.
 */
using com.alvoria.anno.friend;
using AOT.Avatar;
using AOT.Views.Util;
using RalroTix.Ui;

public class ChatFriendItem : Item<ChatFriendItemView,FriendVO>, IToggleableItemView, IFriendHolder
{
    /// <summary>
    /// The buffered highlight holds two names: name0 and name1, both set in updateHighlight.
    /// </summary>
    private const int HIGHLIGH_OBJECT_COUNT = 2;

    public bool newWhisperBadgeActive = false;
    public bool whisperExpanderActive = false;
    public bool optionsExpanderActive = false;
    private bool mHasWhisperChatActivated = false;

    public UiHighlightBuffered<ChatFriendItemView, ChatFriendItem, FriendVO> uiHighlight = new UiHighlightBuffered<ChatFriendItemView, ChatFriendItem, FriendVO>();

    public ChatFriendItem()
    {
        uiHighlight.initialize(this, HIGHLIGH_OBJECT_COUNT);
    }

    public override string getName()
    {
        return friendName;
    }

    public string friendName
    {
        get { return getFriend().friendName; }
    }

    /// <summary>
    /// While a view is attached, the getter reads the view's flag, so a value set directly on the
    /// view wins over the stored copy. The setter always writes both.
    /// </summary>
    public bool hasWhisperChatActivated
    {
        get {
            if (view != null) return view.hasWhisperChatActivated;
            return mHasWhisperChatActivated;
        }
        set {
            mHasWhisperChatActivated = value;
            if (view != null) view.hasWhisperChatActivated = value;
        }
    }

    protected override void updateDescription(FriendVO description)
    {
        base.updateDescription(description);
        // The highlight names are rebuilt from the new description, so they follow the friend's
        // current name.
        updateHighlight();
    }

    private void updateHighlight()
    {
        uiHighlight.name0 = getFriend().friendName;
        // For a friend named "Ann", name0 is "Ann" and name1 is "visitAnn".
        uiHighlight.name1 = "visit" + getFriend().friendName;
    }

    protected override void updateView()
    {
        base.updateView();
        updateViewState(view);
    }

    /// <summary>
    /// A null view returns at once. The options expander is only moved when its state differs from
    /// the stored flag, so an already matching view is left alone. The whisper flag comes from the
    /// backing field rather than the property, so the view gets the stored value and not its own.
    /// </summary>
    public void updateViewState(ChatFriendItemView itemView)
    {
        if (itemView == null) return;
        if (whisperExpanderActive) itemView.show();
        else itemView.hide();
        if (newWhisperBadgeActive) itemView.showNewWhisperBadge();
        else itemView.hideNewWhisperBadge();
        if (optionsExpanderActive != itemView.areOptionsExpanded())
        {
            if (optionsExpanderActive) itemView.optionsExpander.expandNow();
            else itemView.optionsExpander.collapseNow();
        }
        itemView.hasWhisperChatActivated = mHasWhisperChatActivated;
    }

    public void hideOptions()
    {
        optionsExpanderActive = false;
        if (view != null) view.hideOptions();
    }

    public void show()
    {
        whisperExpanderActive = true;
        if (view != null) view.show();
    }

    public void hide()
    {
        whisperExpanderActive = false;
        if (view != null) view.hide();
    }

    public void showDetail()
    {
        // Opening the detail clears the badge in both the stored flag and the view.
        whisperExpanderActive = true;
        hideNewWhisperBadge();
        if (view != null) view.showDetail();
    }

    public void hideDetail()
    {
        whisperExpanderActive = false;
        if (view != null) view.hideDetail();
    }

    public void toggleDetail()
    {
        // Only the stored flag is flipped here, and the badge is cleared only when the result is
        // expanded. The view toggles its own expander independently.
        whisperExpanderActive = !whisperExpanderActive;
        if (whisperExpanderActive) hideNewWhisperBadge();
        if (view != null) view.toggleDetail();
    }

    public bool isActive()
    {
        // With no view attached, the item counts as active.
        if (view != null) return view.isActive();
        return true;
    }

    public FriendVO getFriend()
    {
        return getDescription();
    }

    public void showNewWhisperBadge()
    {
        newWhisperBadgeActive = true;
        if (view != null) view.showNewWhisperBadge();
    }

    public void hideNewWhisperBadge()
    {
        newWhisperBadgeActive = false;
        if (view != null) view.hideNewWhisperBadge();
    }


    public bool hasItem(FriendVO friend)
    {
        // Compares with == against the current description.
        return (friend == getFriend());
    }

    public void updatePicture()
    {
        if (view != null) view.updatePicture();
    }

}
