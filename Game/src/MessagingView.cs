/*
 * Drives an in-game mail panel with three states, inbox, outbox and compose, kept as an int in
 * currentMessagingState and switched by setState. Serializable nested views hold the UI references
 * for each state; MessagingView passes itself to them as parentView and keeps the state they
 * share: the IMessageLists data, the selected mail and the compose type. Actions such as accept,
 * decline, delete, mark read and send go to the server through ui.mClientMessages.sendMessage, and
 * the local lists are not edited. The next updateLists call redraws the lists, and
 * mDeleteMessageIndex and the just-sent and just-read flags decide which mail it selects. mLists
 * must be set by initialize, showInbox or showCompose before the lists mean anything; until then
 * the getSafe helpers return empty lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AOT.Gui;
using AOT.Mediators;
using AOT.Views.Util;
using com.alvoria.anno.communication;
using com.alvoria.anno.friend;
using static com.alvoria.anno.@global;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.integration;
using com.alvoria.anno.mail;
using flash;
using String = System.String;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Util;
using UnityEngine;

public class MessagingView : UiAnchorViewBehaviour
{
    #region serialized fields_______________________________________

    [Serializable]
    public class MessageTypeText
    {
        public GameObject root;
        public GameObject buttonRoot;
        public UILabel date;
        public UILabel sender;
        public UILabel subject;
        public UILabel message;

        public UITable messageTable;

        public virtual void showInbox(MailGVO msg)
        {
            // A null mail clears the sender and hides buttonRoot, but setTexts then does nothing,
            // so date, subject, body and root keep whatever they showed before.
            this.sender.text = msg != null ? msg.sender : string.Empty;
            this.handleButtons(msg);
            this.setTexts(msg);
        }

        private void handleButtons(MailGVO msg)
        {
            this.buttonRoot.SetActive(msg != null && (msg.isFriendRequest() || msg.isGuildRequest()));
        }

        protected void setTexts(MailGVO msg)
        {
            // Only a non-null mail activates root; hiding is left to hide().
            if (msg != null)
            {
                this.date.setLocalizedDate(msg.date);
                this.subject.text = msg.subject;
                this.message.text = msg.body;

                this.root.SetActive(true);
                // Reposition runs after the labels change, so the table lays its rows out for the
                // new text.
                this.messageTable.Reposition();
            }
        }

        /// <summary>
        /// Unlike showInbox, this puts the recipient in the sender label, never touches buttonRoot,
        /// and does nothing at all for a null mail.
        /// </summary>
        public void showOutbox(MailGVO msg)
        {
            if (msg != null)
            {
                this.sender.text = msg.recipient;
                this.setTexts(msg);
            }
        }

        public void hide()
        {
            this.root.SetActive(false);
        }
    }

    [Serializable]
    public class MessageTypeAttachment : MessageTypeText
    {
        public AttachmentHolder attachmentHolder;

        private MailGVO mCurrentMsg;

        [Serializable]
        public class AttachmentHolder : ItemHolder<MessageAttachmentItemView, ItemGVO>
        {
        }

        /// <summary>
        /// msg must be non-null, because sender is read without a check. MessagingInboxView calls
        /// this only for mails whose attachments are non-null and non-empty.
        /// </summary>
        public void show(MailGVO msg, MessagingView parentView)
        {
            this.sender.text = msg.sender;
            this.setTexts(msg);
            attachmentHolder.setParent(parentView);
            this.handleAttachments(msg);

            // This is set after handleAttachments, so the reference check there compares against
            // the previously shown mail.
            this.mCurrentMsg = msg;
        }

        private void handleAttachments(MailGVO msg)
        {
            // Items are rebuilt only for a mail that has attachments and is a different object
            // from the last one. Reselecting the same object keeps its item views and their
            // popups.
            if (msg.hasAttachments() && !ReferenceEquals(this.mCurrentMsg, msg))
            {
                IList l = msg.getAttachments();
                attachmentHolder.deactivateAllItems();
                attachmentHolder.setItems(l);
            }

            this.messageTable.Reposition();
        }
    }

    [Serializable]
    public class MessagingOutboxView
    {
        public MessageTypeText message;
        public OutboxItemHolder inboxItemHolder;
        public GameObject noMessagesLabel;
        public UIDraggablePanel messageHolder;
        public UITable recipientTable;
        public UITable messageContentTable;

        /// <summary>
        /// The drag panel is reset only on the first show, so later refreshes from updateLists keep
        /// the user's scroll position.
        /// </summary>
        private bool mFirstShow = true;

        [Serializable]
        public class OutboxItemHolder : ItemHolderBuffered<MessageOutboxItemView, MessageItem<MessageOutboxItemView>, MailGVO>
        {
        }



        public void show(List<MailGVO> mails, MessagingView parentView)
        {
            // BY_DATE puts the newest mail first before the holder builds its rows.
            mails.sort(BY_DATE);

            this.inboxItemHolder.setParent(parentView);
            this.inboxItemHolder.setItems(mails);
            // The empty-list label is shown when there are zero mails.
            this.noMessagesLabel.SetActive(mails.count() <= 0);

            if (this.mFirstShow)
            {
                this.inboxItemHolder.dragPanel.ResetPosition();
                this.mFirstShow = false;
            }
        }

        /// <summary>
        /// Matches by entityId rather than by reference, so a mail object from a newer list still
        /// matches the old selection. A null mail gives false.
        /// </summary>
        public bool containsMail(MailGVO mail)
        {
            var contains = false;

            if (mail != null)
            {
                contains = this.inboxItemHolder.items.any(view => view.getMail().entityId == mail.entityId);
            }

            return contains;
        }

        public void focusOutboxMail(MailGVO mail)
        {
            if (mail == null)
            {
                return;
            }

            E.startCoroutine(this.focusOutboxMailAfterDelay(mail));
        }

        /// <summary>
        /// The two null yields put the focus pass after the panel has set up its rows, as the
        /// comment below says. Every row whose entityId matches is focused.
        /// </summary>
        private IEnumerator focusOutboxMailAfterDelay(MailGVO mail)
        {
            if (mail != null)
            {
                // we need to wait until the panel is initialized
                yield return null;
                yield return null;

                foreach (var itemview in this.inboxItemHolder.items)
                {
                    if (itemview.getMail().entityId.Equals(mail.entityId))
                    {
                        itemview.focus();
                    }
                }
            }

            // Both tables are repositioned after the focus pass, so the layout reflects the
            // focused row.
            this.recipientTable.Reposition();
            this.messageContentTable.Reposition();
        }

        public void deselect()
        {
            this.message.hide();
        }

        /// <summary>
        /// Order: reset the scroll, recolor the rows, fill the text, then stop any running scroll
        /// and return to the start. A new selection therefore always opens at the top. For null, no
        /// row is highlighted and showOutbox leaves the text unchanged.
        /// </summary>
        public void selectMessage(MailGVO description)
        {
            this.messageHolder.ResetPosition();

            this.setColors(description);

            this.message.showOutbox(description);

            this.messageHolder.endScroll();
            this.messageHolder.ResetPosition();
            this.messageHolder.scrollBackToStartPosition(true);
        }

        private void setColors(MailGVO description)
        {
            // -1 stands for "no selection". With a null mail, each row gets setColors(false)
            // unless some mail has entityId -1.
            var mailId = description == null ? -1 : description.entityId;
            foreach (var item in inboxItemHolder.items)
            {
                item.setColors(item.getMail().entityId == mailId);
            }
        }
    }

    [Serializable]
    public class MessagingComposeView
    {
        public RecipientItemHolder recipientItemHolder;
        public FriendItemHolder friendItemHolder;
        public GameObject sendButtonRoot;
        public UIInput subjectLabel;
        /// <summary>
        /// Written only through the body setter, which turns null into an empty string.
        /// </summary>
        private string mBody;
        public UIInput bodyInput;
        public UILabel bodyLabel;
        public GameObject topicInputField;
        public GameObject recipientTable;
        public GameObject firstObjectInRecipientTable;

        private readonly List<String> mRecipients = new List<String>();

        /// <summary>
        /// Cached predicate for the any() call in checkSendButtonVisibillity.
        /// </summary>
        private static readonly Func<string, bool> HAS_CHARS = s => s.hasChars();

        public string body
        {
            get { return this.mBody; }
            // Null is normalised to an empty string first, and then the send button is
            // re-evaluated. This way every body change, including from onSendTapped, updates it.
            set
            {
                this.mBody = value;
                if (this.mBody == null)
                {
                    this.mBody = string.Empty;
                }

                this.checkSendButtonVisibillity();
            }
        }

        public string clearedBody
        {
            get
            {
                // Falls back to the label when the stored body is empty. For example, with mBody
                // "" and bodyLabel "Hello" it returns "Hello".
                return this.mBody == string.Empty ? this.bodyLabel.text : this.mBody;
            }
        }

        public IList<string> recipients
        {
            get
            {
                // Returns the backing list itself, so onSendTapped reads the current recipients
                // and any change made through it is live.
                return this.mRecipients;
            }
        }

        public enum ComposeType
        {
            NEW,
            NEW_FOR_RECEIPIENT,
            REPLY
        }

        private MessagingComposeView.ComposeType mCurrentComposeType;

        /// <summary>
        /// Only the subject and body of this object are used, as the draft's text.
        /// </summary>
        private MailGVO mCachedNewMessage; // cache a mail view object of the editing process
        private List<string> mCachedNewRecipients;

        /// <summary>
        /// Replaces both cache objects with fresh ones. This runs lazily on the first show, and
        /// onSendTapped calls it after sending a new mail.
        /// </summary>
        public void clearNewMessageCache()
        {
            this.mCachedNewMessage = new MailGVO();
            this.mCachedNewRecipients = new List<string>();
        }

        [Serializable]
        public class RecipientItemHolder : ItemHolder<MessageRecipientItemView, string>
        {
        }

        [Serializable]
        public class FriendItemHolder : ItemHolderBuffered<MessageFriendItemView, Item<MessageFriendItemView, FriendVO>, FriendVO>
        {
        }

        public string subject { get; private set; }

        public void show(MailGVO message, MessagingView parentView, ComposeType type)
        {
            this.mCurrentComposeType = type;

            // Lazy creation so the NEW branch always has a cache to read.
            if (this.mCachedNewMessage == null)
            {
                this.clearNewMessageCache();
            }

            // Scratch object: only its subject and body reach the private show. Recipients travel
            // through mRecipients.
            MailGVO usedMsg = new MailGVO();

            switch (type)
            {
                case ComposeType.NEW:
                    // Always non-null here because of the lazy creation above.
                    if (this.mCachedNewMessage != null)
                    {
                        this.mRecipients.Clear();
                        // The cached recipients replace the current ones, restoring the draft's
                        // address list.
                        if (this.mCachedNewRecipients.Count > 0)
                        {
                            foreach (string recipient in this.mCachedNewRecipients)
                            {
                                this.mRecipients.Add(recipient);
                            }
                        }

                        usedMsg.subject = this.mCachedNewMessage.subject;
                        usedMsg.body = this.mCachedNewMessage.body;
                    }

                    break;
                case ComposeType.NEW_FOR_RECEIPIENT:
                    // For a null mail, nothing is changed: mRecipients keeps its previous contents
                    // and usedMsg's defaults are shown.
                    if (message != null)
                    {
                        this.mRecipients.Clear();
                        if (message.recipient.hasChars())
                        {
                            this.mRecipients.Add(message.recipient);
                        }

                        // The chained assignments also empty the cached draft, so a later NEW show
                        // starts blank.
                        usedMsg.subject = this.mCachedNewMessage.subject = string.Empty;
                        usedMsg.body = this.mCachedNewMessage.body = string.Empty;
                        usedMsg.recipient = message.recipient;
                        
                        this.mCachedNewRecipients.Clear();
                        // The cache is reset to just this recipient, so switching to NEW later
                        // keeps the draft addressed to them.
                        this.mCachedNewRecipients.Add(message.recipient);
                    }
                    break;
                // REPLY never touches the cache, so a NEW draft in progress survives a reply.
                case ComposeType.REPLY:
                    if (message != null)
                    {
                        this.mRecipients.Clear();
                        if (message.sender.hasChars())
                        {
                            this.mRecipients.Add(message.sender);
                        }

                        usedMsg.recipient = message.sender;
                        // For example, subject "Trade" becomes "Re: Trade", and replying to that
                        // gives "Re: Re: Trade".
                        usedMsg.subject = "Re: " + message.subject;
                        usedMsg.body = string.Empty;
                    }
                    break;
            }

            this.show(usedMsg.subject, usedMsg.body, parentView);
        }

        /// <summary>
        /// Pushes the subject and body into the inputs and rebuilds the recipient and friend rows,
        /// then re-evaluates the send button. The friend list comes from
        /// parentView.friendListMediator, so parentView must be non-null.
        /// </summary>
        private void show(string aSubject, string aBody, MessagingView parentView)
        {
            this.bodyInput.enabled = true;

            this.subject = aSubject;

            var localaManager = LocaManager.getInstance();
            this.subjectLabel.defaultText = localaManager.getText("LAB", "EnterTopic");
            this.subjectLabel.text = this.subject;

            // The assignment expression passes aBody itself to bodyLabel, while body stores it
            // with null turned into an empty string.
            this.bodyLabel.text = this.body = aBody;

            this.recipientItemHolder.setParent(parentView);
            this.recipientItemHolder.deactivateAllItems();
            this.recipientItemHolder.setItems(this.mRecipients);

            this.friendItemHolder.setParent(parentView);
            this.friendItemHolder.deactivateAllItems();
            this.friendItemHolder.setItems(parentView.friendListMediator.getNonNpcFriends());

            this.checkSendButtonVisibillity();
        }

        public void checkSendButtonVisibillity()
        {
            // All three must hold. For example, recipients {"", "p1"}, body "hi" and subject ""
            // keep the button hidden until a subject is typed.
            var show = this.mRecipients.any(HAS_CHARS) && this.body.hasChars() && this.subject.hasChars();
            this.sendButtonRoot.SetActive(show);
        }

        public void onSubjectChanged(string inputstring)
        {
            // The input passes through RalroTix.E.stripSurrogates before it is stored or cached.
            inputstring = RalroTix.E.stripSurrogates(inputstring);
            this.subject = inputstring;
            this.checkSendButtonVisibillity();

            // Only new-mail modes write to the cache; reply edits are discarded once compose is
            // left.
            if (this.currentlyEditingNewMessage())
            {
                this.mCachedNewMessage.subject = this.subject;
            }
        }

        public void onMessageBodyChanged(string message)
        {
            message = RalroTix.E.stripSurrogates(message);
            // As in show, bodyLabel gets the stripped string directly and body stores it with null
            // normalised.
            this.bodyLabel.text = this.body = message;
            this.checkSendButtonVisibillity();

            if (this.currentlyEditingNewMessage())
            {
                this.mCachedNewMessage.body = this.body;
            }
        }

        public void removeRecipient(string recipient)
        {
            recipient = RalroTix.E.stripSurrogates(recipient);
            // Removal uses Comparers.STRING. The cache is changed only in new-mail modes, and the
            // rows are always rebuilt.
            mRecipients.remove(recipient, Comparers.STRING);
            if (this.currentlyEditingNewMessage())
            {
                this.mCachedNewRecipients.remove(recipient, Comparers.STRING);
            }

            this.updateRecipientUi();
        }

        public void addRecipient(string recipient)
        {
            recipient = RalroTix.E.stripSurrogates(recipient);
            // Empty names and names already present under Comparers.STRING are ignored. In that
            // case nothing is added and the rows are not rebuilt.
            if (recipient.hasChars() && !mRecipients.contains(recipient, Comparers.STRING))
            {
                mRecipients.Add(recipient);
                if (this.currentlyEditingNewMessage())
                {
                    this.mCachedNewRecipients.Add(recipient);
                }

                this.updateRecipientUi();
            }
        }

        private void updateRecipientUi()
        {
            // The rows are deactivated before setItems, so a removed recipient leaves no stale
            // row.
            this.recipientItemHolder.deactivateAllItems();
            this.recipientItemHolder.setItems(this.mRecipients);
            this.checkSendButtonVisibillity();
        }

        /// <summary>
        /// NEW and NEW_FOR_RECEIPIENT count as drafting a new mail; REPLY does not.
        /// </summary>
        private bool currentlyEditingNewMessage()
        {
            return this.mCurrentComposeType == ComposeType.NEW || this.mCurrentComposeType == ComposeType.NEW_FOR_RECEIPIENT;
        }
    }

    [Serializable]
    public class MessagingInboxView
    {
        public MessageTypeText message;
        public MessageTypeAttachment attachment;
        public InboxItemHolder inboxItemHolder;
        public GameObject deleteButton;
        public GameObject topicInputField;
        public GameObject recipientTable;
        public UIDraggablePanel messageHolder;
        public GameObject noMessagesLabel;
        public GameObject replyButton;
        public GameObject blockButton;
        public UIDraggablePanel draggablePanel;

        /// <summary>
        /// Set in show and read by selectMessage for the attachment view, so show must run before
        /// the first selection. switchToInbox and updateLists call show first.
        /// </summary>
        private MessagingView mParentView;

        private bool mFirstShow = true;

        [Serializable]
        public class InboxItemHolder : ItemHolderBuffered<MessageInboxItemView, MessageItem<MessageInboxItemView>, MailGVO>
        {
        }

        public void show(List<MailGVO> mails, MessagingView parentView)
        {
            mails.sort(BY_DATE);

            this.mParentView = parentView;
            this.inboxItemHolder.setParent(parentView);
            this.inboxItemHolder.setItems(mails);
            this.resetItemPopups();
            this.noMessagesLabel.SetActive(mails.count() <= 0);

            if (this.mFirstShow)
            {
                // Subscribed only once under mFirstShow. Subscribing on every show would call
                // resetItemPopups several times per drag.
                this.draggablePanel.onDragStarted += this.onPanelDragStarted;
                this.inboxItemHolder.dragPanel.ResetPosition();
                this.mFirstShow = false;
            }
        }

        private void onPanelDragStarted()
        {
            this.resetItemPopups();
        }

        /// <summary>
        /// Calls hidePopupNow on every attachment item. This runs on each show, on drag start, and
        /// before selecting a mail by id.
        /// </summary>
        public void resetItemPopups()
        {
            foreach (var view in this.attachment.attachmentHolder.itemViews)
            {
                view.hidePopupNow();
            }
        }

        public void hideItemPopups()
        {
            foreach (var view in this.attachment.attachmentHolder.itemViews)
            {
                view.hidePopup();
            }
        }

        /// <summary>
        /// The clicked item toggles its popup based on its expander state, and every other item is
        /// told to hide.
        /// </summary>
        public void itemClicked(MessageAttachmentItemView item)
        {
            foreach (var view in this.attachment.attachmentHolder.itemViews)
            {
                if (!ReferenceEquals(view, item))
                {
                    view.hidePopup();
                }
                else
                {
                    if (view.expander.isExpanded())
                    {
                        view.hidePopup();
                    }
                    else
                    {
                        view.showPopup();
                    }
                }
            }
        }

        /// <summary>
        /// Matches by entityId, as in the outbox view. A null mail gives false.
        /// </summary>
        public bool containsMail(MailGVO mail)
        {
            var contains = false;

            if (mail != null)
            {
                contains = this.inboxItemHolder.items.any(view => view.getMail().entityId == mail.entityId);
            }

            return contains;
        }

        public void focusInboxMail(MailGVO mail)
        {
            if (mail == null)
            {
                return;
            }

            E.startCoroutine(this.focusInboxMailAfterDelay(mail));
        }

        private IEnumerator focusInboxMailAfterDelay(MailGVO mail)
        {
            if (mail != null)
            {
                // we need to wait until the panel is initialized
                yield return null;
                yield return null;

                foreach (var itemview in this.inboxItemHolder.items)
                {
                    if (itemview.getMail().entityId.Equals(mail.entityId))
                    {
                        itemview.focus();
                    }
                }
            }

            // Only the plain text table is repositioned here; the attachment table is repositioned
            // in handleAttachments.
            this.message.messageTable.Reposition();
        }

        public void deselect()
        {
            this.message.hide();
            this.attachment.hide();
        }

        public void selectMessage(MailGVO description)
        {
            this.messageHolder.ResetPosition();

            // A mail with a non-null, non-empty attachments array uses the attachment view with
            // the delete button hidden. Any other mail, including null, uses the text view with
            // delete shown.
            var hasAttachments = description != null && description.attachments != null && description.attachments.length > 0;
            if (hasAttachments)
            {
                this.attachment.show(description, this.mParentView);
                this.message.hide();
                this.deleteButton.deactivate();
            }
            else
            {
                this.message.showInbox(description);
                this.attachment.hide();
                this.deleteButton.activate();
            }

            // Reply and block are offered only for a real selected mail that is not compensation,
            // NPC or system mail. blockButton may be unassigned, hence the null check.
            var replyButtonActive = description != null && !description.isCompensationOrNPCMail() && !description.isSystemMail();
            this.replyButton.SetActive(replyButtonActive);
            if (this.blockButton != null)
            {
                this.blockButton.SetActive(replyButtonActive);
            }

            // After the content, the same recolor and scroll reset as the outbox view follows.
            this.setColors(description);

            this.messageHolder.endScroll();
            this.messageHolder.ResetPosition();
            this.messageHolder.scrollBackToStartPosition(true);
        }

        private void setColors(MailGVO description)
        {
            var mailId = description == null ? -1 : description.entityId;
            foreach (var item in inboxItemHolder.items)
            {
                item.setColors(item.getMail().entityId == mailId);
            }
        }
    }

    #endregion //################################################

    #region properties_______________________________________

    /// <summary>
    /// Shared selection for all three states. Compose reads it as the mail to reply to or address.
    /// Accepting or deleting sets it to null, and the next refresh then falls back to the first
    /// mail.
    /// </summary>
    public MailGVO mCurrentSelectedMessage;
    /// <summary>
    /// Index of the mail being deleted, taken from the list at delete time, or -1 when no delete is
    /// pending. updateLists uses it to select the mail that moves into that slot.
    /// </summary>
    private int mDeleteMessageIndex = -1;

    /// <summary>
    /// Sorts newest first: returns y.date minus x.date, so a later date in x gives a negative
    /// result and x comes earlier. With x.date 200 and y.date 100 the result is -100, so x sorts
    /// ahead of y.
    /// </summary>
    private static readonly Func<MailGVO, MailGVO, double> BY_DATE = (x, y) =>
    {
        return y.date - x.date;
    };

    public ShopProxy shopProxy { get; private set; }

    public FriendListMediator friendListMediator
    {
        // The friend mediator is looked up once and cached, while messageMediator is retrieved on
        // every access.
        get { return mFriendListMediator ?? (mFriendListMediator = (FriendListMediator)PureMVCBehaviour.retrieveMediator("FriendListMediator")); }
    }

    public MessageMediator messageMediator
    {
        get { return (MessageMediator)PureMVCBehaviour.retrieveMediator("MessageMediator"); }
    }

    public MailGVO firstInboxMessage
    {
        get
        {
            // firstOrDefault gives null for an empty inbox. This is the fallback when a wanted
            // selection is not in the displayed list.
            return this.messageMediator.inbox.firstOrDefault();
        }
    }

    public MailGVO firstOutboxMessage
    {
        get
        {
            return this.messageMediator.outbox.firstOrDefault();
        }
    }

    #endregion

    #region public methods ______________________________________

    public override void show()
    {
        // The selected mail is marked read only when the inbox state is active on expand.
        this.expander.expand();

        if (this.mCurrentSelectedMessage != null && this.currentMessagingState.currentState == (int)MessagingState.INBOX)
        {
            this.markMailAsRead();
        }
    }

    public override void hide()
    {
        this.expander.collapse();
    }

    public override void Start()
    {
        base.Start();

        // "+" is the placeholder text; onAddRecipient ignores it if it comes back as input.
        this.addRecipientLabel.defaultText = "+";
        // clampCategories is passed with start state 0, and INBOX is then set explicitly.
        this.currentMessagingState.start(0, clampCategories);
        this.currentMessagingState.currentState = (int)MessagingState.INBOX;

        // Looked up once here and exposed through shopProxy.
        shopProxy = (ShopProxy) PureMVCBehaviour.retrieveProxy("ShopProxy");

        // isChatEnabled returns true, so the chat toggle is activated.
        if (isChatEnabled())
        {
            this.toggleChatButton.activate();
        }
        else
        {
            this.toggleChatButton.deactivate();
        }
    }

    private static bool isChatEnabled()
    {
        return true;
    }

    /// <summary>
    /// Stores the lists without redrawing; a later setState or updateLists shows them.
    /// </summary>
    public void initialize(IMessageLists lists)
    {
        this.mLists = lists;
    }

    public void showInbox(IMessageLists lists)
    {
        this.mLists = lists;
        this.setState(MessagingState.INBOX);
    }

    public void showInbox(IMessageLists lists, int messageId)
    {
        this.showInbox(lists);
        this.selectInboxMail(lists, messageId);
    }

    /// <summary>
    /// Open popups are closed first. If several inbox mails share the id, the last one wins. If
    /// none matches, selectedMail stays null and selectInboxMessage picks the first inbox mail.
    /// </summary>
    private void selectInboxMail(IMessageLists lists, int messageId)
    {
        this.inboxView.resetItemPopups();

        MailGVO selectedMail = null;
        foreach (var msg in lists.inbox)
        {
            if (msg.entityId == messageId)
            {
                selectedMail = msg;
            }
        }
        
        this.selectInboxMessage(selectedMail);
    }

    /// <summary>
    /// Returns the live inbox list from mLists, or a new empty list when the lists or the inbox are
    /// missing. Callers never get null.
    /// </summary>
    private List<MailGVO> getSafeInboxMails()
    {
        List<MailGVO> retVal = null;

        if (this.mLists != null && this.mLists.inbox != null)
        {
            retVal = this.mLists.inbox;
        }
        else
        {
            retVal = new List<MailGVO>();
        }

        return retVal;
    }

    /// <summary>
    /// Same as getSafeInboxMails, for the outbox.
    /// </summary>
    private List<MailGVO> getSafeOutboxMails()
    {
        List<MailGVO> retVal = null;
        if (this.mLists != null && this.mLists.outbox != null)
        {
            retVal = this.mLists.outbox;
        }
        else
        {
            retVal = new List<MailGVO>();
        }

        return retVal;
    }

    private void switchToInbox()
    {
        // Both panes are hidden before the previous selection is reapplied. If that mail is not in
        // the inbox, the first inbox mail is chosen.
        this.inboxView.show(this.getSafeInboxMails(), this);
        this.inboxView.deselect();
        this.selectInboxMessage(this.mCurrentSelectedMessage);
    }

    private void switchToOutbox()
    {
        // mCurrentSelectedMessage may still be an inbox mail. containsMail then fails, and the
        // first outbox mail is selected instead.
        this.outboxView.show(this.getSafeOutboxMails(), this);
        this.outboxView.deselect();
        this.selectOutboxMessage(this.mCurrentSelectedMessage);
    }

    public void showCompose(IMessageLists lists, com.alvoria.anno.gui.model.vo.MailGVO mail)
    {
        this.mLists = lists;
        this.mCurrentSelectedMessage = mail;
        // The type is set here and the private setState keeps it. The public int overload would
        // reset it to NEW.
        mComposeType = MessagingComposeView.ComposeType.NEW_FOR_RECEIPIENT;
        this.setState(MessagingState.COMPOSE);
    }

    /// <summary>
    /// Entry point for the state tabs. It always resets the compose type to NEW, so opening compose
    /// this way restores the cached draft.
    /// </summary>
    public void setState(int nextState)
    {
        this.mComposeType = MessagingComposeView.ComposeType.NEW;
        setState((MessagingState)nextState);
    }

    private void setState(MessagingState nextState)
    {
        // The state is stored before the switch, so code run from the branches already sees the
        // new state.
        this.currentMessagingState.currentState = (int)nextState;
        switch ((MessagingState)this.currentMessagingState.currentState)
        {
            case MessagingState.INBOX:
                this.switchToInbox();
                break;
            case MessagingState.OUTBOX:
                this.switchToOutbox();
                break;
            // Compose receives the current selection, which the chosen compose type uses as the
            // mail to address or reply to.
            case MessagingState.COMPOSE:
                this.composeView.show(this.mCurrentSelectedMessage, this, this.mComposeType);
                break;
        }
    }

    public static int clampCategories(int category)
    {
        // Keeps a category inside INBOX..COMPOSE. For example, 5 gives 2 (COMPOSE) and -1 gives 0
        // (INBOX).
        return Mathf.Clamp(category, (int)MessagingState.INBOX, (int)MessagingState.COMPOSE);
    }

    /// <summary>
    /// Called with fresh lists after server changes. It redraws only the list of the current state;
    /// compose is left untouched. After a delete it selects the mail now at the deleted index. For
    /// example, with 3 mails and index 2 deleted, the new count is 2, so the index drops to 1 and
    /// the second mail is selected.
    /// </summary>
    public void updateLists(IMessageLists lists)
    {
        this.mLists = lists;
        int count = 0;

        switch ((MessagingState)this.currentMessagingState.currentState)
        {
            case MessagingState.INBOX:
                var inboxMails = this.getSafeInboxMails();
                this.inboxView.show(inboxMails, this);

                count = inboxMails.count();

                // For an empty list, the pending index is kept and the count check below makes the
                // refresh.
                if (this.mDeleteMessageIndex != -1 && count > 0)
                {
                    if (this.mDeleteMessageIndex >= count)
                    {
                        this.mDeleteMessageIndex = Mathf.Max(0, this.mDeleteMessageIndex - 1);
                    }
                    this.selectInboxMessage(inboxMails[this.mDeleteMessageIndex]);
                    this.mDeleteMessageIndex = -1;
                }
                else if (this.mNumberOfInboxMails != inboxMails.Count ||
                    this.mJustSentMessage || this.mJustMarkedMessageAsRead)
                {
                    // Without a pending delete, reselection happens only when the mail count
                    // changed or after a send or mark-as-read. The two flags are one-shot and are
                    // cleared here.
                    this.mJustSentMessage = false;
                    this.mJustMarkedMessageAsRead = false;

                    this.selectInboxMessage(this.mCurrentSelectedMessage);
                    this.mNumberOfInboxMails = inboxMails.Count;
                }
                break;
            case MessagingState.OUTBOX:
                var outBoxMails = this.getSafeOutboxMails();
                this.outboxView.show(this.getSafeOutboxMails(), this);

               
                count = outBoxMails.count();

                // Same delete-index rule as the inbox branch.
                if (this.mDeleteMessageIndex != -1 && count > 0)
                {
                    if (this.mDeleteMessageIndex >= count)
                    {
                        this.mDeleteMessageIndex = Mathf.Max(0, this.mDeleteMessageIndex - 1);
                    }
                    this.selectOutboxMessage(outBoxMails[this.mDeleteMessageIndex]);
                    this.mDeleteMessageIndex = -1;
                }
                else if (this.mNumberOfOutboxMails != outBoxMails.Count)
                {
                    this.selectOutboxMessage(this.mCurrentSelectedMessage);
                    this.mNumberOfOutboxMails = outBoxMails.Count;
                }
                break;
        }
    }

    public void selectInboxMessage(MailGVO description)
    {
        // A null selection, or one missing from the displayed list, falls back to the first inbox
        // mail, which is null when the inbox is empty.
        if (description == null || !this.inboxView.containsMail(description))
        {
            description = this.firstInboxMessage;
        }

        this.mCurrentSelectedMessage = description;

        // Marks the mail read only while the panel is expanded and in the inbox state. Otherwise
        // show() does it on the next expand.
        var expandWithoutAnimation = this.expander.isExpanded() && this.currentMessagingState.currentState == (int)MessagingState.INBOX;
        if (expandWithoutAnimation)
        {
            this.markMailAsRead();
        }

        this.inboxView.selectMessage(this.mCurrentSelectedMessage);
        // Selection draws the text and row colors first; focusing then runs after the delayed
        // wait.
        this.inboxView.focusInboxMail(this.mCurrentSelectedMessage);
    }

    public void selectOutboxMessage(MailGVO description)
    {
        // Same fallback as the inbox, using the first outbox mail.
        if (description == null || !this.outboxView.containsMail(description))
        {
            description = this.firstOutboxMessage;
        }

        this.mCurrentSelectedMessage = description;

        this.outboxView.selectMessage(this.mCurrentSelectedMessage);
        this.outboxView.focusOutboxMail(this.mCurrentSelectedMessage);
    }

    public enum MessagingState
    {
        INBOX,
        OUTBOX,
        COMPOSE
    };

    /// <summary>
    /// Needs a non-null selection. The first matching check wins, so a system mail is accepted as
    /// compensation even if other checks would also match. Compensation-type accepts keep the mail
    /// and clear the selection, while friend and guild accepts also delete it.
    /// </summary>
    public void accepted()
    {
        if (this.mCurrentSelectedMessage.isSystemMail())
        {
            this.handleMessageAccepted(COMMAND.ACCEPT_COMPENSATION_MAIL, false);
        }
        else if (this.mCurrentSelectedMessage.isFriendRequest())
        {
            this.handleMessageAccepted(COMMAND.ACCEPT_FRIEND_REQUEST_BY_MAIL_ID, true);
        }
        else if (this.mCurrentSelectedMessage.isGuildRequest())
        {
            this.handleMessageAccepted(COMMAND.ACCEPT_GUILD_INVITATION, true);
        }
        else if (this.mCurrentSelectedMessage.isCompensationOrNPCMail())
        {
            this.handleMessageAccepted(COMMAND.ACCEPT_COMPENSATION_MAIL, false);
        }
    }

    /// <summary>
    /// Only friend and guild requests can be declined; any other mail is ignored.
    /// </summary>
    public void declined()
    {
        if (this.mCurrentSelectedMessage.isFriendRequest())
        {
            this.handleMessageDeclined(COMMAND.DECLINE_FRIEND_REQUEST);
        }
        else if (this.mCurrentSelectedMessage.isGuildRequest())
        {
            this.handleMessageDeclined(COMMAND.DECLINE_GUILD_INVITATION);
        }
    }

    /**
     * Handles "accept" of a message.
     * @param command
     * @param deleteInboxMessage true to delete the message afterwards
     */
    private void handleMessageAccepted(COMMAND command, bool deleteInboxMessage)
    {
        // Accepts send the mail's entityId.
        var vo = new IntegerVO
        {
            value = this.mCurrentSelectedMessage.entityId
        };
        ui.mClientMessages.sendMessage(command, vo);
        if (deleteInboxMessage)
        {
            this.deleteInboxMessage();
        }
        else
        {
            // The mail is not deleted here. Its panes are hidden and the selection cleared, so the
            // next updateLists selects the first inbox mail.
            this.inboxView.deselect();
            this.mCurrentSelectedMessage = null;
        }
    }
    
    private void handleMessageDeclined(COMMAND command)
    {
        // Declines send the sender's name instead of the mail id, and the mail is then deleted.
        var vo = new StringVO
        {
            value = this.mCurrentSelectedMessage.sender
        };
        ui.mClientMessages.sendMessage(command, vo);
        this.deleteInboxMessage();
    }

    public void replyToMessage()
    {
        // The private setState keeps REPLY, so compose addresses the selected mail's sender.
        this.mComposeType = MessagingComposeView.ComposeType.REPLY;
        this.setState(MessagingState.COMPOSE);
    }

    public void blockPlayer()
    {
        // Only works for an inbox selection, and passes the sender's name to the block view.
        if (this.mCurrentSelectedMessage == null || this.currentMessagingState.currentState != (int)MessagingState.INBOX)
        {
            return;
        }
        var userName = this.mCurrentSelectedMessage.sender;
        UiView.BLOCK_PLAYER.requestShow(userName);
    }

    /// <summary>
    /// Records the mail's list index for updateLists, hides the panes, and then sends the delete,
    /// which also clears the selection. indexOf gives -1 when the mail is not in the list, and -1
    /// is the same value as "no delete pending".
    /// </summary>
    public void deleteInboxMessage()
    {
        if (this.mCurrentSelectedMessage != null)
        {
            var inboxMails = this.getSafeInboxMails();
            if (inboxMails.count() >= 1)
            {
                var inboxMailIndex = inboxMails.indexOf(this.mCurrentSelectedMessage);
                this.mDeleteMessageIndex = inboxMailIndex;
            }

            this.inboxView.deselect();
            
            this.sendDelete();
        }
    }

    /// <summary>
    /// Same as deleteInboxMessage, for the outbox list and panes.
    /// </summary>
    public void deleteOutboxMessage()
    {
        if (this.mCurrentSelectedMessage != null)
        {
            var outboxMails = this.getSafeOutboxMails();
            if (outboxMails.count() >= 1)
            {
                var outboxMailIndex = outboxMails.indexOf(this.mCurrentSelectedMessage);
                this.mDeleteMessageIndex = outboxMailIndex;
            }

            this.outboxView.deselect();

            this.sendDelete();
        }
    }

    /// <summary>
    /// Compensation mails with attachments are accepted instead of deleted, using
    /// handleMessageAccepted with no local delete. All other mails get MAIL_DELETE_MAIL. The
    /// selection is null afterwards in every case.
    /// </summary>
    private void sendDelete()
    {
        var vo = new IntegerVO
        {
            value = this.mCurrentSelectedMessage.entityId
        };

        if (this.mCurrentSelectedMessage.type == MailType.COMPENSATION)
        {
            bool isAttachmentMail = this.mCurrentSelectedMessage.attachments != null && this.mCurrentSelectedMessage.attachments.length > 0;

            if (isAttachmentMail)
            {
                this.handleMessageAccepted(COMMAND.ACCEPT_COMPENSATION_MAIL, false);
            }
            else
            {
                ui.mClientMessages.sendMessage(COMMAND.MAIL_DELETE_MAIL, vo);
            }
        }
        else
        {
            ui.mClientMessages.sendMessage(COMMAND.MAIL_DELETE_MAIL, vo);
        }

        this.mCurrentSelectedMessage = null;
    }

    private void markMailAsRead()
    {
        // Only unread mails are sent. The read flag is set locally at once so a repeat call sends
        // nothing, and mJustMarkedMessageAsRead makes the next updateLists reselect.
        if (this.mCurrentSelectedMessage != null && !this.mCurrentSelectedMessage.read)
        {
            var vo = new IntegerVO
            {
                value = this.mCurrentSelectedMessage.entityId
            };
            ui.mClientMessages.sendMessage(COMMAND.MAIL_READ_MAIL, vo);
            this.mCurrentSelectedMessage.read = true;
            this.mJustMarkedMessageAsRead = true;

            // Other listeners learn through this notification that the inbox state changed.
            ApplicationFacade.sendNotification("MESSAGE_INBOX_CHANGED", null, null);
        }
    }

    public void removeRecipient(string recipient)
    {
        this.composeView.removeRecipient(recipient);
    }

    public void onSubjectChanged(string subject)
    {
        this.composeView.onSubjectChanged(subject);
    }

    public void onMessageBodyChanged(string message)
    {
        this.composeView.onMessageBodyChanged(message);
    }

    /// <summary>
    /// Sending OnSelect false then true makes the element take input focus again.
    /// DontRequireReceiver avoids a Unity error when the object has no OnSelect handler. Repeated
    /// taps on the same object are skipped.
    /// </summary>
    public void sendPressToRecipientGuiElements(GameObject go)
    {
        if (this.isButtonAllowedToBePressedAgain(go))
        {
            // http://forum.unity3d.com/threads/biubutton-v4-2d-and-tooltip-v5-3-ngui.137456/page-2#post-1965193
            go.SendMessage("OnSelect", false, SendMessageOptions.DontRequireReceiver);
            go.SendMessage("OnSelect", true, SendMessageOptions.DontRequireReceiver);
        }

        this.composeView.checkSendButtonVisibillity();
    }

    public void sendPressToTopicGuiElements()
    {
        if (this.isButtonAllowedToBePressedAgain(this.composeView.topicInputField))
        {
            // Uses Unity's default SendMessageOptions, which require a receiver, unlike the
            // recipient variant above.
            this.composeView.topicInputField.SendMessage("OnSelect", false);
            this.composeView.topicInputField.SendMessage("OnSelect", true);
        }
    }

    /// <summary>
    /// Returns false when the same object, by instance id, is tapped twice in a row; any other
    /// object becomes the new last tapped.
    /// </summary>
    private bool isButtonAllowedToBePressedAgain(GameObject go)
    {
        var retVal = !go.GetInstanceID().Equals(this.mLastUiElementTapped);
        if (retVal)
        {
            this.mLastUiElementTapped = go.GetInstanceID();
        }
        return retVal;
    }

    /// <summary>
    /// Empty input and the "+" placeholder are ignored. The input is cleared in every case so the
    /// next name starts fresh.
    /// </summary>
    public void onAddRecipient(string recipient)
    {
        if (!recipient.isNullOrEmpty() && recipient != "+")
        {
            this.composeView.addRecipient(recipient);
        }

        this.addRecipientLabel.text = string.Empty;
    }

    public void onSendTapped()
    {
        // The body is read from bodyInput first, so the text in the field is sent even if
        // onMessageBodyChanged has not delivered it yet.
        this.composeView.body = this.composeView.bodyInput.text;
        NewMailMessageVO vo = new NewMailMessageVO
        {
            subject = this.composeView.subject,
            body = this.composeView.body,
            receiverList = new Vector<string>()
        };
        // Empty names are skipped, so the list sent holds only non-empty recipients.
        foreach (string recipient in this.composeView.recipients)
        {
            if (!recipient.isNullOrEmpty())
            {
                vo.receiverList.push(recipient);
            }
        }

        ui.mClientMessages.sendMessage(COMMAND.MAIL_SEND_MAIL, vo);

        // Only the body is cleared; the subject and recipients stay in the compose view. The draft
        // cache is reset only for new mails.
        this.composeView.body = string.Empty;
        this.composeView.bodyLabel.text = string.Empty;

        this.mJustSentMessage = true;

        if (this.mComposeType == MessagingComposeView.ComposeType.NEW ||
            this.mComposeType == MessagingComposeView.ComposeType.NEW_FOR_RECEIPIENT)
        {
            this.composeView.clearNewMessageCache();
        }

        // mJustSentMessage, set above, makes the next updateLists in the inbox reselect after the
        // send.
        this.setState(MessagingState.INBOX);
    }
    #endregion //################################################

    #region member fields________________________________________

    /// <summary>
    /// Compose type for the next COMPOSE state. Every public int setState resets it to NEW;
    /// showCompose and replyToMessage set it directly.
    /// </summary>
    private MessagingComposeView.ComposeType mComposeType;
    private FriendListMediator mFriendListMediator;
    private IMessageLists mLists;

    /// <summary>
    /// Mail counts seen at the last reselection. A mismatch in updateLists triggers a new
    /// selection.
    /// </summary>
    private int mNumberOfInboxMails;
    private int mNumberOfOutboxMails;

    /// <summary>
    /// One-shot flags cleared by the inbox branch of updateLists.
    /// </summary>
    private bool mJustSentMessage;
    private bool mJustMarkedMessageAsRead;

    /// <summary>
    /// Instance id of the last element sent a press, used by isButtonAllowedToBePressedAgain.
    /// </summary>
    private int mLastUiElementTapped;

    #endregion //################################################






    // ------------ ui components ----------------

    public ExpanderCollapser expander;
    public MessagingInboxView inboxView;
    public MessagingOutboxView outboxView;
    public MessagingComposeView composeView;
    public UIInput addRecipientLabel;
    public GameObject toggleChatButton;
    /// <summary>
    /// Holds the MessagingState as an int; setState, show, blockPlayer and updateLists compare
    /// against it.
    /// </summary>
    public StateMachine currentMessagingState;
    public UITable outboxRecipientLabelTable;
}
