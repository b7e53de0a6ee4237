/*
 * Drives the player trading screen through a step-by-step flow in buy or sell mode. In buy mode,
 * picking a good starts a vendor search whose reply arrives through the trade proxy's
 * tradeListUpdated event; the player then picks a vendor and an anchored trading ship before the
 * offer is accepted. In sell mode the good goes straight to a sell summary and an offer is
 * created. Each selection advances the view with moveForward. Notifications keep the ship list and
 * island goods current and cache the player's coins for affordability checks.
 */
using RalroTix;
using RalroTix.Logging;
using PureMVC.Interfaces;
using AOT.Views;
using AOT.Gui;

using com.alvoria.anno;
using com.alvoria.anno.good;
using com.alvoria.anno.building;
using com.alvoria.anno.component;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.go;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.player;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.components;
using static com.alvoria.anno.@global;

using flash;

using System.Collections;
using System.Collections.Generic;
using System;

namespace AOT.Mediators {
    public class PlayerTradingScreenMediator : UiMediator {
        public PlayerTradingScreenMediator() : base(NAME, new List<string> {
            Notifications.VIEW_TRADE_BUY_PANEL,
            Notifications.VIEW_TRADE_SELL_PANEL,
            Notifications.GOODS_INITIALIZED,
            Notifications.ISLAND_GOODS_CHANGED,
            Notifications.SHIP_CHANGED,
            Notifications.ISLAND_SWITCHED,
            Notifications.GLOBAL_PLAYER_DATA_INITIALIZED,
            Notifications.GLOBAL_PLAYER_DATA_CHANGED
        }) {}

        public const string NAME = "PlayerTradingScreenMediator";

        private PlayerTradingScreenView view {
            get {
                return (PlayerTradingScreenView)viewComponent;
            }
        }

        /// <summary>
        /// Delay in seconds between asking the island trading window to hide and requesting the
        /// ship trading window.
        /// </summary>
        private const float CROSSFADE_TIME = 0.1f;

        private TradeProxy tradeProxy {
            get {
                return (TradeProxy)facade.retrieveProxy(TradeProxy.NAME);
            }
        }

        private ShipProxy shipProxy {
            get {
                return (ShipProxy)facade.retrieveProxy(ShipProxy.NAME);
            }
        }

        /// <summary>
        /// Reused buffer: it is cleared and refilled on each ship refresh, and the same list
        /// instance goes to the view every time.
        /// </summary>
        private readonly List<ShipGVO> mFilteredShips = new List<ShipGVO>(4);

        /// <summary>
        /// Set only from player data notifications; it stays 0 until the first one arrives, so
        /// canPlayerAfford returns false for any positive price until then.
        /// </summary>
        private double mPlayerCoins;

        override public void onRegister() {
            base.onRegister();
            // Both subscriptions must be removed in onRemove, or the proxies keep calling into
            // this mediator after it is removed.
            tradeProxy.tradeListUpdated += onVendorServerResponse;
            shipProxy.ships.refreshed += refreshShipsOnView;
        }

        override public void onRemove() {
            tradeProxy.tradeListUpdated -= onVendorServerResponse;
            shipProxy.ships.refreshed -= refreshShipsOnView;
            base.onRemove();
        }

        override public void handleNotification(INotification n) {
            base.handleNotification(n);
            switch (n.name) {
                case Notifications.GOODS_INITIALIZED:
                case Notifications.ISLAND_GOODS_CHANGED: {
                    // The body must be a GoodsContainerVO; both notifications share this handler.
                    onGoodsChanged((GoodsContainerVO)n.body);
                    break;
                }
                case Notifications.SHIP_CHANGED: {
                    onShipChanged();
                    break;
                }
                case Notifications.ISLAND_SWITCHED: {
                    onIslandComplete();
                    break;
                }
                case Notifications.GLOBAL_PLAYER_DATA_INITIALIZED:
                case Notifications.GLOBAL_PLAYER_DATA_CHANGED: {
                    onPlayerVOChanged((PlayerVO)n.getBody());
                    break;
                }
            }
        }

        override protected void handleUiNotification(AOT.Gui.UiNotification n) {
            switch (n.type) {
                case UiNotification.Type.SHOW:
                    // The data string selects the mode; any other data, including null, makes no
                    // show call.
                    switch (n.data as string) {
                        case "buy":
                            view.show(TradeMode.Buy);
                            break;
                        case "sell":
                            view.show(TradeMode.Sell);
                            break;
                    }
                    break;
                case UiNotification.Type.HIDE:
                    view.hide();
                    break;
            }
        }

        private void onGoodsChanged(GoodsContainerVO goods) {
            view.onGoodsChanged(goods, goods.maxAmount);
        }

        public void onGoodSelected(MarketHouseItemGVO marketItem) {
            Log.xinfo(Tags.TRADE, "item with id {0} ({1}) selected", marketItem.id, marketItem.resource);

            // A fresh trade item replaces the previous selection, so any vendor, ship and price
            // chosen earlier are dropped.
            view.currentTradeItem = new TradeItemGVO() {
                good = { id = marketItem.id, resource = marketItem.resource }
            };

            if (view.tradeMode == TradeMode.Buy) {
                updateVendors(marketItem);
            } else {
                view.currentTradeItem.good.amount = marketItem.amount;
                view.currentTradeItem.expires
                    = (int)GameSettingsVO.mSettings.tradeDuration * 1000; // milliseconds per second
                // The asking price starts at the item's minPrice.
                view.currentTradeItem.price = view.currentTradeItem.minPrice;
                view.updateSellSummary();
            }

            view.moveForward();
        }

