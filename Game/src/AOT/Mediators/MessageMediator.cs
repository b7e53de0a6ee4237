/*
 * Keeps the client's inbox and outbox mail lists, newest first, and builds them from mail add and
 * remove notifications. Views read them through IMessageLists. An incoming unread message or
 * friend request from a sender on the block list is not stored; a delete request goes to the
 * server instead. Each list change is announced with MESSAGE_INBOX_CHANGED or
 * MESSAGE_OUTBOX_CHANGED, so listeners re-read the lists rather than receiving the changed item.
 */
namespace AOT.Mediators
{
    using System;
    using System.Collections.Generic;
    using AOT.Gui;
    using com.alvoria.anno.communication;
    using com.alvoria.anno.gui;
    using com.alvoria.anno.gui.model.vo;
    using com.alvoria.anno.integration;
    using com.alvoria.anno.mail;
    using PureMVC.Interfaces;
    using FastMediator = PureMVC.Patterns.Mediator;

    public class MessageMediator : BaseMediator, IMessageLists
    {
        public const string NAME = "MessageMediator";

        /// <summary>
        /// Both lists are created once and only ever cleared, so the references returned by inbox
        /// and outbox stay valid for the mediator's lifetime.
        /// </summary>
        private readonly List<MailGVO> mInbox;
        private readonly List<MailGVO> mOutbox;

        /// <summary>
        /// Null until the first CHAT_BLOCK_PLAYERS_REQUEST arrives, and until then nothing is
        /// filtered. Later requests replace the stored list reference as a whole.
        /// </summary>
        private List<string> mBlockList;

        public MessageMediator()
            : base(new string[]
                       {
                           "mailAddToInbox",
                           "mailAddToOutbox",
                           "mailRemoved",
                           "CHAT_BLOCK_PLAYERS_REQUEST",
                       })
        {
            this.name = NAME;
            mInbox = new List<MailGVO>();
            mOutbox = new List<MailGVO>();
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case "mailAddToInbox":
                    handleAddInbox(n.body as MailGVO);
                    break;
                case "mailAddToOutbox":
                    handleAddOutbox(n.body as MailGVO);
                    break;
                case "mailRemoved":
                    // The body is unboxed directly, so a mailRemoved body must be a boxed int.
                    handleRemoveMail((int)n.body);
                    break;
                case "CHAT_BLOCK_PLAYERS_REQUEST":
                    updateBlockList(n.body as List<string>);
                    break;
            }
        }

        public List<MailGVO> inbox
        {
            get
            {
                return mInbox;
            }
        }

        public List<MailGVO> outbox
        {
            get
            {
                return mOutbox;
            }
        }

        public void reset()
        {
            mInbox.Clear();
            mOutbox.Clear();
        }

        private void handleRemoveMail(int mailEntityId)
        {
            // The inbox is searched first, and a hit there skips the outbox. At most one list
            // changes and one notification is sent; an unknown id changes nothing and sends
            // nothing.
            if (tryRemove(mailEntityId, mInbox))
            {
                ApplicationFacade.sendNotification(Notifications.MESSAGE_INBOX_CHANGED, null, null);
            }
            else if (tryRemove(mailEntityId, mOutbox))
            {
                ApplicationFacade.sendNotification(Notifications.MESSAGE_OUTBOX_CHANGED, null, null);
            }
        }

        /// <summary>
        /// Only the first entry with a matching entityId is removed, so any later duplicates stay
        /// in the list.
        /// </summary>
        private bool tryRemove(int mailEntityId, IList<MailGVO> messages)
        {
            MailGVO mail = getMail(mailEntityId, messages);
            if (mail != null)
            {
                messages.Remove(mail);
                return true;
            }
            return false;
        }

        private MailGVO getMail(int mailEntityId, IList<MailGVO> messages)
        {
            foreach (MailGVO message in messages)
            {
                if (message.entityId == mailEntityId)
                {
                    return message;
                }
            }
            return null;
        }

        private void handleAddOutbox(MailGVO message)
        {
            // Inserting at index 0 keeps the newest mail at the front.
            mOutbox.Insert(0, message);
            ApplicationFacade.sendNotification(Notifications.MESSAGE_OUTBOX_CHANGED);
        }

        private void handleAddInbox(MailGVO message)
        {
            // A message is dropped only when both tests hold: it is an unread MESSAGE or
            // FRIEND_REQUEST, and its sender matches a block-list entry.
            bool disallowMsg = isFilteredMailType(message) && isUserOnBlockList(message.sender);

            if (disallowMsg)
            {
                deleteMessage(message);
                return;
            }

            mInbox.Insert(0, message);
            ApplicationFacade.sendNotification(Notifications.MESSAGE_INBOX_CHANGED);
        }

        /// <summary>
        /// Types are compared by their name, and read mail is never filtered, whatever its type.
        /// </summary>
        private static bool isFilteredMailType(MailGVO message)
        {
            if (message.read)
            {
                return false;
            }

            return (message.type.name == MailType.MESSAGE.name)
                   || (message.type.name == MailType.FRIEND_REQUEST.name);
        }

        private static void deleteMessage(MailGVO message)
        {
            // The only parameter sent with MAIL_DELETE_MAIL is the mail's entityId, wrapped in an
            // IntegerVO.
            var parameters = new IntegerVO {value = message.entityId};
            com.alvoria.anno.@global.ui.mClientMessages.sendMessage(COMMAND.MAIL_DELETE_MAIL, parameters);
        }

        private void updateBlockList(List<string> blockList)
        {
            mBlockList = blockList;
        }

        private bool isUserOnBlockList(string userName)
        {
            if (mBlockList == null)
            {
                return false;
            }

            for (int i = 0; i < mBlockList.Count; i++)
            {
                // The match is ordinal and ignores case, so a block entry "abc" also blocks the
                // sender "ABC".
                if (mBlockList[i].Equals(userName, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
