/*
 * Shows a review request at two moments: thirty seconds after a ship starts colonizing an island,
 * and two minutes after the player's first ship appears. On startup it reads a saved flag saying
 * whether a ship was ever built. If no ship was built, it watches the ship proxy's refreshed
 * event. On the first refresh that has at least one ship, it sets and saves that flag, so the
 * ship-built prompt does not recur once saved. Teardown unhooks the event.
 */
using System.Collections;
using AOT;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using RalroTix;
using RalroTix.Resources;
using RalroTix.Review;
using PureMVC.Interfaces;

namespace AOT.Mediators {
    public class RateThisMediator : BaseMediator {
        public const string NAME = "RateThisMediator";
        private const string LOCALIZATION_GROUP = "NOB";
        private const string ASK_FOR_REVIEW_TITLE = "askForReviewTitle";
        private const string ASK_FOR_REVIEW_MESSAGE = "askForReviewMessage";

        private ShipProxy mShipProxy;
        private bool mShipAlreadyBuilt;
        private static readonly LocaManager sLocaManager = LocaManager.getInstance();

        public RateThisMediator() : base(new[] {
            NotificationNames.SHIP_ISLAND_COLONIZATION_STARTED,
            NotificationNames.TEARDOWN,
            NotificationNames.STARTUP_FINISHED
    }) {
            name = NAME;
        }

        public override void handleNotification(INotification n) {
            switch (n.name) {
                case NotificationNames.TEARDOWN:
                    onTeardown();
                    break;
                case NotificationNames.STARTUP_FINISHED:
                    onStartup();
                    break;
                case NotificationNames.SHIP_ISLAND_COLONIZATION_STARTED:
                    E.startCoroutine(onColonizationStarted());
                    break;
            }
        }

        private IEnumerator onColonizationStarted() {
            yield return E.waitForSeconds(30.0f);
            askForReview();
        }

        private static void askForReview() {
            // Title and message come from the NOB localization group, and the app id from
            // Definitions is passed along with them.
            ReviewBinding.askForReview(sLocaManager.getText(LOCALIZATION_GROUP, ASK_FOR_REVIEW_TITLE),
                sLocaManager.getText(LOCALIZATION_GROUP, ASK_FOR_REVIEW_MESSAGE),
                Definitions.instance.appId);
        }

        private IEnumerator onShipBuildFinished() {
            yield return E.waitForSeconds(120.0f);
            askForReview();
        }

        public void onStartup() {
            mShipAlreadyBuilt = saveSystemProxy.playerData.builtAShip;
            // Once a ship has been built the ship proxy is never fetched, so mShipProxy stays
            // null, and teardown checks for that.
            if (mShipAlreadyBuilt) {
                return;
            }
            mShipProxy = (ShipProxy)facade.retrieveProxy(ShipProxy.NAME);
            mShipProxy.ships.refreshed += updateShipsOnView;
        }

        AOT.SaveSystem.SaveSystemProxy saveSystemProxy
            => ApplicationFacade.retrieveProxy<AOT.SaveSystem.SaveSystemProxy>(AOT.SaveSystem.SaveSystemProxy.NAME);

        public void onTeardown() {
            if (mShipProxy != null && mShipProxy.ships != null) {
                mShipProxy.ships.refreshed -= updateShipsOnView;
            }
        }

        private void updateShipsOnView() {
            if (mShipAlreadyBuilt) {
                return;
            }
            // No ships yet means nothing is recorded, so the next refresh is checked again.
            if (mShipProxy.ships.Length <= 0) {
                return;
            }
            AOT.SaveSystem.PlayerData playerData = saveSystemProxy.playerData;
            playerData.builtAShip = true;
            saveSystemProxy.save();
            // The in-memory flag is set after saving so later refreshes in this session return at
            // the first check.
            mShipAlreadyBuilt = true;
            E.startCoroutine(onShipBuildFinished());
        }
    }
}
