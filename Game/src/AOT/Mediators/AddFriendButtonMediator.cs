/*
 * Lets the add-friend button follow the chat view. For UI notifications about ChatView it calls
 * onChatShow on SHOW and onChatHide on HIDE, and it ignores every other view and notification
 * type.
 */
namespace AOT.Mediators {
    using System;
    using System.Collections.Generic;
    using AOT.Gui;
    using RalroTix.Gui;
    using PureMVC.Interfaces;

    public class AddFriendButtonMediator : UiMediator {
        public const string NAME = "AddFriendButtonMediator";

        public AddFriendButtonMediator()
            :base(NAME, new List<string>{UiView.ChatView.asString()}){
        }

        private AddFriendButtonView view {
            get {
                return (AddFriendButtonView)viewComponent;
            }
        }

        public override void handleNotification(INotification n) {
            // The base class handles the notification first; a body that is not a UiNotification
            // is then ignored here.
            base.handleNotification(n);
            if (n == null) {
                return;
            }
            var notification = n.body as UiNotification;
            if (notification != null) {
                if (notification.view == UiView.ChatView) {
                    switch (notification.type) {
                        case UiNotification.Type.SHOW:
                            this.view.onChatShow();
                            break;

                        case UiNotification.Type.HIDE:
                            this.view.onChatHide();
                            break;
                    }
                }
            }
        }
    }
}
