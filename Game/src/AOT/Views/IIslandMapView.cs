/*
 * An island map view contract where ship and building descriptions are added, removed one at a
 * time or cleared all at once, and which also takes wally animations, floating cost items and a
 * deposit popup to show or hide.
 */
using com.alvoria.anno.go;
using com.alvoria.anno.map;
using com.alvoria.anno.wally;


namespace AOT.Views
{
    public interface IIslandMapView
    {
        void addShipDescription(Ship ship);
        void removeShipDescription(Ship ship);
        void removeAllShipDescriptions();

        void addBuildingDescription(Building building);
        void removeBuildingDescription(Building building);
        void removeAllBuildingDescriptions();

        void addWallyAnimation(WallyReferenceVO wallyRef);

        void addFloatingCosts(FloatingCostsElementItem costs);

        void showDepositPopup(Deposit deposit);
        void hideDepositPopup();
    }
}
