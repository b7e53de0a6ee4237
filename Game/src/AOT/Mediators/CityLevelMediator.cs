/*
 * Shows and hides the city level view on UI notifications, turning zoom off while it is open and
 * back on when it closes. SHOW calls view.setup before view.show, and no further notification
 * names are registered.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using AOT.Gui;

namespace AOT.Mediators {
public class CityLevelMediator : UiMediator {

    #region Constructor

    public CityLevelMediator() : base(NAME, new List<string>()) {
    }

    #endregion

    #region Definitions

    public const string NAME = "CityLevelMediator";

    #endregion

    #region Properties

    CityLevelView view { get { return (CityLevelView)viewComponent; } }

    #endregion

    #region Derivation

    protected override void handleUiNotification(UiNotification n) {
        switch (n.type) {
        case UiNotification.Type.SHOW:
            InputGameInterface.enableZoom = false;
            view.setup();
            view.show();
            break;
        case UiNotification.Type.HIDE:
            InputGameInterface.enableZoom = true;
            view.hide();
            break;
        }
    }

    #endregion
}
}
