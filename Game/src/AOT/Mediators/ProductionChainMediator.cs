/*
 * Shows the production chain window for a building and, when the window closes, restarts a
 * highlight that belongs to this window or to the building list. It registers for no
 * notifications, so it reacts only to UI show and hide. tryShowProductionChain is the static entry
 * point that builds the chain and requests the window.
 */
using System;
using System.Collections.Generic;

using com.alvoria.anno;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.building;
using com.alvoria.anno.good;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.map;
using com.alvoria.anno.settings;
using com.alvoria.util;

using RalroTix;
using RalroTix.Gui;
using RalroTix.Logging;

using AOT.Gui;

using PureMVC.Interfaces;

using Path = System.IO.Path;
using AOT.Views;
using com.alvoria.anno.itemproduction;

namespace AOT.Mediators {
    public class ProductionChainMediator : UiMediator {
        public ProductionChainMediator() : base(
                NAME,
                new List<string>()
        ) {}

        public new const string NAME = "ProductionChainMediator";

        private ProductionChainWindowView view {
            get {return (ProductionChainWindowView)viewComponent;}
        }

        /// <summary>
        /// The SHOW data must be a ProductionChainAndBuildingDescription, the type that
        /// tryShowProductionChain builds; the view receives it before show.
        /// </summary>
        protected override void handleUiNotification(UiNotification n) {
            switch (n.type) {
                case UiNotification.Type.SHOW: {
                    InputGameInterface.enableZoom = false;
                    view.onProductionBuildingSelected((ProductionChainAndBuildingDescription)n.data);
                    view.show();
                    break;
                }
                case UiNotification.Type.HIDE: {
                    InputGameInterface.enableZoom = true;
                    view.hide();

                    // HighlightLookup is handed the restart check, which receives the highlight
                    // chain and item.
                    HighlightLookup.execNextFrameForActiveHighlight(tryRestartProperUiHighlight);
                    break;
                }
            }
        }

        /// <summary>
        /// Restarts only highlights aimed at no mediator, at this mediator or at
        /// BuildingListMediator, and only while the context item view is not shown.
        /// </summary>
        private void tryRestartProperUiHighlight(HighlightChain chain, HighlightItem item) {
            if (global::Views.CONTEXT_ITEM.isShown()) {
                return; /* hide not initiated by player -> user would be confused, so leave mess as is */
            }
            if (item.isForMediator(null) /* UI-Only Highlights - currently not existing */
                    || item.isForMediator(NAME) || item.isForMediator(BuildingListMediator.NAME)) {
                sendNotification(Notifications.HIGHLIGHT_RESTART);
            }
        }

        public static bool tryShowProductionChain(
                BuildingGVO building,
                bool limitChainToSingle
        ) {
            // The building name goes through camelCaseToLowerCase to form the settings key; if no
            // definition matches, this returns false and nothing is shown.
            var key = StringUtil.camelCaseToLowerCase(building.name);
            var buildingDefinition = GameSettingsVO.getBuildingDefinitionVO(key);
            if (buildingDefinition != null) {
                var chain = ProductionChainDescription.generate(building, limitChainToSingle);
                // A chain the window cannot visualize also returns false, which tells the caller
                // that nothing was shown.
                if (ProductionChainWindowView.canVisualizeProductionChain(chain)) {
                    var data = new ProductionChainAndBuildingDescription {
                        chain = chain,
                        description = building
                    };

                    global::Views.PRODUCTION_CHAIN.requestShow(data);
                    return true;
                }
            }

            return false;
        }
    }
}
