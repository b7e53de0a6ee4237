using System.Collections.Generic;

using com.alvoria.anno.gui.model;
using PureMVC.Interfaces;

namespace AOT.Mediators
{
    /// <summary>
    /// Names the island the player looks at on the go-home button, and takes the player home
    /// when asked to (the back key does so while the button shows).
    /// </summary>
    public class GoHomeMediator : UiMediator
    {
        public const string NAME = "GoHomeMediator";

        public GoHomeMediator()
            : base(NAME, new List<string> { "IslandSwitched", "IslandDataUpdated" })
        {
        }

        private GoHomeView view
        {
            get { return (GoHomeView)viewComponent; }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case "IslandSwitched":
                case "IslandDataUpdated":
                    var zoneProxy = (ZoneProxy)facade.retrieveProxy(ZoneProxy.NAME);
                    view.onIslandChanged(zoneProxy.getActualIslandGVO());
                    break;
            }
        }

        public void returnToHomeIsland()
        {
            view.onButtonClick();
        }
    }
}
