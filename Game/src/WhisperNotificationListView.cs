/*
 * Shows a collapsible list of friends with unread whispers, held in a FriendsHolder buffered list.
 * updateFriends refills the holder and badges every item. show and hide expand or collapse the
 * panel and pass the same call on to each item. The badge calls that take a name change only the
 * first item whose friend name matches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using AOT;
using AOT.Avatar;
using AOT.Views.Util;
using com.alvoria.anno.friend;
using RalroTix.Localization;
using RalroTix;

public class WhisperNotificationListView : UiAnchorViewBehaviour, IItemViewsHolder<FriendListItem> {

    public FriendsHolder friends;

    public ExpanderCollapser expander;

    public GameObject panelBounds;

    /// <summary>
    /// Returns the holder's item models, not its views, or null when no holder is set.
    /// </summary>
    public List<FriendListItem> itemViews {
        get { return friends != null ? friends.items : null; }
    }

    static readonly Action<FriendListItem> SHOW = v => v.show();

    static readonly Action<FriendListItem> HIDE = v => v.hide();

    static readonly Action<FriendListItem> SHOW_NEW_WHISPER_BADGE = v => v.showNewWhisperBadge();

    static readonly Action<FriendListItem> HIDE_NEW_WHISPER_BADGE = v => v.hideNewWhisperBadge();

    /// <summary>
    /// Absolute bounds of every widget under panelBounds, in world space.
    /// </summary>
    public Bounds questListPanelBounds {
        get { return NGUIMath.CalculateAbsoluteWidgetBounds(panelBounds.transform); }
    }

    public override void show() {
        expander.expand();
        this.itemViews.applyToAll(SHOW);
    }

    public override void hide() {
        expander.collapse();
        this.itemViews.applyToAll(HIDE);
    }

    public void updateFriends(List<FriendVO> list) {
        friends.setParent(this);
        // Uses the default mode, which keeps the current scroll position.
        friends.setItems(list);
        // Every friend on this list has whispered unread messages, so after a refresh every item
        // shows the badge.
        applyToFriendListItemView(SHOW_NEW_WHISPER_BADGE);
    }

    public void showNewWhisperBadge(string friendName) {
        applyToFriendListItemView(friendName, SHOW_NEW_WHISPER_BADGE);
    }

    public void hideNewWhisperBadge(string friendName) {
        applyToFriendListItemView(friendName, HIDE_NEW_WHISPER_BADGE);
    }

    private void applyToFriendListItemView(string friendName, Action<FriendListItem> action) {
        foreach (var itemView in itemViews) {
            if (itemView.hasFriendName(friendName)) {
                action(itemView);
                return;
            }
        }
    }

    private void applyToFriendListItemView(Action<FriendListItem> action) {
        foreach (var itemView in this.itemViews) {
            action(itemView);
        }
    }

    /// <summary>
    /// A closed, non-generic subclass lets Unity serialize the holder and show it in the inspector.
    /// </summary>
    [Serializable]
    public class FriendsHolder : ItemHolderBuffered<FriendListItemView, FriendListItem, FriendVO> { }
}
