/*
 * Drives the purchase prompt from UI notifications: a SHOW hands the notification's data, cast to
 * ItemProducerItemView, to the view and then displays it, while a HIDE just hides it.
 */
using System;
using AOT.Gui;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view;
using UnityEngine;

namespace AOT.Mediators {
    class PurchasePromptMediator : UiMediator {
        public const string NAME = "PurchasePromptMediator";

        public PurchasePromptMediator() : base(NAME) {
        }

        private PurchasePromptView view => (PurchasePromptView)viewComponent;

        protected override void handleUiNotification(UiNotification n) {
            // The base handler runs before the switch, so its handling comes before the view
            // update.
            base.handleUiNotification(n);
            switch (n.type) {
                case UiNotification.Type.SHOW:
                    view.setItems((ItemProducerItemView)n.data);
                    view.show();
                    break;
                case UiNotification.Type.HIDE:
                    view.hide();
                    break;
            }
        }
    }
}
