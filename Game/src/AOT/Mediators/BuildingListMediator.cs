/*
 * Keeps the building list view in step with the zone proxy. Cheats, island switches and
 * expanded-interface updates make the proxy recompute unlocks. Goods notifications also recompute
 * affordability from the island goods container. After either, the view receives the buildings
 * grouped by resource and by level. Hiding the list schedules a check of the active highlight,
 * which may restart the highlight chain.
 */
using System;
using System.Collections.Generic;
using com.alvoria.anno.building;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using PureMVC.Interfaces;
using AOT.Gui;
using RalroTix.Gui;
using com.alvoria.anno.gui;

namespace AOT.Mediators
{
    public class BuildingListMediator : UiMediator
    {
        public new const string NAME = "BuildingListMediator";

        public BuildingListMediator()
            : base(NAME, new List<string> {
                "AchievementGained",
                "ExpandingInterfacesUpdated",
                "CheatApplied",
                "IslandSwitched",
                "GoodsInitialized",
                "GoodsChanged",
                "IslandGoodsChanged",
                "NOTHING_SELECTED"
            })
        {
        }
        /// <summary>
        /// Assigned in onRegister. updateBuildings and onGoodsChanged rely on registration having
        /// happened first.
        /// </summary>
        private ZoneProxy zoneProxy
        {
            get;
            set;
        }

        protected BuildingListView view
        {
            get { return viewComponent as BuildingListView; }
        }

        public override void onRegister()
        {
            base.onRegister();
            zoneProxy = (ZoneProxy)retrieveProxy("ZoneProxy");
        }

        protected override void handleUiNotification(UiNotification n)
        {
            switch (n.type) {
                case UiNotification.Type.SHOW:
                    view.show();
                    break;

                case UiNotification.Type.HIDE:
                    view.hide();
                    // The check runs on the next frame and only when a highlight is active.
                    HighlightLookup.execNextFrameForActiveHighlight(tryRestartHighlight);
                    break;
            }
        }
        private void tryRestartHighlight(HighlightChain chain, HighlightItem item)
        {
            if (shallRestartCurrentHighlightChain(item)) {
                sendNotification("HIGHLIGHT_RESTART");
            }
        }

        /// <summary>
        /// Restarts only when the active highlight item targets this list and neither the building
        /// information nor the build menu is open. So leaving the list for one of those screens
        /// does not restart the chain.
        /// </summary>
        private static bool shallRestartCurrentHighlightChain( HighlightItem item)
        {
            return item.isForMediator(NAME)
                && !UiView.BuildingInformation.isShown()
                && !UiView.BuildMenu.isShown();
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);
            switch (n.name) {
                case "CheatApplied":
                case "IslandSwitched":
                case "InhabitantsChanged":
                case "ExpandingInterfacesUpdated":
                     updateBuildings();
                    break;

                case "GoodsInitialized":
                case "GoodsChanged":
                case "IslandGoodsChanged":
                    onGoodsChanged();
                    break;

                case "NOTHING_SELECTED":
                    // NOTHING_SELECTED asks the list to hide rather than hiding the view directly,
                    // so it goes through the normal hide handling.
                    UiView.BuildingList.tryHideRequest();
                    break;
            }
        }

        private void onGoodsChanged()
        {
            // If there is no goods container, affordability keeps its old values, but unlocks and
            // the view are still refreshed.
            var goodsContainer = ZoneProxy.getIslandGoodsContainer();
            if (goodsContainer != null) {
                zoneProxy.updateAffordability(goodsContainer);
            }
            updateBuildings();
        }

        private void updateBuildings()
        {
            // Unlocks are recomputed before the grouped lists are read, so the view gets the
            // current unlock state.
            zoneProxy.updateUnlock();
            view.onBuildingsChanged(zoneProxy.getBuildingsByResource(), zoneProxy.getBuildingsByLevel());
        }
    }
}
