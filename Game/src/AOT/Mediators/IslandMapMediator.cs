/*
 * Routes selection and highlight notifications from the map to IslandMapView, with one switch case
 * per notification name. The zone proxy is fetched once in onRegister and used only when a
 * building is highlighted, to look up that building's production. Highlight cases add a
 * description only when a TargetAreaDescription check accepts it, while unhighlight cases remove
 * one description or all of them. Most events other than floating costs, floating icons and Wally
 * selection end by hiding the deposit popup, and only DEPOSIT_SELECTED opens it.
 */
using PureMVC.Interfaces;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;

namespace AOT.Mediators
{
    /// <summary>
    /// Forwards map selection and highlight events to the island map view: building and ship
    /// descriptions, floating costs and icons, and the deposit popup.
    /// </summary>
    public class IslandMapMediator : BaseMediator
    {
        public new const string NAME = "IslandMapMediator";

        /// <summary>
        /// Every name passed to the base constructor has a matching case in handleNotification
        /// below.
        /// </summary>
        public IslandMapMediator()
            : base(
            ApplicationFacade.BUILDING_HILIGHT,
            ApplicationFacade.BUILDING_UNHILIGHT,
            ApplicationFacade.WALLY_SELECTED,
            ApplicationFacade.ADD_FLOATING_COSTS,
            ApplicationFacade.ADD_FLOATING_ICONS,
            ApplicationFacade.BUILDING_SELECTED,
            ApplicationFacade.NOTHING_SELECTED,
            ApplicationFacade.DEPOSIT_SELECTED,
            ApplicationFacade.SHIP_SELECTED,
            ApplicationFacade.BUILDING_UNHILIGHT,
            ApplicationFacade.BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY,
            ApplicationFacade.SHIP_HILIGHT,
            ApplicationFacade.SHIP_UNHILIGHT
            )
        {
        }

        /// <summary>
        /// Null until onRegister runs; the building highlight case dereferences it, so registration
        /// must come before any such notification.
        /// </summary>
        private ZoneProxy zoneProxy
        {
            get;
            set;
        }

        public override void onRegister()
        {
            zoneProxy = (ZoneProxy)retrieveProxy(ZoneProxy.NAME);
        }

        public override void onRemove()
        {
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case ApplicationFacade.BUILDING_HILIGHT:
                    // A direct cast, so a body that is not a Building throws InvalidCastException
                    // instead of being skipped.
                    var building = (com.alvoria.anno.go.Building)n.getBody();

                    // The building's production, found by its entity number, decides together with
                    // the building whether a description is needed; if not, the highlight adds
                    // nothing.
                    if (TargetAreaDescription.needsBuildingInformation(building, zoneProxy.getProduction(building.mEntityNr)))
                    {
                        view.addBuildingDescription(building);
                    }
                    break;

                case ApplicationFacade.BUILDING_UNHILIGHT:
                    // A null body means clear every building description rather than one.
                    var unhighlightedBuilding = n.getBody();
                    if (unhighlightedBuilding != null)
                    {
                        view.removeBuildingDescription((com.alvoria.anno.go.Building)unhighlightedBuilding);
                    }
                    else
                    {
                        view.removeAllBuildingDescriptions();
                    }
                    // Any unhighlight also closes an open deposit popup.
                    view.hideDepositPopup();
                    break;

                case ApplicationFacade.SHIP_HILIGHT:
                    // Also a direct cast; ship checks take no production data, only the ship
                    // itself.
                    var ship = (com.alvoria.anno.go.Ship)n.getBody();

                    if (TargetAreaDescription.needsShipInformation(ship))
                    {
                        view.addShipDescription(ship);
                    }
                    break;

                case ApplicationFacade.SHIP_UNHILIGHT:
                    // A null body removes all ship descriptions.
                    var unhighlightedShip = n.getBody();
                    if (unhighlightedShip != null)
                    {
                        view.removeShipDescription((com.alvoria.anno.go.Ship)unhighlightedShip);
                    }
                    else
                    {
                        view.removeAllShipDescriptions();
                    }
                    view.hideDepositPopup();
                    break;

                case ApplicationFacade.WALLY_SELECTED:
                    // The body must be a WallyReferenceVO, or the cast throws.
                    view.addWallyAnimation((com.alvoria.anno.wally.WallyReferenceVO)n.getBody());
                    break;

                case ApplicationFacade.ADD_FLOATING_COSTS:
                    // Floating costs and floating icons both arrive as FloatingCostsElementItem;
                    // only the view method differs.
                    view.addFloatingCosts((com.alvoria.anno.map.FloatingCostsElementItem)n.getBody());
                    break;

                case ApplicationFacade.ADD_FLOATING_ICONS:
                    view.addFloatingIcons((com.alvoria.anno.map.FloatingCostsElementItem)n.getBody());
                    break;

                case ApplicationFacade.DEPOSIT_SELECTED:
                    // A body that is not a Deposit passes null to the popup.
                    view.showDepositPopup(n.getBody() as com.alvoria.anno.go.Deposit);
                    break;
                case ApplicationFacade.BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY:
                // Any other selection closes the deposit popup.
                case ApplicationFacade.BUILDING_SELECTED:
                case ApplicationFacade.SHIP_SELECTED:
                case ApplicationFacade.NOTHING_SELECTED:
                    view.hideDepositPopup();
                    break;
            }
        }

        private IslandMapView view
        {
            // A hard cast, so a view component of any other type throws as soon as a case touches
            // the view.
            get { return (IslandMapView) viewComponent; }
        }
    }
}
