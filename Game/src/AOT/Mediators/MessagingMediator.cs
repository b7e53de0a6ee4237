/*
 * Drives the MessagingView. It shows and hides the view on UI notifications, picks the inbox or
 * compose tab, and refreshes the view's lists whenever the inbox or outbox changes. The lists come
 * from MessageMediator through IMessageLists; that mediator is looked up on first use and cached.
 * On registration the lists are cleared before the view is initialized with them. While the view
 * is open, InputGameInterface.enableZoom is switched off.
 */
namespace AOT.Mediators
{
    using System.Collections.Generic;
    using AOT.Gui;
    using com.alvoria.anno.gui;
    using com.alvoria.anno.gui.model.vo;
    using com.alvoria.anno.gui.view.game.vo;
    using RalroTix.Gui;
    using PureMVC.Interfaces;
    using UnityEngine;
    using FastMediator = PureMVC.Patterns.Mediator;

    public class MessagingMediator : UiMediator
    {
        public const string NAME = "MessagingMediator";

        /// <summary>
        /// Stays null until messageLists is first read. After that it holds the MessageMediator
        /// found at that moment.
        /// </summary>
        private IMessageLists mMessageLists;

        public MessagingMediator()
            : base(NAME,
                   new List<string>
                       {
                           Notifications.SHOW_MESSAGE_COMPOSE,
                           Notifications.HIDE_MESSAGE,
                           Notifications.MESSAGE_INBOX_CHANGED,
                           Notifications.MESSAGE_OUTBOX_CHANGED,
                           Notifications.NGUI_RECIPIENT_PRESSED_IN_MESSAGES,
                           Notifications.NGUI_TOPIC_PRESSED_IN_MESSAGES,
                           "friendAddOrUpdate",
                           "friendRemove"
                       })
        {
        }

        private MessagingView view
        {
            get
            {
                return (MessagingView)viewComponent;
            }
        }

        private MessageMediator messageMediator
        {
            get
            {
                return (MessageMediator)ApplicationFacade.instance.retrieveMediator(MessageMediator.NAME);
            }
        }

        private IMessageLists messageLists
        {
            get
            {
                // The facade lookup runs only while the cache is empty. MessageMediator must
                // therefore be registered before this mediator first needs the lists.
                return mMessageLists ?? (mMessageLists = messageMediator);
            }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);
            switch (n.name)
            {
                case Notifications.SHOW_MESSAGE_COMPOSE:
                    // Compose opens with a newly constructed MailGVO rather than an existing mail.
                    view.showCompose(messageLists, new MailGVO());
                    break;
                case Notifications.MESSAGE_INBOX_CHANGED:
                case Notifications.MESSAGE_OUTBOX_CHANGED:
                    view.updateLists(messageLists);
                    break;
                case Notifications.NGUI_RECIPIENT_PRESSED_IN_MESSAGES:
                    // Only non-null bodies are forwarded. A body that is not a GameObject still
                    // reaches the view as null through the as cast.
                    if (n.body != null)
                    {
                        view.sendPressToRecipientGuiElements(n.body as GameObject);
                    }
                    break;
                case Notifications.NGUI_TOPIC_PRESSED_IN_MESSAGES:
                    break;
            }
        }

        protected override void handleUiNotification(UiNotification n)
        {
            switch (n.type)
            {
                case UiNotification.Type.SHOW:
                    // Zoom is disabled on SHOW and enabled again only on HIDE.
                    InputGameInterface.enableZoom = false;
                    // The tab and selection are set before view.show, so the view appears already
                    // on the requested content.
                    handleViewMail(n.data);
                    view.show();
                    break;
                case UiNotification.Type.HIDE:
                    InputGameInterface.enableZoom = true;
                    view.hide();
                    break;
            }
        }

        public override void onRegister()
        {
            base.onRegister();
            // Emptying the shared lists first makes the view start from empty lists, which then
            // refill through the mail add notifications.
            messageMediator.reset();
            view.initialize(messageLists);
        }

        private void handleViewMail(object data)
        {
            // Three input shapes are handled. A MailViewGVO expands the view and opens the inbox
            // or compose tab from mDesiredTab; any other tab value leaves the view as it is. A
            // boxed int opens the inbox at that mail id. Anything else, including null, opens the
            // inbox with no selection.
            if (data is MailViewGVO)
            {
                MailViewGVO mailView = data as MailViewGVO;
                switch (mailView.mDesiredTab)
                {
                    case (int)MailTab.INBOX:
                        view.expander.expand();
                        view.showInbox(messageLists, mailView.mMailId);
                        break;
                    case (int)MailTab.DIRECT:
                        view.expander.expand();
                        view.showCompose(messageLists, mailView.asMailGVO());
                        break;
                }
            }
            else if (data is int)
            {
                int mailId = (int)data;
                view.showInbox(messageLists, mailId);
            }
            else
            {
                view.showInbox(messageLists);
            }
        }
    }
}
