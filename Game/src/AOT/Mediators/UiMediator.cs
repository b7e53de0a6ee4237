/*
 * Base for mediators that drive one UiViewBehaviour. On registration it observes the notification
 * named after the view's viewDescription. A notification with that name whose body is a
 * UiNotification is passed to handleUiNotification, which shows or hides the view. Static helpers
 * ask a view of another type found in the scene to show or hide.
 */
using PureMVC.Interfaces;
using UnityEngine;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Logging;
using AOT.Gui;
using PMVCIFace = PureMVC.Interfaces;

namespace AOT.Mediators {

	public abstract class UiMediator : BaseMediator {

		protected UiMediator (string name) : base (new string[0]) {
            this.name = name;
		}

        protected UiMediator (string name, System.Collections.Generic.List<string> interests) : base (interests) {
            this.name = name;
        }

        /// <summary>
        /// This is null when the view component is not a UiViewBehaviour. onRegister and onRemove
        /// need it set, because they read its viewDescription.
        /// </summary>
        protected UiViewBehaviour view {
            get {
                return viewComponent as UiViewBehaviour;
            }
        }

        public override void onRegister () {
            com.alvoria.anno.gui.ApplicationFacade.instance.registerObserver (view.viewDescription.asString (), this);
        }

        public override void onRemove () {
            com.alvoria.anno.gui.ApplicationFacade.instance.removeObserver (view.viewDescription.asString (), this);
        }

        public override void handleNotification (INotification n) { // Overwrite if needed
            try {
                // Other notification names and bodies that are not a UiNotification are ignored.
                // Any exception is logged and does not propagate to the caller.
                if (n != null && view != null && n.name == view.viewDescription.asString ()) {
                    var notification = n.body as UiNotification;
                    if (notification != null) {
                        handleUiNotification (notification);
                    }
                }
            } catch (System.Exception e) {
                Log.LogAll ("UiMediator:: handleNotification Error: " + e);
            }
        }

        /// <summary>
        /// Asks the screen layout to hide this mediator's view.
        /// </summary>
        protected void requestHide () {
            view.viewDescription.requestHide ();
        }

        /// <summary>
        /// Asks the screen layout to show the view of that type that is in the scene, with the
        /// data; without one nothing happens.
        /// </summary>
        protected static void requestShow<TView> (object data) where TView : UiViewBehaviour {
            var other = UnityEngine.Object.FindObjectOfType<TView> ();
            if (other != null) {
                other.viewDescription.requestShow (data);
            }
        }

        protected static void requestHide<TView> () where TView : UiViewBehaviour {
            // Uses whichever object of that type FindObjectOfType returns, and does nothing if
            // none is found.
            var other = UnityEngine.Object.FindObjectOfType<TView> ();
            if (other != null) {
                other.viewDescription.requestHide ();
            }
        }

        /// <summary>
        /// By default only SHOW and HIDE act. REQUEST_SHOW, REQUEST_HIDE and FORCE_SHOW are ignored
        /// unless a subclass overrides this method.
        /// </summary>
        protected virtual void handleUiNotification (UiNotification n) {
            switch (n.type) {
                case UiNotification.Type.SHOW:
                    view.show ();
                    break;
                case UiNotification.Type.HIDE:
                    view.hide ();
                    break;
            }
        }

	}

}
