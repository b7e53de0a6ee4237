/*
 * Shared base for alert mediators. A SHOW notification turns game zoom off, marks the alert
 * active, hides any progress dialog, enables the alert camera, and then calls the subclass's
 * showAlert with the notification data. HIDE turns zoom back on, clears the active flag, calls
 * hideAlert, and only then disables the camera. Other notification types are ignored. The class
 * also supplies localized OK and Cancel labels with plain-text fallbacks.
 */
namespace AOT.Mediators {
    using System;
    using AOT.Gui;
    using com.alvoria.anno.gui.view;
    using RalroTix.Gui;
    using PureMVC.Interfaces;
    using System.Collections.Generic;
    using UnityEngine;

    public abstract class AlertBaseMediator : UiMediator {
        private const string OK_BUTTON_TEXT_FALLBACK = "OK";
        private const string OK_BUTTON_LOCA_ID = "Ok";
        private const string CANCEL_BUTTON_ID_AND_TEXT = "Cancel";
        /// <summary>
        /// Captured from Globals.alertCamera once in the constructor, so a later change to Globals
        /// is not seen here.
        /// </summary>
        private readonly Camera mAlertCamera;

        protected AlertBaseMediator(string name)
            : this(name, new List<string>()) {
        }

        protected AlertBaseMediator(string name, List<string> interests)
            : base(name, interests) {
            this.mAlertCamera = Globals.alertCamera;
        }

        public bool viewIsActive {
            get;
            private set;
        }

        /// <summary>
        /// Looks up the label id Ok and falls back to the text OK when the LAB group has no such
        /// entry.
        /// </summary>
        public static string ok {
            get {
                return getLocaLabelTextOrFallback(OK_BUTTON_LOCA_ID, OK_BUTTON_TEXT_FALLBACK);
            }
        }

        /// <summary>
        /// Cancel serves as both the label id and the fallback text.
        /// </summary>
        public static string cancel {
            get {
                return getLocaLabelTextOrFallback(CANCEL_BUTTON_ID_AND_TEXT, CANCEL_BUTTON_ID_AND_TEXT);
            }
        }

        private static bool isLocaLabelAvailable(string id) {
            return LocaManager.instance.isTextAvailable("LAB", id);
        }

        /// <summary>
        /// Returns the localized label only when LocaManager reports the id as available in the LAB
        /// group, otherwise the given fallback.
        /// </summary>
        protected static string getLocaLabelTextOrFallback(string id, string fallback) {
            return isLocaLabelAvailable(id) ? id.asLocalizedLabel() : fallback;
        }

        protected override void handleUiNotification(UiNotification n) {
            if (n != null) {
                switch (n.type) {
                    case UiNotification.Type.SHOW:
                        InputGameInterface.enableZoom = false;
                        this.showUiNotification(n.data);
                        break;

                    case UiNotification.Type.HIDE:
                        InputGameInterface.enableZoom = true;
                        this.hideUiNotification();
                        break;
                }
            }
        }

        private void showUiNotification(object data) {
            this.viewIsActive = true;
            ProgressUtil.hideProgressDialog();
            this.mAlertCamera.enabled = true;
            this.showAlert(data);
        }

        private void hideUiNotification() {
            this.viewIsActive = false;
            this.hideAlert();
            this.mAlertCamera.enabled = false;
        }

        protected abstract void showAlert(object data);
        protected abstract void hideAlert();
    }
}
