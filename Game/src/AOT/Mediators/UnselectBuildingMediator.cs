using System;

namespace AOT.Mediators {

    using RalroTix.Gui;
    using AOT.Gui;
    
    public class UnselectBuildingMediator : BaseMediator {

        public const string NAME = "UnselectBuildingMediator";

        public UnselectBuildingMediator() : base(
    			/*
    			 * is selectedIcon of the mediator buildGridScreen
    			 */
    			UiView.SHOP.asString(),
                /*
                 * denotes the tavern menu
                 */
                UiView.TAVERN_OVERVIEW.asString(),
                /*
                 * start button  for some crosscheck
                 * is selectedIcon of the mediator bottomBarControllerMediator
                 */
                UiView.STEADY_STATE_BUILD_MODE.asString(),
                /*
                 * returning the start button (under ios)
                 */
                UiView.RESTART_BUILD_MODE.asString(),
                /*
                 * castle shape in the bottom bar
                 */
                UiView.ISLAND_OVERVIEW.asString(),
                /*
                 * currency button of main ui
                 * is selectedIcon of the mediator inAppPurchaseController
                 */
                UiView.USE_INAPP_SHOP_ITEM.asString()) {
            name = NAME;
        }

        /// <summary>
        /// Only SHOW notifications for the registered views clear the selection; hide and other
        /// types are ignored.
        /// </summary>
        public override void handleNotification(PureMVC.Interfaces.INotification n) {
            if(n != null) {
                UiNotification uiNotification = n.body as UiNotification;
                if(uiNotification != null) {
                    if(uiNotification.type == UiNotification.Type.SHOW) {
                        unselectBuilding();
                    }
                }
            }
        }

        /// <summary>
        /// Unselects the building.
        /// 
        /// The function calls the gui.unselectBuilding which calls the legacy
        /// unselectBuilding function
        /// 
        /// It is called when a screen is shown that kind of contradicts with a
        /// selected building showing a circle around all reachable landscapes.
        /// 
        /// Just the non-gui controller has to react on the notification because
        /// they can not work with NotificationListeners. All the other screens
        /// still work and are able in their functionalities.
        /// </summary>
        static void unselectBuilding () {
			try {
				// Influence marks are cleared before the building is unselected; any exception
				// here is swallowed so opening a screen is never interrupted.
				if(com.alvoria.anno.@global.ui != null){
					com.alvoria.anno.@global.ui.mMarkInfluences.unmarkAllInfluencedLandscapes();
					com.alvoria.anno.@global.ui.unselectBuilding ();
				}
			} catch (Exception) {

			}
        }
    }
}