        /// <summary>
        /// The vendor list is emptied and the search is marked active until tradeListUpdated fires,
        /// when onVendorServerResponse fills the list and clears the flag.
        /// </summary>
        private void updateVendors(MarketHouseItemGVO marketItem) {
            view.setVendorSearchActive(true);
            tradeProxy.getTrades(marketItem.id);
            view.setVendorList(new mx.collections.ArrayCollection(null));
        }

        private void refreshVendorsOnView() {
            view.setVendorList(tradeProxy.trades);
        }

        private void onVendorServerResponse() {
            refreshVendorsOnView();
            view.setVendorSearchActive(false);
        }

        private void onShipChanged() {
            refreshShipsOnView();
        }

        private void refreshShipsOnView() {
            if (shipProxy != null && shipProxy.ships != null) {
                filterShipProxyShips();
                view.setShipList(mFilteredShips);
            }
        }
        
        private void filterShipProxyShips() {
            mFilteredShips.Clear();
            foreach (ShipGVO ship in shipProxy.ships.getInternalList()) {
                // A ship is listed only if it is non-null, able to trade and anchored.
                if (ship != null && ship.canTrade && ship.anchored) {
                    mFilteredShips.Add(ship);
                }
            }
        }

        /// <summary>
        /// A shipyard with a running item production is skipped and logged. For one that is free
        /// and resolves to a building, the island trading window is asked to hide, the building is
        /// centered, and the ship trading window is requested with that building and ship type
        /// after CROSSFADE_TIME.
        /// </summary>
        public void launchShipBuilder(ShipBuilderView.ShipType shipType) {
            var builderLaunched = false;
            foreach (var building in localShipYards) {
                var itemProduction = ItemProductionProxy.getInstance().getItemProduction(building.entityNr);
                if (itemProduction != null) {
                  // skip
                  Log.xinfo(Tags.GAME, "Skipping shipyard with id {0} as it's currently producing.", building.entityNr);
                  continue;
                }

                var realBuilding = BuildingController.getBuildingFromEntityId(building.entityNr);
                if (realBuilding != null) {
                    global::Views.TRADING_WINDOW_ISLAND.requestHide();
                    realBuilding.center();

                    var launchData = new ShipBuilderLaunchData() {
                        building = realBuilding,
                        shipType = shipType
                    };

                    E.startCoroutine(launchShipBuilderDeferred(CROSSFADE_TIME, launchData));
                    builderLaunched = true;
                }
            }
        }

        private IEnumerator launchShipBuilderDeferred(float waitTime, ShipBuilderLaunchData launchData)
        {
            yield return E.waitForSeconds(waitTime);
            global::Views.TRADING_WINDOW_SHIP.requestShow(launchData);
        }

        private IEnumerable<BuildingVO> localShipYards
        {
            get {
                // Building components pass through F.ofType<BuildingVO> and F.where, with a
                // predicate that keeps entries whose building definition name is h_shipyard.
                var buildings = global.ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING);
                return F.where(F.ofType<BuildingVO>(buildings.getInternalList()),
                               building => "h_shipyard" == building.buildingDefinition.name);
            }
        }

        private void onIslandComplete() {
            refreshShipsOnView();
        }

        private void onPlayerVOChanged(PlayerVO playerVO) {
            mPlayerCoins = playerVO.coins;
        }

        public void onVendorSelected(TradeItemGVO tradeItem) {
            // The vendor's offer becomes the current trade item, and ships are refreshed so the
            // next step lists the ships that are anchored now.
            view.currentTradeItem = tradeItem;

            refreshShipsOnView();
            view.moveForward();
        }

        public void onShipSelected(ShipGVO shipItem) {
            // The ship is set on the current item before the buy summary is rebuilt from it.
            view.currentTradeItem.ship = shipItem;

            view.updateBuySummary();
            view.moveForward();
        }

        public void onConfirmBuyTrade() {
            performTrade(tradeProxy.acceptOfferAndUpdateHarborSlot);
        }

        public void onConfirmSellTrade() {
            performTrade(tradeProxy.createOfferAndUpdateHarborSlot);
        }

        /// <summary>
        /// The action runs on the current trade item only when the trade proxy reports a selected
        /// slot; otherwise nothing is sent and the window stays open.
        /// </summary>
        private void performTrade(Action<TradeItemGVO> itemAction) {
            if (tradeProxy.isCurrentSelectedSlotSet()) {
                itemAction(view.currentTradeItem);
                global::Views.TRADING_WINDOW_ISLAND.requestHide();
            }
        }

        /// <summary>
        /// Compares with the cached coin count, so a price equal to the coins counts as affordable.
        /// </summary>
        public bool canPlayerAfford(double price) {
            return mPlayerCoins >= price;
        }
    }
}
