/*
 * Maintains the notifications shown to the player and links mail-related ones to MessageMediator's
 * inbox. A notification is shown at once unless it is mail-typed, meaning type 1, 2 or 3 with a
 * non-negative referenceId. Every added notification, shown or not, is also matched against the
 * inbox by referenceId; without a match it is queued and retried on each inbox change. A read mail
 * hands the notification to NotificationProxy.checkNotifications, and an unread one makes it
 * visible. NOTIFICATION_ADDED and NOTIFICATION_REMOVED announce changes to the visible list.
 */
using System.Collections.Generic;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game;
using mx.collections;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using FastMediator = PureMVC.Patterns.Mediator;

namespace AOT.Mediators
{
    using System;
    using AOT.Gui;

    public class NotificationMessageMediator : BaseMediator
    {
        public const string NAME = "NotificationMessageMediator";

        /// <summary>
        /// BB_MESSAGE_SUBTYPE and MESSAGE_FROM_BB_LOCA hold the same text but serve separate roles.
        /// The first tags a notification's subtype; the second is a localisation key.
        /// </summary>
        private const string BB_MESSAGE_SUBTYPE = "Communication_BBMessage";
        private const string MESSAGE_FROM_BB_LOCA = "Communication_BBMessage";
        private const string NEW_MAIL_LOCA = "Communication_NewMail";
        private const string MESSAGE_FROM_BB_ICON = "bill_of_rights";

        /// <summary>
        /// Holds notifications whose mail was not yet in the inbox when they were added.
        /// </summary>
        private readonly List<NotificationGVO> mQueuedNotification = new List<NotificationGVO>();
        /// <summary>
        /// This is the mx.collections ArrayList, not System.Collections.ArrayList. It is exposed
        /// through notifications and counted through its internal list.
        /// </summary>
        private readonly ArrayList mVisibleNotifications = new ArrayList(null);

        public NotificationMessageMediator()
            : base(new[]
                       {
                           Notifications.TEARDOWN,
                           "AddUiNotification",
                           "RemoveUiNotification",
                           Notifications.MESSAGE_INBOX_CHANGED,
                           "mailRemoved"
                       })
        {
            this.name = NAME;
        }

        private NotificationProxy notificationProxy
        {
            get
            {
                return (NotificationProxy)retrieveProxy("NotificationProxy");
            }
        }

        private MessageMediator messageMediator
        {
            get
            {
                return (MessageMediator)ApplicationFacade.instance.retrieveMediator(MessageMediator.NAME);
            }
        }

        public ArrayList notifications
        {
            get
            {
                return mVisibleNotifications;
            }
        }

        public int getNumNotifications()
        {
            return notifications.getInternalList().Count;
        }

        public void checkNotifications(int type, int questId)
        {
            notificationProxy.checkNotifications(type, questId);
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case "AddUiNotification":
                    handleAddNotification(n.body as NotificationGVO);
                    break;
                case "RemoveUiNotification":
                    handleRemoveNotification(n.body as NotificationGVO);
                    break;
                case Notifications.MESSAGE_INBOX_CHANGED:
                    // Visible notifications are rechecked first, so any whose mail is now read are
                    // handed on. Queued ones are then retried against the updated inbox.
                    handleAllVisibleNotifications();
                    handleAllQueuedNotifications();
                    break;
                case "mailRemoved":
                    handleMailRemoved((int)n.body);
                    break;
                case Notifications.TEARDOWN:
                    clearMediator();
                    break;
            }
        }

        private void clearMediator()
        {
            mQueuedNotification.Clear();
            mVisibleNotifications.removeAll();
        }

        private void handleAddNotification(NotificationGVO notification)
        {
            // Mail-typed notifications wait for an unread match before showing. All others show
            // now and still go through the inbox match.
            if (!isFilteredNotificationType(notification))
            {
                addNotification(notification);
            }
            queueNotification(notification);
        }

        private void addNotification(NotificationGVO notification)
        {
            mVisibleNotifications.addItem(notification);
            // A compensation notification also raises a popup. Its title and text come from the
            // "NOB" localisation table, and its icon is fixed.
            if (isCompensationNotification(notification))
            {
                LocaManager loca = LocaManager.getInstance();

                var message = new PurchasePopupView.GenericMessage
                          {
                              title = loca.getText("NOB", NotificationMessageMediator.NEW_MAIL_LOCA),
                              text = loca.getText("NOB", NotificationMessageMediator.MESSAGE_FROM_BB_LOCA),
                              icon = NotificationMessageMediator.MESSAGE_FROM_BB_ICON
                          };
                ApplicationFacade.sendNotification(Notifications.SHOW_NOTIFICATION_MESSAGE, message);
            }
            // NOTIFICATION_ADDED is sent for every added notification, compensation or not.
            ApplicationFacade.sendNotification(Notifications.NOTIFICATION_ADDED);
        }

