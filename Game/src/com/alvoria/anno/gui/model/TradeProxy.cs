/*
 * Keeps the client-side trade data for the trade UI: a collection of market trade items sorted on
 * price, and a list of harbour slot view objects. Incoming server data (player trades, NPC trades
 * read from AI_TRADE zone components, and trade containers) is matched to an existing entry by id,
 * a new entry is appended when none matches, and the fields are copied over. Afterwards a refresh,
 * event or notification lets the views redraw. Create and accept actions work on the slot chosen
 * with setCurrentSelectedSlot and use its integer type as a guard: 1 is a free slot, and -1 is set
 * while the controller call runs.
 */
using System.Collections.Generic;

using flash;
using Array = flash.Array;

using mx.collections;

using RalroTix;

using PureMVC.Patterns;

using com.alvoria.anno.trade;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;

namespace com.alvoria.anno.gui.model {
    public class TradeProxy : Proxy {
        public const string NAME = "TradeProxy";

        /// <summary>
        /// Set by the constructor, so getInstance returns null until a TradeProxy is built, and a
        /// later construction replaces the earlier one.
        /// </summary>
        private static TradeProxy mInstance;

        /// <summary>
        /// Fired once by updateTradeList after the whole batch of player trades has been applied.
        /// </summary>
        public Event tradeListUpdated;

        /// <summary>
        /// Uses the static sort on the price field, attached in the constructor, so refresh()
        /// reorders items by price.
        /// </summary>
        private ArrayCollection mTrades = new ArrayCollection();

        private ArrayList mTradeSlots = new ArrayList();

        private HarbourSlotGVO mCurrentSelectedSlot = null;

        /// <summary>
        /// Registers under NAME with an empty data list, then publishes this instance and attaches
        /// the price sort to mTrades.
        /// </summary>
        public TradeProxy(): base(NAME, new ArrayList()) {
            mInstance = this;
            sort.fields = new Array(new SortField("price", false, true));
            mTrades.sort = sort;
        }

        /// <summary>
        /// Static, so all instances share it; static initialisation runs before the constructor, so
        /// sort is set by the time fields is assigned.
        /// </summary>
        private static Sort sort = new Sort();

        /// <summary>
        /// The order matters: the container fields are copied first, then fixHarbourSlot may
        /// overwrite the timer fields just set, and only then do the views get the refreshed event.
        /// </summary>
        public void updateHarbourSlotGVO(TradeContainerVO tradeSlotVO) {
            updateHarbourSlotGVOAlvoRia(tradeSlotVO);
            // fix Harbourslot wrong timeout
            fixHarbourSlot(tradeSlotVO);
            tradeSlots.refreshed.fire();
        }

        /// <summary>
        /// Scans from the end and stops at the first slot whose id equals the container's entityNr;
        /// entries that are not HarbourSlotGVO are skipped.
        /// </summary>
        private void fixHarbourSlot(TradeContainerVO tradeSlotVO) {
            List<object> ts = tradeSlots.getInternalList();

            // loop trough the list backwards
            for(int i = ts.Count-1; i >= 0; i--) {
                HarbourSlotGVO harbourSlot = ts[i] as HarbourSlotGVO;
                if (harbourSlot == null) {
                    continue;
                }
                if (harbourSlot.id == tradeSlotVO.entityNr) {
                    if (tradeSlotVO.role == TradeRole.REQUEST || tradeSlotVO.role == TradeRole.WAIT_FOR_FINISH_OFFER) {
                        setTimeOutBasedOnShipTask(harbourSlot, tradeSlotVO);
                    }
                    break;
                }
            }

        }

