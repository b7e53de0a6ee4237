/*
 * Thin extension layer that turns a UiView value into UI notifications, visibility queries and
 * layout-stack edits. Every notification goes through request, which hands the view, type and data
 * to ApplicationFacade.sendUiNotification. REQUEST_SHOW, REQUEST_HIDE and FORCE_SHOW are the types
 * UiViewStateMediator runs through its layout controller. That mediator then records each affected
 * view's new state in UiStateController and sends it a plain SHOW or HIDE. The queries read that
 * recorded state, and the layout methods reach the layout controller through the registered
 * UiViewStateMediator.
 */
namespace AOT.Gui {
    using System;
    using RalroTix.Gui;
    using com.alvoria.anno.gui;
using AOT.Mediators;

    public static class UiViewExtensions {
        
        private const UiNotification.Type REQUEST_HIDE = UiNotification.Type.REQUEST_HIDE;
        private const UiNotification.Type REQUEST_SHOW = UiNotification.Type.REQUEST_SHOW;
        private const UiNotification.Type FORCE_SHOW = UiNotification.Type.FORCE_SHOW;
        private const UiNotification.Type SHOW = UiNotification.Type.SHOW;
        private const UiNotification.Type HIDE = UiNotification.Type.HIDE;

        #region -- Send simple AppFacade.UiNotification --

        /// <summary>
        /// Sends SHOW directly, so UiViewStateMediator does not route it through its layout
        /// controller, and nothing here updates UiStateController.
        /// </summary>
        public static void show(this UiView uiView, object data = null) {
            request(uiView, SHOW, data);
        }

        public static void hide(this UiView uiView, object data = null) {
            request(uiView, HIDE, data);
        }

        public static void forceShow(this UiView uiView, object data = null) {
            request(uiView, FORCE_SHOW, data);
        }

        public static void requestShow(this UiView uiView, object data = null) {
            request(uiView, REQUEST_SHOW, data);
        }

        public static void requestHide(this UiView uiView, object data = null) {
            request(uiView, REQUEST_HIDE, data);
        }

        public static void requestToggle(this UiView uiView, object data = null) {
            // Only the SHOW state counts as shown, so a view in SHOW gets REQUEST_HIDE and a view
            // in any other state gets REQUEST_SHOW.
            var type = uiView.isShown() ? REQUEST_HIDE : REQUEST_SHOW;
            request(uiView, type, data);
        }

        #endregion

        #region -- Send AppFacade.UiNotification with state check --

        public static bool tryHideRequest(this UiView view) {
            return view.tryChangeUiState(UiVisibilityState.SHOW, REQUEST_HIDE);
        }

        public static bool tryShowRequest(this UiView view) {
            return view.tryChangeUiState(UiVisibilityState.HIDE, REQUEST_SHOW);
        }

        /// <summary>
        /// Sends the request only when the recorded state equals the expected one, and returns
        /// whether it was sent; for example, tryHideRequest on a view whose state is HIDE sends
        /// nothing and returns false.
        /// </summary>
        private static bool tryChangeUiState(this UiView view, UiVisibilityState visibilityState, UiNotification.Type type) {
            var state = view.getState();
            if (state == visibilityState) {
                view.request(type);
                return true;
            }
            return false;
        }

#endregion

#region -- Send AppFacade.UiNotification to UiLayoutMediator --

        public static void request(this UiView uiView, UiNotification.Type type, object data = null) {
            ApplicationFacade.sendUiNotification(uiView, type, data);
        }

#endregion

#region -- Query UiStateController --

        /// <summary>
        /// This is the same recorded-state test as isShown, not a lookup in the layout stack.
        /// </summary>
        public static bool isInCurrentLayout(this UiView view) {
            return view.isShown();
        }

        public static bool isShown(this UiView view) {
            return view.getState() == UiVisibilityState.SHOW;
        }

        private static UiVisibilityState getState(this UiView view) {
            return UiStateController.getState(view);
        }

#endregion

#region -- Manipulate UiLayoutController using commands --

        /// <summary>
        /// Each layout method passes the view as its int value, and returns false or does nothing
        /// when no UiViewStateMediator is found.
        /// </summary>
        public static bool pushAutoActiveLayout(this UiView view, object data = null) {
            var mediator = getViewStateMediator();
            return mediator != null && mediator.layoutController.pushAutoActiveLayout((int)view, data);
        }

        public static bool tryPopFromLayoutStack(this UiView view) {
            var mediator = getViewStateMediator();
            return mediator != null && mediator.layoutController.popFromLayoutStackIfViewMatches((int)view);
        }

        public static bool tryChangeCurrentLayoutData(this UiView view, object data) {
            var mediator = getViewStateMediator();
            return mediator != null && mediator.layoutController.changeCurrentDataIfViewMatches((int)view, data);
        }

        /// <summary>
        /// The receiver is the target layout and the argument is the view added to it, so the
        /// controller receives them in reversed order.
        /// </summary>
        public static void addViewToMyLayout(this UiView targetView, UiView sourceView) {
            var mediator = getViewStateMediator();
            if (mediator != null) {
                mediator.layoutController.addSourceViewToTargetViewLayout((int)sourceView, (int)targetView);
            }
        }

        public static void removeViewFromMyLayout(this UiView targetView, UiView sourceView) {
            var mediator = getViewStateMediator();
            if (mediator != null) {
                mediator.layoutController.removeSourceViewFromTargetViewLayout((int)sourceView, (int)targetView);
            }
        }

        /// <summary>
        /// The as cast gives null whenever the facade returns nothing or a mediator of another type
        /// under this name.
        /// </summary>
        private static UiViewStateMediator getViewStateMediator() {
            return ApplicationFacade.instance.retrieveMediator(UiViewStateMediator.NAME) as UiViewStateMediator;
        }

        #endregion
    }
}
