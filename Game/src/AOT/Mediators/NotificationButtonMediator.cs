/*
 * Keeps the notification button's count in step with NotificationMessageMediator. On each
 * NOTIFICATION_ADDED or NOTIFICATION_REMOVED, it looks that mediator up through the facade and
 * passes its current visible count to the view. Nothing is stored between notifications.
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
    using UnityEngine;
    using FastMediator = PureMVC.Patterns.Mediator;

    public class NotificationButtonMediator : UiMediator
    {
        public const string NAME = "NotificationButtonMediator";

        public NotificationButtonMediator()
            : base(
                NAME, new List<string> { Notifications.NOTIFICATION_ADDED, Notifications.NOTIFICATION_REMOVED })
        {
        }

        private NotificationButtonView view
        {
            get
            {
                // The cast assumes the registered view component is a NotificationButtonView.
                return (NotificationButtonView)viewComponent;
            }
        }

        private NotificationMessageMediator notificationMessageMediator
        {
            get
            {
                // The mediator is looked up again on every access instead of being cached, so it
                // must be registered before a notification arrives.
                return (NotificationMessageMediator)facade.retrieveMediator(NotificationMessageMediator.NAME);
            }
        }

        public override void handleNotification(INotification n)
        {
            // The base UiMediator handler runs first for every notification, before the count
            // update below.
            base.handleNotification(n);
            switch (n.name)
            {
                case Notifications.NOTIFICATION_ADDED:
                case Notifications.NOTIFICATION_REMOVED:
                    // The count is re-read from NotificationMessageMediator on every change rather
                    // than tracked here.
                    view.setNotificationCount(notificationMessageMediator.getNumNotifications());
                    break;
            }
        }
    }
}