        private bool isCompensationNotification(NotificationGVO notification)
        {
            return notification.type == 1 && notification.subtype == BB_MESSAGE_SUBTYPE;
        }

        private void handleRemoveNotification(NotificationGVO notification)
        {
            int oldNotificationSize = getNumNotifications();
            // A null body clears both the queued and the visible lists.
            if (notification == null)
            {
                mQueuedNotification.Clear();
                mVisibleNotifications.removeAll();
            }
            else
            {
                mVisibleNotifications.removeItem(notification);

                if (mQueuedNotification.Contains(notification))
                {
                    mQueuedNotification.Remove(notification);
                }
            }

            int newNotificationSize = getNumNotifications();
            // NOTIFICATION_REMOVED is sent only if the visible count actually fell. Going from 3
            // to 2 sends it; removing an item that was not shown, or clearing an empty list, does
            // not.
            if (oldNotificationSize > 0 && oldNotificationSize > newNotificationSize)
            {
                ApplicationFacade.sendNotification(Notifications.NOTIFICATION_REMOVED);
            }
        }

        private static bool isFilteredNotificationType(NotificationGVO notification)
        {
            // A negative referenceId means there is no mail to match, so such a notification is
            // always shown at once.
            if (notification.referenceId < 0)
            {
                return false;
            }

            return notification.type == 1
                   || notification.type == 2
                   || notification.type == 3;
        }

        private void queueNotification(NotificationGVO notification)
        {
            // On a match the read or unread action has already run, so only unmatched
            // notifications are queued.
            bool handled = handleNotification(notification, removeNotification, addNotification);
            if (handled)
            {
                return;
            }
            mQueuedNotification.Add(notification);
        }

        private void handleAllQueuedNotifications()
        {
            // After RemoveAt the next item shifts down into index i, so the i-- makes it the next
            // one checked instead of skipping it.
            for (int i = 0; i < mQueuedNotification.Count; i++)
            {
                bool handled = handleNotification(mQueuedNotification[i], removeNotification, addNotification);
                if (handled)
                {
                    mQueuedNotification.RemoveAt(i);
                    i--;
                }
            }
        }

        private void handleAllVisibleNotifications()
        {
            List<object> internalList = mVisibleNotifications.getInternalList();
            for (int i = 0; i < internalList.Count; i++)
            {
                var notification = internalList[i] as NotificationGVO;
                if (notification != null)
                {
                    // The unread action is null here, so a visible notification can only be handed
                    // on, never added a second time.
                    handleNotification(notification, removeNotification, null);
                }
            }
        }

        /// <summary>
        /// Scans the inbox for the first mail whose entityId equals the notification's referenceId.
        /// A compensation mail retitles and retags the notification before the action runs, which
        /// lets addNotification recognise it. It returns true on any match, even when the chosen
        /// action is null.
        /// </summary>
        private bool handleNotification(NotificationGVO notification, Action<NotificationGVO> read, Action<NotificationGVO> unread)
        {
            List<MailGVO> messageGVOs = messageMediator.inbox;

            for (int i = 0; i < messageGVOs.Count; i++)
            {
                if (messageGVOs[i].entityId == notification.referenceId)
                {
                    if (messageGVOs[i].isCompensation())
                    {
                        notification.title = LocaManager.getInstance().getText("NOB", MESSAGE_FROM_BB_LOCA);
                        notification.subtype = BB_MESSAGE_SUBTYPE;
                    }

                    if (messageGVOs[i].read)
                    {
                        if (read != null)
                        {
                            read(notification);
                        }
                    }
                    else
                    {
                        if (unread != null)
                        {
                            unread(notification);
                        }
                    }
                    return true;
                }
            }

            return false;
        }

        private void removeNotification(NotificationGVO notification)
        {
            // Passes the notification's type and referenceId as the type and questId pair that
            // checkNotifications takes.
            notificationProxy.checkNotifications(notification.type, notification.referenceId);
        }

        private void handleMailRemoved(int entityId)
        {
            // The queued list is searched before the visible one, and only the first match is
            // handed on. At most one notification is passed on per removed mail.
            for (int i = 0; i < mQueuedNotification.Count; i++)
            {
                if (mQueuedNotification[i].referenceId == entityId)
                {
                    removeNotification(mQueuedNotification[i]);
                    return;
                }
            }
            List<object> internalList = mVisibleNotifications.getInternalList();
            for (int i = 0; i < internalList.Count; i++)
            {
                var notification = internalList[i] as NotificationGVO;
                if (notification != null && notification.referenceId == entityId)
                {
                    removeNotification(notification);
                    return;
                }
            }
        }
    }
}
