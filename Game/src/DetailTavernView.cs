/*
 * Shows a tavern's name and upkeep through the shared generic helper and offers no upgrades;
 * enterTavern opens the shop screen in tavern mode.
 */
using com.alvoria.anno.gui.model;

using AOT.Gui;

public class DetailTavernView : BuildingDetailVisualizerBehaviour
{
    #region fields

    private readonly string[] mInterests = { "tavern" };

    public UILabel title;
    public UILabel upkeep;    

    #endregion

    #region properties

    public override string[] interests {
        get {
            return mInterests;
        }
    }

    #endregion

    protected override void customUpdateBuildingDetails(com.alvoria.anno.go.Building building) {
        SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);
    }

    protected override void customUpdateUpgradeCosts(com.alvoria.anno.go.Building building) {
        // tavern doesn't support any upgrades
    }

    /// <summary>
    /// Requests the shop screen with the TAVERN type as its argument.
    /// </summary>
    public void enterTavern() {
        UiViewExtensions.requestShow(RalroTix.Gui.UiView.SHOP_SCREEN, ShopScreenView.Type.TAVERN);
    }
}
