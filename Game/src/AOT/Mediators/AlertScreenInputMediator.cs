/*
 * Shows and hides the text-input alert. showAlert accepts AlertScreenInputData or
 * AlertScreenInputDataWithCancel, sets up AlertScreenInputView with it and shows the view.
 * doCancel runs the view's cancel callback before requesting that the alert be hidden.
 */
namespace AOT.Mediators {
    using System;
    using AOT.Gui;
    using RalroTix.Gui;
    using UnityEngine;

    public class AlertScreenInputMediator : AlertBaseMediator {
        public const String NAME = "AlertScreenInputMediator";

        public AlertScreenInputMediator()
            : base(NAME) {
        }

        private AlertScreenInputView view {
            get {
                return (AlertScreenInputView)viewComponent;
            }
        }

        protected override void showAlert(object data) {
            AlertScreenInputData alertData = data as AlertScreenInputData;
            if (alertData != null) {
                this.view.setupAlert(alertData);
                this.view.show();
            }else {
                AlertScreenInputDataWithCancel alertDataWithCancel = data as AlertScreenInputDataWithCancel;
                if (alertDataWithCancel != null) {
                    this.view.setupAlert(alertDataWithCancel);
                    this.view.show();
                }
            }
        }

        protected override void hideAlert() {
            this.view.hide();
        }

        public void doCancel() {
            if (this.view.alertCancelButtonCallback != null) {
                this.view.alertCancelButtonCallback.call();
            }

            // Sent even when there is no cancel callback, as a REQUEST_HIDE for the layout
            // controller rather than a direct HIDE.
            UiView.Alert.requestHide();
        }
    }
}
