/*
 * Tracks, for each building id, whether item production is idle, producing or waiting for
 * confirmation. Placing or finishing an order sets the building to Pending and records it in one
 * of two pending sets. The next ITEM_PRODUCTION_CHANGED for that building moves it to Producing or
 * Idle, depending on which set held it. A building not seen before is seeded lazily from
 * ItemProductionProxy on its first query.
 */
using IEC = RalroTix.Comparers;
using System.Collections.Generic;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.gui.model;

namespace AOT.Mediators {
    /*
     * Manages the state of an id. Id is to be treated as a unique identifier of a production object containing building.
     */
    public class PendingItemProductionMediator : BaseMediator {
        public PendingItemProductionMediator() : base(new string[] {
            Notifications.ITEM_PRODUCTION_CHANGED,
            Notifications.SET_ITEM_PRODUCTION_FINISHED_PENDING,
            Notifications.PRODUCTION_ORDER_PLACED
        }) {
            base.name = NAME;
        }

        /// <summary>
        /// Pending covers both directions, so a caller cannot tell from the state alone whether an
        /// order is waiting to start or waiting to finish.
        /// </summary>
        private enum ProducerState {
            Idle,
            Producing,
            Pending
        }

        public new const string NAME = "PendingItemProductionMediator";

        /// <summary>
        /// A building id sits in at most one of these two sets, because adding it to one removes it
        /// from the other.
        /// </summary>
        private readonly HashSet<int> mPendingPlacedProductions
            = new HashSet<int>(IEC.INT);
        private readonly HashSet<int> mPendingFinishedProductions
            = new HashSet<int>(IEC.INT);
        /// <summary>
        /// Holds each building's last known state; no shown code removes entries, so a stored state
        /// is returned until a notification changes it.
        /// </summary>
        private readonly Dictionary<int, ProducerState> mProducerStates
            = new Dictionary<int, ProducerState>(IEC.INT);

        override public void handleNotification(PureMVC.Interfaces.INotification notification) {
            switch (notification.name) {
              case Notifications.PRODUCTION_ORDER_PLACED: {
                setOrderPlaced(notification.intBody);
                break;
              }
              case Notifications.ITEM_PRODUCTION_CHANGED: {
                confirmPlacedOrFinishedOrder(notification.body as ItemProductionVO);
                break;
              }
              case Notifications.SET_ITEM_PRODUCTION_FINISHED_PENDING: {
                setOrderFinished(notification.intBody);
                break;
              }
            }
        }

        /// <summary>
        /// Each of these queries may create a cache entry through getStateSafe.
        /// </summary>
        public bool isInPendingState(int buildingId) {
            return getStateSafe(buildingId) == ProducerState.Pending;
        }

        public bool isProducing(int buildingId) {
            return getStateSafe(buildingId) == ProducerState.Producing;
        }

        public bool isIdle(int buildingId) {
            return getStateSafe(buildingId) == ProducerState.Idle;
        }

        /// <summary>
        /// On a cache miss the state is worked out once: an existing item production means
        /// Producing and none means Idle, and the result is stored so later calls skip the proxy.
        /// </summary>
        private ProducerState getStateSafe(int buildingId) {
            var state = ProducerState.Idle;
            if (!mProducerStates.TryGetValue(buildingId, out state)) {
                var production = ItemProductionProxy.getInstance().getItemProduction(buildingId);
                mProducerStates[buildingId] = (state = production == null ? ProducerState.Idle : ProducerState.Producing);
            }
            return state;
        }

        private static void log(string text, params object[] args) {
        }

        /// <summary>
        /// Example: building 7 waits on a finished order when a new order is placed; it leaves the
        /// finished set, joins the placed set and stays Pending.
        /// </summary>
        private void setOrderPlaced(int buildingId) {
            if (mPendingPlacedProductions.Add(buildingId)) {
                log("Placed order from building {0} is now pending.", buildingId);
            }
            if (mPendingFinishedProductions.Remove(buildingId)) {
                log("Finished order from building {0} has been removed.", buildingId);
            }
            mProducerStates[buildingId] = ProducerState.Pending;
        }

        private void setOrderFinished(int buildingId) {
            if (mPendingFinishedProductions.Add(buildingId)) {
                log("Finished order from building {0} is now pending.", buildingId);
            }
            if (mPendingPlacedProductions.Remove(buildingId)) {
                log("Placed order from building {0} has been removed.", buildingId);
            }
            mProducerStates[buildingId] = ProducerState.Pending;
        }

        /// <summary>
        /// A null body, or one that is not an ItemProductionVO, is ignored.
        /// </summary>
        private void confirmPlacedOrFinishedOrder(ItemProductionVO itemProduction) {
            if (itemProduction == null) {
                return;
            }

            confirmPlacedOrFinishedOrder(itemProduction.parentEntityNr);
        }

        /// <summary>
        /// Because the two sets never share an id, at most one branch runs; a building in neither
        /// set keeps its current state, so one already Producing stays Producing.
        /// </summary>
        private void confirmPlacedOrFinishedOrder(int buildingId) {
            if (mPendingPlacedProductions.Remove(buildingId)) {
                log("Placed order from building {0} is no longer pending.", buildingId);
                mProducerStates[buildingId] = ProducerState.Producing;
            }

            if (mPendingFinishedProductions.Remove(buildingId)) {
                log("Finished order from building {0} is no longer pending.", buildingId);
                mProducerStates[buildingId] = ProducerState.Idle;
            }
        }
    }
}
