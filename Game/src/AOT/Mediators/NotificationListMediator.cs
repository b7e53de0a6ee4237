/*
 * Mirrors NotificationMessageMediator's visible notifications into the notification list view, and
 * closes the list when nothing is selected. Added, removed and inbox-changed notifications all
 * rebuild the view from that mediator's internal list, which is looked up through the facade each
 * time. The base UiMediator handler sees every notification before this class's own switch.
 */
namespace AOT.Mediators
{
    using System.Collections.Generic;
    using AOT.Gui;
    using com.alvoria.anno.gui.model;
    using com.alvoria.anno.gui.model.vo;
    using com.alvoria.anno.gui.view;
    using com.alvoria.anno.gui.view.game;
    using RalroTix.Gui;
    using PureMVC.Interfaces;
    using FastMediator = PureMVC.Patterns.Mediator;

    public class NotificationListMediator : UiMediator
    {
        public const string NAME = "NotificationListMediator";

        public NotificationListMediator()
            : base(
                NAME,
                new List<string>
                    {
                        Notifications.NOTIFICATION_ADDED,
                        Notifications.NOTIFICATION_REMOVED,
                        Notifications.MESSAGE_INBOX_CHANGED,
                        Notifications.NOTHING_SELECTED
                    })
        {
        }

        public NotificationListView view
        {
            get
            {
                // The property is public and casts the view component, so it assumes that
                // component is a NotificationListView.
                return (NotificationListView)viewComponent;
            }
        }

        private NotificationMessageMediator notificationMessageMediator
        {
            get
            {
                // The lookup runs on every access and nothing is cached here, so the list always
                // reflects the mediator currently registered under that name.
                return (NotificationMessageMediator)facade.retrieveMediator(NotificationMessageMediator.NAME);
            }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);
            switch (n.name)
            {
                case Notifications.NOTIFICATION_ADDED:
                case Notifications.NOTIFICATION_REMOVED:
                case Notifications.MESSAGE_INBOX_CHANGED:
                    // An inbox change also rebuilds the list, because read state and titles taken
                    // from mail can change which notifications are visible.
                    view.updateNotificationList(notificationMessageMediator.notifications.getInternalList());
                    break;
                case Notifications.NOTHING_SELECTED:
                    // Selecting nothing closes the notification list if it is open.
                    UiView.NOTIFICATION_LIST.tryHideRequest();
                    break;
            }
        }
    }
}