        /// <summary>
        /// Both timer fields are zeroed first, so a slot with no ship or a ship with no running
        /// task shows no countdown. Example: taskTime 600, travelTime 200 and role
        /// WAIT_FOR_FINISH_OFFER gives 400; with startTime 1000 and game time 1150, timeRemaining
        /// is 400 - 150 = 250 and timeOut is 1150 + 250 = 1400.
        /// </summary>
        private void setTimeOutBasedOnShipTask(HarbourSlotGVO harbourSlot, TradeContainerVO tradeSlotVO) {
            harbourSlot.timeRemaining = 0;
            harbourSlot.timeOut = 0;
            ShipGVO ship = harbourSlot.ship;
            if (null != ship && ship.taskTime > 0) {
                double shipTime = ship.taskTime;
                if (tradeSlotVO.role == TradeRole.WAIT_FOR_FINISH_OFFER) {
                    shipTime -= ship.travelTime; // in this case subtract travel time
                }
                int now = @global.ui.getGameTime();
                harbourSlot.timeRemaining = (int)(shipTime - (@global.ui.getGameTime() - ship.startTime));
                harbourSlot.timeOut = now + harbourSlot.timeRemaining;
            }
        }

        public ArrayCollection trades {
            get { return mTrades; }
        }

        public ArrayList tradeSlots {
            get { return mTradeSlots; }
        }

        public bool isCurrentSelectedSlotSet() {
            return (null != mCurrentSelectedSlot);
        }

