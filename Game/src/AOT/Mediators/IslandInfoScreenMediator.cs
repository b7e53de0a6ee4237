/*
 * Feeds the island info screen and toggles the ascension panel flag. When inhabitants are
 * initialised or change, or a building is deleted, it sends the view the ascension rights, the
 * houses needed for the next rights and the population by civ level. On UI SHOW and HIDE it sets
 * ZoneProxy.ascensionPanelVisible before showing or hiding the view. A SHOW event under the
 * ISLAND_INFO_SCREEN name is also reported as a press of the island population button.
 */
using AOT.Gui;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using PureMVC.Interfaces;
using System.Collections.Generic;
using com.alvoria.anno.userTrigger;

namespace AOT.Mediators
{
    public class IslandInfoScreenMediator : UiMediator
    {
        public new const string NAME = "IslandInfoScreenMediator";

        /// <summary>
        /// Cached in onRegister; the notification handler reads it without a null check.
        /// </summary>
        private ZoneProxy mZoneProxy;

        public IslandInfoScreenMediator()
            : base(NAME, new List<string> {
            ApplicationFacade.INHABITANTS_INITIALIZED,
            ApplicationFacade.INHABITANTS_CHANGED,
            ApplicationFacade.DELETE_BUILDING })
        {

        }

        private IslandInfoScreenView view
        {
            get
            {
                return (IslandInfoScreenView)viewComponent;
            }
        }

        public override void onRegister()
        {
            base.onRegister();
            this.mZoneProxy = (ZoneProxy)facade.retrieveProxy(ZoneProxy.NAME);
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case UiNotification.Names.ISLAND_INFO_SCREEN:
                    // Only a UiNotification body of type SHOW counts as the population button
                    // press; other bodies are ignored.
                    if (n.body is UiNotification && ((UiNotification)n.body).type == UiNotification.Type.SHOW)
                    {
                        UserTriggerController.buttonPressed(com.alvoria.anno.userTrigger.UserTrigger.BUTTON_ISLAND_POPULATION);
                    }
                    break;

                case ApplicationFacade.INHABITANTS_INITIALIZED:
                case ApplicationFacade.INHABITANTS_CHANGED:
                case ApplicationFacade.DELETE_BUILDING:
                    // The two lists come from the cached proxy as internal lists and are refreshed
                    // together with the population numbers.
                    view.onAscensionNumbersChanged(this.mZoneProxy.getAscensionRights().getInternalList(), this.mZoneProxy.getNeededHousesForNextRights().getInternalList());
                    view.onPopulationNumberChanged(this.mZoneProxy.getPopulationByCivLevel());

                    break;
            }
        }

        protected override void handleUiNotification(UiNotification n)
        {
            switch (n.type)
            {
                case UiNotification.Type.SHOW:
                    ZoneProxy.ascensionPanelVisible(true);
                    view.show();
                    break;

                case UiNotification.Type.HIDE:
                    ZoneProxy.ascensionPanelVisible(false);
                    view.hide();
                    break;

            }
        }
    }
}
