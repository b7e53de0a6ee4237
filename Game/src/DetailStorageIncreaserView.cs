/*
 * Shows a storage-increasing building's name, upkeep, level, island storage capacity and upgrade
 * controls. On each refresh, a newly selected building first collapses popups. Level and capacity
 * animate from their old values only when the same building is refreshed again; a newly selected
 * one gets its values set directly.
 */
using com.alvoria.anno.gui.model;

using RalroTix;
using AOT.Gui;

public class DetailStorageIncreaserView : BuildingDetailVisualizerBehaviour
{
    #region fields

    private readonly string[] mInterests = { "storageincreaser" };

    public UILabel title;
    public UILabel level;
    public UILabel upkeep;
    public UILabel capacity;

    public SharedDetailFunctionality.UpgradeControls upgrades;

    private int mPreviousUpgradeLevel;
    private com.alvoria.anno.go.Building mCurrentBuilding;

    /// <summary>
    /// Last capacity shown, used as the start value of the next animation; setCapacity updates it
    /// on every call.
    /// </summary>
    private double mCurrentCapacity;

    #endregion

    #region properties

    public override string[] interests {
        get {
            return mInterests;
        }
    }

    #endregion

    protected override void customUpdateBuildingDetails(com.alvoria.anno.go.Building building) {
        if (mCurrentBuilding != building) {
            collapseNow();

            mCurrentBuilding = building;
        }

        mPreviousUpgradeLevel = SharedDetailFunctionality.refreshIsoDataMapIfNecessary(this, building, mPreviousUpgradeLevel);

        SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);

        // visualizedBuilding is the building shown before, so equality means a refresh of the same
        // building, which lets level and capacity animate.
        bool isOtherThanLastSelected = (building != visualizedBuilding);
        string levelString = E.toString(building.mBuildingVO.upgradeLevel);
        setLabelWithChangeAnimation(isOtherThanLastSelected, building.mBuildingVO.upgradeLevel, level, levelString);

        // Capacity is read from the island goods container's max amount, not from this building.
        double capacityAmount = ZoneProxy.getIslandGoodsContainer().maxAmount;

        if(!isOtherThanLastSelected) {
            // Animates from the last shown capacity to the new one, for example from 200 to 250,
            // with setCapacity receiving the values.
            NumberProgressAnimator.startAnimation(mCurrentCapacity, capacityAmount, setCapacity, null, null);
        }
        else {
            setCapacity(capacityAmount);
        }

        SharedDetailFunctionality.UpgradeCostContainer upgradeCost = SharedDetailFunctionality.UpgradeCostContainer.create(building, zoneProxy, com.alvoria.anno.@global.ui.mPlayerVO);
        SharedDetailFunctionality.setUpgradeControls(upgrades, this, building, upgradeCost);
    }

    /// <summary>
    /// Only the cost part of the upgrade controls is refreshed here.
    /// </summary>
    protected override void customUpdateUpgradeCosts(com.alvoria.anno.go.Building building) {
        updateUpgradeControlCosts(building, upgrades);
    }

    private void setCapacity(double capacityAmount) {
        mCurrentCapacity = capacityAmount;
        capacity.setGoodsText(capacityAmount);
    }

    public override void collapse()
    {
        SharedDetailFunctionality.collapseCostPopups(upgrades, false);
        upgrades.expanderCollapser.expanderCollapser.collapse();
    }

    public override void collapseNow()
    {
        SharedDetailFunctionality.collapseCostPopups(upgrades, false);
        upgrades.expanderCollapser.expanderCollapser.collapseNow();
    }

    public void clickUpgrade()
    {
        doNotUseRubiesForUpgrade();
        handleUpgradeClick(upgrades, false);
    }

    public void clickUpgradeWithRubies()
    {
        doUseRubiesForUpgrade();
        handleUpgradeClick(upgrades, true);
    }
}
