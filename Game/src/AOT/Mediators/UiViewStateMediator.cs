namespace AOT.Mediators
{
    using AOT.Gui;
    using AOT.Gui.Tree;
    using com.alvoria.anno.gui;
    using RalroTix;
    using RalroTix.Logging;
    using PureMVC.Interfaces;
    using System;
    using System.Collections.Generic;

    using StackResponseItem = AOT.Gui.Tree.UiLayoutController.ResponseItem;
    using RalroTix.Gui;


    using Item = AOT.Gui.Tree.UiLayoutStack.Item;

    public class UiViewStateMediator : BaseMediator
    {
        public const String NAME = "UiViewStateMediator";

        private readonly ItemProcessor<UiNotification> mNotificationProcessor;
        private readonly Func<int, object, UiLayoutController.Response> mProcessForceRequest;
        private readonly Func<int, object, UiLayoutController.Response> mProcessShowRequest;
        private readonly Func<int, object, UiLayoutController.Response> mProcessHideRequest;

        private UiLayoutController mUiLayoutController;

        public UiViewStateMediator()
            : base(new String[] { UiViewStateMediator.NAME }) {

            base.name = NAME;

            this.mProcessForceRequest = (int view, object data) => {
                return this.layoutController.processForceRequest(view, data);
            };

            this.mProcessShowRequest = (int view, object data) => {
                return this.layoutController.processShowRequest(view, data);
            };

            this.mProcessHideRequest = (int view, object data) => {
                return this.layoutController.processHideRequest(view, data);
            };

            this.mNotificationProcessor = new ItemProcessor<UiNotification>(this.handleUiNotification);
        }

        private static readonly Func<StackResponseItem, string> TO_VIEW_STRING = (StackResponseItem item) => {
            return ((UiView)item.id).asString();
        };

        #region -- Layout tree access --

        public UiLayoutTree layoutTree {
            get {
                return this.layoutController.tree;
            }
        }

        public UiLayoutController layoutController {
            get {
                return this.mUiLayoutController ?? (this.mUiLayoutController = createLayoutController());
            }
        }

        private static UiLayoutController createLayoutController() {
            return new UiLayoutController(UiLayoutTreeInstance.layoutTree, typeof(UiView));
        }

        public static Item getCurrentLayoutItem() {
            var mediator = getViewStateMediator();
            return mediator != null ? mediator.layoutController.currentItem : null;
        }

        private static UiViewStateMediator getViewStateMediator() {
            return ApplicationFacade.instance.retrieveMediator(UiViewStateMediator.NAME) as UiViewStateMediator;
        }

        #endregion
        #region -- View State changes --

        public override void handleNotification(INotification n) {
            var notification = n.body as UiNotification;
            if (notification != null) {
                this.mNotificationProcessor.schedule(notification);
            }
        }

        private void handleUiNotification(UiNotification n) {
            switch (n.type) {
                case UiNotification.Type.FORCE_SHOW:
                    handleRequest(this.mProcessForceRequest, n);
                    break;
                case UiNotification.Type.REQUEST_SHOW:
                    handleRequest(this.mProcessShowRequest, n);
                    break;
                case UiNotification.Type.REQUEST_HIDE:
                    handleRequest(this.mProcessHideRequest, n);
                    break;
            }
        }

        private static void handleRequest(Func<int, object, UiLayoutController.Response> processRequest, UiNotification n) {
            var response = processRequest((int)n.view, n.data);
            processResponse(response);
        }

        private static void processResponse(UiLayoutController.Response response) {
            var visibleViews = UiStateController.getVisibleViews();

            logResponse(response, visibleViews);

            foreach (var item in response.viewsToHide) {
                if (contains(visibleViews, item)) {
                    hide(item.id, item.data);
                }
            }
            foreach (var item in response.viewsToShow) {
                show(item.id, item.data);
            }
        }

        private static void logResponse(UiLayoutController.Response response, HashSet<UiView> visibleViews) {
#if UI_TREE_DEBUG
            var hide = response.viewsToHide.Select(ui => ((UiView)ui.id).asString());
            var show = response.viewsToShow.Select(ui => ((UiView)ui.id).asString());
            Log.xinfo(Tags.UI_TREE,
    "UI_MEDIATOR: Response: hide: %s| show: %s",
            String.Join(",", hide.ToArray()),
            String.Join(",", show.ToArray()));
#endif
        }

        private static bool contains(HashSet<UiView> views, StackResponseItem item) {
            return views.Contains((UiView)item.id);
        }

        private static void show(int viewId, object data) {
            change("show", viewId, data, UiVisibilityState.SHOW, UiNotification.Type.SHOW);
        }

        private static void hide(int viewId, object data) {
            change("hide", viewId, data, UiVisibilityState.HIDE, UiNotification.Type.HIDE);
        }

        private static void change(String funcname, int viewId, object data, UiVisibilityState state, UiNotification.Type type) {
            var view = (UiView)viewId;
            try {
                UiStateController.setState(view, state);
                view.request(type, data);
            } catch (Exception ex) {
                Log.xerror(Tags.UI_TREE, "UiViewStateMediator.{0}({1}, {2}): {3}", funcname, view, data, ex);
            }
        }

        #endregion

    }
}
