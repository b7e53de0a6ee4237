/*
 * Hands the current island's data to the info button view whenever the island is switched or its
 * data is updated. The zone proxy is cached in onRegister and read on each of these notifications.
 */
using AOT.Gui;
using PureMVC.Interfaces;
using System.Collections.Generic;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;

namespace AOT.Mediators
{
    public class IslandInfoButtonMediator : UiMediator
    {
        public new const string NAME = "IslandInfoButtonMediator";
        private ZoneProxy mZoneProxy;

        public IslandInfoButtonMediator()
            : base(NAME, new List<string> { ApplicationFacade.ISLAND_SWITCHED, ApplicationFacade.ISLAND_DATA_UPDATED })
        {
        }

        IslandInfoButtonView view
        {
            get
            {
                return (IslandInfoButtonView)viewComponent;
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
                case ApplicationFacade.ISLAND_SWITCHED:
                case ApplicationFacade.ISLAND_DATA_UPDATED:
                    view.onIslandChanged(mZoneProxy.getActualIslandGVO());
                    break;
            }
        }

    }
}