        /// <summary>
        /// Returns an empty string when goodId is zero or negative, or when the island goods
        /// container has no good with that id.
        /// </summary>
        virtual public string getGoodName(int goodId) {
            GoodsContainerVO islandGoodsVO = null;
            GoodVO goodsVO = null;

            if (0 < goodId) {
                islandGoodsVO = GoodsProxy.getInstance().getIslandGoodsContainer();

                goodsVO = islandGoodsVO.getGoodUsingID(goodId); // returns null if not found

                if (Object.AreNotEqual(goodsVO, null)) {
                    return goodsVO.goodDefinition.name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The refresh after the update reapplies the price sort to the changed or appended item.
        /// </summary>
        virtual public void updateTradeGVO(TradeInfoVO tradeVO, int id) {
            updateTradeGVOAlvoRia(tradeVO, id);
            fixVendorInfo(tradeVO);
            trades.refresh();
        }

        /// <summary>
        /// Overrides the default expiry that updateTradeGVOAlvoRia set, using the server timeout.
        /// For example, timeOut 500 and game time 440 give 60 × 1000 = 60000. Only the last item
        /// with a matching interServerId is changed, and items with no interServerId (NPC trades)
        /// are skipped.
        /// </summary>
        private void fixVendorInfo(TradeInfoVO tradeVO) {
            List<object> ts = trades.getInternalList();

            // loop trough the list backwards
            for(int i = ts.Count-1; i >= 0; i--) {
                TradeItemGVO gvo = ts[i] as TradeItemGVO;
                if (gvo == null || gvo.interServerId == null) {
                    continue;
                }
                if (gvo.interServerId.Equals(tradeVO.interServerId)) {
                    gvo.expires = (int)(tradeVO.timeOut-@global.ui.getGameTime())*1000;
                    gvo.vendorInfo = tradeVO.owner;
                    break;
                }
            }
        }
        /// <summary>
        /// Finds the player trade by interServerId with a linear scan, or appends a new item, and
        /// then overwrites every display field.
        /// </summary>
        virtual public void updateTradeGVOAlvoRia(TradeInfoVO tradeVO, int id) {
            TradeItemGVO tradeItemGVO = null;
            TradeItemGVO item = null;
            GoodDefinitionVO goodDefinitionVO = null;

            foreach (TradeItemGVO item_loopVar in trades) {
                item = item_loopVar;
                if (Object.AreEqual(item.interServerId, tradeVO.interServerId)) {
                    tradeItemGVO = item;
                    break;
                }
            }

            // Not Found
            if (Object.AreEqual(tradeItemGVO, null)) {
                tradeItemGVO = new TradeItemGVO();
                trades.addItem(tradeItemGVO);
            }

            tradeItemGVO.interServerId = tradeVO.interServerId;
            tradeItemGVO.good.amount = tradeVO.amount;
            tradeItemGVO.good.id = tradeVO.tradeId;
            tradeItemGVO.good.resource = getGoodName(tradeItemGVO.good.id);
            tradeItemGVO.price = tradeVO.costs;
            tradeItemGVO.vendor = tradeVO.owner.name;

            // Called after price and amount are set, so the total uses the new values.
            tradeItemGVO.setTotalPrice();

            // Default expiry: the configured trade duration times 1000; for example, 3600 becomes
            // 3600000. The travel time is a fixed 24 hours, which is 86400000.
            tradeItemGVO.expires = (int)(GameSettingsVO.mSettings.tradeDuration*1000);
            tradeItemGVO.travelTime = 24*3600*1000;

            goodDefinitionVO = GameSettingsVO.getGoodDefinitionUsingId(tradeVO.tradeId);
            // -1 marks a good with no known definition.
            tradeItemGVO.goodCategory = Object.AreNotEqual(goodDefinitionVO, null) ? goodDefinitionVO.category : -1;
        }

        virtual public void updateNPCTradeGVO(AITradeVO tradeVO) {
            updateNPCTradeGVOAlvoRia(tradeVO);
            trades.refresh();
        }
        /// <summary>
        /// Like updateTradeGVOAlvoRia, but NPC trades are matched on npcTradeId against entityNr.
        /// The good id comes from the trader's AI trade definition, and the vendor is the trader id
        /// rather than a player name.
        /// </summary>
        virtual public void updateNPCTradeGVOAlvoRia(AITradeVO tradeVO) {
            TradeItemGVO tradeItemGVO = null;
            TradeItemGVO item = null;
            GoodDefinitionVO goodDefinitionVO = null;

            foreach (TradeItemGVO item_loopVar in trades) {
                item = item_loopVar;
                if (Object.AreEqual(item.npcTradeId, tradeVO.entityNr)) {
                    tradeItemGVO = item;
                    break;
                }
            }

            // Not Found
            if (Object.AreEqual(tradeItemGVO, null)) {
                tradeItemGVO = new TradeItemGVO();
                trades.addItem(tradeItemGVO);
            }

            tradeItemGVO.npcTradeId = tradeVO.entityNr;
            tradeItemGVO.good.amount = tradeVO.amount;
            tradeItemGVO.good.id = GameSettingsVO.getAITradeDefinition(tradeVO.traderId, tradeVO.definitionId).goodId;
            tradeItemGVO.good.resource = getGoodName(tradeItemGVO.good.id);
            tradeItemGVO.price = tradeVO.costs;
            tradeItemGVO.vendor = tradeVO.traderId;
            tradeItemGVO.setTotalPrice();

            tradeItemGVO.expires = (int)(GameSettingsVO.mSettings.tradeDuration*1000);
            tradeItemGVO.travelTime = 24*3600*1000;

            // Looks up the category from the good id resolved above, not from an id on the
            // incoming trade.
            goodDefinitionVO = GameSettingsVO.getGoodDefinitionUsingId(tradeItemGVO.good.id);
            tradeItemGVO.goodCategory = Object.AreNotEqual(goodDefinitionVO, null) ? goodDefinitionVO.category : -1;
        }
        /// <summary>
        /// Empties the list, asks TradeController for player offers of the good, then adds the
        /// matching NPC trades straight away. Player trades are added only through updateTradeList
        /// and updateTradeGVO.
        /// </summary>
        virtual public void getTrades(int goodId) {
            Vector<ComponentVO> vec = null;

            trades.removeAll();
            TradeController.getTrades(TradeRole.OFFER, goodId, -1);

            vec = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.AI_TRADE);

            updateNPCTradeList(vec, goodId);
        }

        /// <summary>
        /// Each entry goes through updateTradeGVO, which refreshes the sorted list once per entry;
        /// the event is fired once at the end.
        /// </summary>
        virtual public void updateTradeList(Vector<TradeInfoVO> vec) {
            updateTradeListAlvoRia(vec);
            this.tradeListUpdated.fire();
        }

        /// <summary>
        /// Keeps only NPC trades whose AI trade definition sells goodId; each kept trade is added
        /// or updated and the list is refreshed.
        /// </summary>
        virtual public void updateNPCTradeList(Vector<ComponentVO> vec, int goodId) {
            AITradeVO npcVO = null;

            foreach (ComponentVO comp in vec) {
                npcVO = comp as AITradeVO;
                if (GameSettingsVO.getAITradeDefinition(npcVO.traderId, npcVO.definitionId).goodId == goodId) {
                    updateNPCTradeGVO(npcVO);
                }
            }
        }

        virtual public void updateTradeListAlvoRia(Vector<TradeInfoVO> vec) {
            int index = 0;
            TradeInfoVO tradeVO = null;

            index = 0;
            foreach (TradeInfoVO tradeVO_loopVar in vec) {
                tradeVO = tradeVO_loopVar;
                updateTradeGVO(tradeVO, index++);
            }
        }

        /// <summary>
        /// Because the list is emptied first, each container builds a new slot unless two
        /// containers share an entityNr. updateHarbourSlotGVO fires refreshed once per container.
        /// </summary>
        virtual public void updateHarbourSlotList(Vector<ComponentVO> vec) {
            TradeContainerVO tradeContainer = null;

            tradeSlots.removeAll();

            foreach (ComponentVO component in vec) {
                tradeContainer = component as TradeContainerVO;
                updateHarbourSlotGVO(tradeContainer);
            }
        }

        /// <summary>
        /// The execution data is fetched before the search because it supplies the ship and, per
        /// role, the partner's avatar and name. When it is null, a reused slot keeps its previous
        /// ship.
        /// </summary>
        virtual public void updateHarbourSlotGVOAlvoRia(TradeContainerVO tradeSlotVO) {
            HarbourSlotGVO harbourSlot = null;
            HarbourSlotGVO item = null;
            TradeExecutionDataVO tradeExecutionData = null;

            // Get Trade Execution Data for Player Image
            tradeExecutionData = TradeController.getTradeExecutionData(tradeSlotVO.entityNr);

            foreach (HarbourSlotGVO item_loopVar in tradeSlots.source) {
                item = item_loopVar;

                if (Object.AreEqual(item.id, tradeSlotVO.entityNr)) {
                    harbourSlot = item;
                    break;
                }
            }

            // Not Found
            if (Object.AreEqual(harbourSlot, null)) {
                harbourSlot = new HarbourSlotGVO();
                tradeSlots.addItem(harbourSlot);
            }

            harbourSlot.id = tradeSlotVO.entityNr;
            harbourSlot.good.id = tradeSlotVO.goodId;
            harbourSlot.good.resource = getGoodName(harbourSlot.good.id);
            harbourSlot.good.amount = tradeSlotVO.amount;
            harbourSlot.coins = tradeSlotVO.coins;
            harbourSlot.cost = tradeSlotVO.costs;

            if (Object.AreNotEqual(tradeExecutionData, null)) {
                harbourSlot.ship = ShipProxy.getInstance().findShipGVO(tradeExecutionData.shipEntityId);
            }

            // The case numbers are the role's position in the listed roles: NONE is 0 and
            // WAIT_FOR_FINISH_REQUEST is 4.
            switch (Object.EvaluateSwitch<TradeRole>(tradeSlotVO.role, TradeRole.NONE, TradeRole.OFFER, TradeRole.REQUEST, TradeRole.WAIT_FOR_FINISH_OFFER, TradeRole.WAIT_FOR_FINISH_REQUEST)) {
                case 0: // NONE
                    // no ship info. So the ship has no granted access to the trade.
                    // Default is a free slot state.
                    harbourSlot.type = 1;
                    if (tradeSlotVO.amount > 0 || tradeSlotVO.coins > 0) {
                        // unless of course there is a create request (failed order) in it.
                        harbourSlot.type = 5;
                    }
                    break;

                case 1: // OFFER
                    harbourSlot.type = 3;
                    if (Object.AreNotEqual(tradeExecutionData, null)) {
                        harbourSlot.avatarImageName = tradeExecutionData.goodsPlayer.avatar;
                        harbourSlot.partner = tradeExecutionData.goodsPlayer.name;
                    }
                    // Converts the remaining time to milliseconds. For example, timeOut 1300 and
                    // visible zone time 1240 give 60000.
                    harbourSlot.timeRemaining = (int)((tradeSlotVO.timeOut- @global.ui.getCurrentlyVisibleZoneTime())*1000);
                    harbourSlot.timeOut = tradeSlotVO.timeOut;
                    break;

                case 2: // REQUEST
                    harbourSlot.type = 2;
                    if (Object.AreNotEqual(tradeExecutionData, null)) {
                        harbourSlot.avatarImageName = tradeExecutionData.coinsPlayer.avatar;
                        harbourSlot.partner = tradeExecutionData.coinsPlayer.name;
                        // The amount from the execution data replaces the container amount copied
                        // above, and the travel time is then derived from it.
                        harbourSlot.good.amount = tradeExecutionData.amount;
                        if (Object.AreNotEqual(harbourSlot.ship, null)) {
                            harbourSlot.timeRemaining = harbourSlot.ship.getTradeTravelTime4Amount(harbourSlot.good.amount);
                            harbourSlot.timeOut = harbourSlot.timeRemaining;
                        }
                    } else {
                        harbourSlot.timeRemaining = (int)((tradeSlotVO.timeOut- @global.ui.getCurrentlyVisibleZoneTime())*1000);
                        harbourSlot.timeOut = tradeSlotVO.timeOut;
                    }
                    break;

                case 3: // WAIT_FOR_FINISH_OFFER
                // The following is not allowed and can be ignored
                case 4: // WAIT_FOR_FINISH_REQUEST
                    harbourSlot.type = 4;
                    break;
            }

            // republish the harbour slot
            sendNotification("HarbourSlotUpdated", harbourSlot);
        }

        /// <summary>
        /// Passing null clears the selection, and isCurrentSelectedSlotSet then returns false.
        /// </summary>
        virtual public void setCurrentSelectedSlot(HarbourSlotGVO slot) {
            mCurrentSelectedSlot = slot;
        }

        public static TradeProxy getInstance() {
            return mInstance;
        }

        /// <summary>
        /// Does nothing when no slot is selected or item is null; the error code from createTrade
        /// is not checked.
        /// </summary>
        virtual public void createOffer(TradeItemGVO item) {
            if ( Object.AreNotEqual(mCurrentSelectedSlot, null) && Object.AreNotEqual(item, null) ) {
                TradeController.createTrade(TradeRole.OFFER, item.good.id, item.amountToTrade, item.price, -1, -1, mCurrentSelectedSlot.id);
            }
        }

        /// <summary>
        /// Acts only on a free slot (type 1). While createTrade runs, the slot holds -1, so a
        /// second call returns early at the type check. On error the old type is restored so the
        /// slot offers a retry. On success the slot stays at -1 and the views are told to redraw.
        /// </summary>
        virtual public void createOfferAndUpdateHarborSlot(TradeItemGVO item) {
            if (mCurrentSelectedSlot == null || item == null) {
                return;
            }
            if (mCurrentSelectedSlot.type != 1) {
                // some other action in progress, do not interfere
                return;
            }
            int oldStateType = mCurrentSelectedSlot.type;

            mCurrentSelectedSlot.type = -1;

            ErrorCodes error = TradeController.createTrade(TradeRole.OFFER, item.good.id, item.amountToTrade, item.price, -1, -1, mCurrentSelectedSlot.id);

            if (error != ErrorCodes.NO_ERROR) {
                // intialize with old create stack state to see the retry and not the progress state
                mCurrentSelectedSlot.type = oldStateType; // retry.
                return;
            }

            // republish
            tradeSlots.refreshed.fire();
        }

        /// <summary>
        /// A null interServerId marks an NPC trade, which is accepted by npcTradeId; otherwise the
        /// player trade is accepted by interServerId. The amount is truncated to int.
        /// </summary>
        virtual public void acceptOffer(TradeItemGVO item) {
            if (Object.AreNotEqual(mCurrentSelectedSlot, null) && Object.AreNotEqual(item, null) && Object.AreNotEqual(item.ship, null)) {
                if (Object.AreEqual(item.interServerId, null)) {
                    TradeController.acceptNPCTrade(item.npcTradeId, (int)(item.amountToTrade), item.ship.id, mCurrentSelectedSlot.id);
                } else {
                    TradeController.acceptTrade(item.interServerId, (int)(item.amountToTrade), item.ship.id, mCurrentSelectedSlot.id);
                }
            }
        }

        /// <summary>
        /// Uses the same guard on type 1 and the same -1 progress state as
        /// createOfferAndUpdateHarborSlot, and picks between an NPC and a player trade as
        /// acceptOffer does.
        /// </summary>
        public void acceptOfferAndUpdateHarborSlot(TradeItemGVO item) {
            if (mCurrentSelectedSlot == null || item == null || item.ship == null) {
                return;
            }
            if (mCurrentSelectedSlot.type != 1) {
                // some other action in progress, do not interfere
                return;
            }
            int oldStateType = mCurrentSelectedSlot.type;

            mCurrentSelectedSlot.type = -1;

            ErrorCodes error;
            if (item.interServerId == null)
                error = TradeController.acceptNPCTrade(item.npcTradeId, (int)(item.amountToTrade), item.ship.id, mCurrentSelectedSlot.id);
            else
                error = TradeController.acceptTrade(item.interServerId, (int)(item.amountToTrade), item.ship.id, mCurrentSelectedSlot.id);

            if (error != ErrorCodes.NO_ERROR) {
                // intialize with old accept stack state to see the retry and not the progress state
                mCurrentSelectedSlot.type = oldStateType; // retry.
                return;
            }

            // republish
            tradeSlots.refreshed.fire();
        }

        /// <summary>
        /// Deletes the player's own trade held in this slot's container.
        /// </summary>
        virtual public void cancelOffer(HarbourSlotGVO slot) {
            TradeController.deleteOwnTradeByTradeContainerId(slot.id);
        }

        /// <summary>
        /// Flushes the slot's container on the island currently visible.
        /// </summary>
        virtual public void dropOffer(HarbourSlotGVO slot) {
            TradeController.flushTradeContainer(@global.ui.mVisibleIslandId, slot.id);
        }

        /// <summary>
        /// Replaces the contents of trades with the NPC trades for this good as a side effect. It
        /// returns the price of the item that sorts first under the price sort, or -1 when
        /// Object.@bool rejects the definition or no NPC trade sells the good.
        /// </summary>
        virtual public double getNpcTradePriceByGoodDefinition(GoodDefinitionVO goodDefinitionVO) {
            double turnover = 0;
            int goodId = 0;
            Vector<ComponentVO> vec = null;

            turnover = -1;

            if (Object.@bool(goodDefinitionVO)) {
                goodId = goodDefinitionVO.id;
                trades.removeAll();       
                vec = @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.AI_TRADE);

                updateNPCTradeList(vec, goodId);
                if (trades.Length > 0) {
                    turnover = (trades[0] as TradeItemGVO).price;
                }
            }

            return turnover;
        }
    }

}
