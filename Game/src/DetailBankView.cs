/*
 * Fills the bank detail panel with the title, upkeep, upgrade level, the player's current coins
 * and the coin capacity. It also shows a fill bar for amount over capacity and the upgrade
 * controls. Capacity changes are animated through `updateCapacityView` after the first real value.
 * The two click handlers select whether rubies are used and then pass the click to the shared
 * upgrade handling.
 */
using com.alvoria.anno.building;

using com.alvoria.anno.go;
using RalroTix;
using RalroTix.Gui;
using com.alvoria.anno.player;
using System;

using RalroTix.Util;
using AOT.Views;

public class DetailBankView : BuildingDetailVisualizerBehaviour
{
	public UILabel title;
	public UILabel level;
	public UILabel upkeep;
	public UILabel capacity;
	public UILabel amount;
    public UISpriteBase fill;
    public SharedDetailFunctionality.UpgradeControls upgrades;
	
    private readonly string[] mInterests = new string[] { "bank" };
    public override string[] interests { get { return mInterests; } }
    /// <summary>
    /// Starts at 1 and is clamped to at least 1 by `setCapacity`, so the fill ratio never divides
    /// by zero.
    /// </summary>
    private double mCapacity = 1;
	private double mAmount;
	private int mPreviousUpgradeLevel;

    protected override void customUpdateBuildingDetails(Building building)
	{
        mPreviousUpgradeLevel = SharedDetailFunctionality.refreshIsoDataMapIfNecessary(this, building, mPreviousUpgradeLevel);
		
        SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);
		// When a different building is shown, the level label is set without a change animation
		// and the upgrade section collapses immediately.
		var changedViewedBuilding = !ReferenceEquals(building, visualizedBuilding);
        setLabelWithChangeAnimation(changedViewedBuilding, building.mBuildingVO.upgradeLevel, level, building.mBuildingVO.upgradeLevel.toString());
		if(changedViewedBuilding) {
			upgrades.expanderCollapser.collapseNow();
		}

        // The amount is set before the capacity, so every animation step of `updateCapacityView`
        // computes the fill with the current coins.
        setAmount(com.alvoria.anno.@global.ui.mPlayerVO.coins);

		var curCapacity = zoneProxy.getCoinLimit();
		// No animation runs while the capacity is still at its floor of 1, as on the first
		// display. In that case the new value is applied directly.
		if (mCapacity > 1) {
			NumberProgressAnimator.startAnimation(mCapacity, curCapacity, updateCapacityView, null, this, null);
		} else {
			updateCapacityView(curCapacity);
		}

        var curCostContainer = SharedDetailFunctionality.UpgradeCostContainer.create(building, zoneProxy,
                com.alvoria.anno.@global.ui.mPlayerVO);
		SharedDetailFunctionality.setUpgradeControls(upgrades, this, building, curCostContainer);
	}

    protected override void customUpdateUpgradeCosts (Building building)
	{
        updateUpgradeControlCosts(building, upgrades);
	}

	private void updateCapacityView(double capacityAmount) {
		setCapacity(capacityAmount);
		updateFillAmount();
	}

	public override void collapse() {
		SharedDetailFunctionality.collapseCostPopups(upgrades, false);
		upgrades.expanderCollapser.expanderCollapser.collapse();
	}

    public override void collapseNow() {
		SharedDetailFunctionality.collapseCostPopups(upgrades, false);
        upgrades.expanderCollapser.expanderCollapser.collapseNow();
    }
	private void setCapacity(double capacity)
	{
		mCapacity = Math.Max(capacity, 1);
		this.capacity.setCoinsText(mCapacity);
	}

	private void setAmount(double amount) 
	{
		mAmount = amount;
		this.amount.setCoinsText(mAmount);
	}

	private void updateFillAmount() 
	{
		// For example, 500 coins with a capacity of 2000 give a fill of 0.25.
		fill.fillAmount = (float)(mAmount / mCapacity);
	}

    public void clickUpgrade()
    {
		// The payment choice is set before `handleUpgradeClick` runs, so the click is processed
		// with coins rather than rubies.
		doNotUseRubiesForUpgrade();
		handleUpgradeClick(upgrades, false);
    }

    public void clickUpgradeWithRubies()
    {
		doUseRubiesForUpgrade();
		handleUpgradeClick(upgrades, true);
    }
}
