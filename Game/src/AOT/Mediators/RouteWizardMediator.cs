using System.Collections.Generic;

using AOT.Gui;
using com.alvoria.anno.enums;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view.game.vo;
using RalroTix.Logging;

namespace AOT.Mediators
{
    /// <summary>
    /// Runs the transport route wizard of the island screen: it opens for the island screen that
    /// asks for it, hands it the goods of the islands the route joins, and sends the finished
    /// route to the server.
    /// </summary>
    public class RouteWizardMediator : UiMediator
    {
        public const string NAME = "RouteWizardMediator";

        public RouteWizardMediator()
            : base(NAME, new List<string>())
        {
        }

        private RouteWizardView view
        {
            get { return (RouteWizardView)viewComponent; }
        }

        private static ZoneProxy zoneProxy
        {
            get { return com.alvoria.anno.gui.ApplicationFacade.retrieveProxy<ZoneProxy>("ZoneProxy"); }
        }

        /// <summary>
        /// SHOW carries the island screen the wizard works on.
        /// </summary>
        protected override void handleUiNotification(UiNotification n)
        {
            switch (n.type)
            {
                case UiNotification.Type.SHOW:
                    var islandScreen = n.data as IslandScreenView;
                    if (islandScreen != null)
                    {
                        view.setup(islandScreen);
                    }
                    view.show();
                    break;
                case UiNotification.Type.HIDE:
                    view.hide();
                    break;
            }
        }

        /// <summary>
        /// The goods the server last sent for the island; an empty container while none has come.
        /// </summary>
        public GoodsContainerVO getGoodsContainerOrDefaultFor(int islandId)
        {
            GoodsContainerVO container;
            if (com.alvoria.anno.global.ui.mGoodsContainerMap.TryGetValue(islandId, out container) && container != null)
            {
                return container;
            }
            return new GoodsContainerVO();
        }

        /// <summary>
        /// Asks the server for the route and closes the wizard.
        /// </summary>
        public void onTradeRouteCreated(RouteGVO route)
        {
            var error = zoneProxy.createTransportRoute(route);
            if (ErrorCodes.NO_ERROR != error)
            {
                Log.xerror(Tags.MEDIATOR, "RouteWizardMediator.onTradeRouteCreated({0}): {1}", route.name, error);
            }
            view.viewDescription.requestHide();
        }
    }
}
