/*
 * Runs the lighthouse detail panel. It shows generic details and upgrade controls, then the
 * player's current ship points against total capacity as two labels and a fill. When a capacity
 * has already been shown, a change of capacity, such as after an upgrade, is animated from the old
 * value to the new one.
 */
using System;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.player;



public class DetailLighthouseView : BuildingDetailVisualizerBehaviour {
  public UILabel title;
  public UILabel upkeep;
  public UILabel capacity;
  public UILabel amount;
  public UISpriteBase fill;
  public SharedDetailFunctionality.UpgradeControls upgrades;
  /// <summary>
  /// Starts at 1 so the first update sets the capacity directly and the fill ratio never divides by
  /// zero.
  /// </summary>
  private int mCapacity = 1;
  private float mAmount;
  private int mPreviousUpgradeLevel;
  private readonly string[] mInterests = new string[] { "lighthouse" };

  public override string[] interests {
    get {
      return mInterests;
    }
  }

  protected override void customUpdateBuildingDetails (Building building) {
    mPreviousUpgradeLevel = SharedDetailFunctionality.refreshIsoDataMapIfNecessary(this, building, mPreviousUpgradeLevel);
    SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);
    var costContainer = SharedDetailFunctionality.UpgradeCostContainer.create(building, zoneProxy, com.alvoria.anno.@global.ui.mPlayerVO);
    SharedDetailFunctionality.setUpgradeControls(upgrades, this, building, costContainer);

    PlayerVO currentPlayer = com.alvoria.anno.@global.ui.mPlayerVO;
    // Negative ship points show as 0. Capacity is clamped to at least 1 for the fill division.
    setAmount(Math.Max(currentPlayer.currentShipPoints, 0));
    int currentCapacity = Math.Max(currentPlayer.totalShipPoints, 1);

    // When the lighthouse upgrades to a higher level, we play a progress animation in the capacity display
    if (mCapacity > 1) {
      // Each animated step updates the capacity label and fill, for example from 5 to 8.
      NumberProgressAnimator
        .startAnimation(
          mCapacity,
          currentCapacity,
          d => {
            updateCapacityView((int) d);
          },
          null,
          this,
          null);
    } else {
      updateCapacityView(currentCapacity);
    }
  }

	protected override void customUpdateUpgradeCosts (Building building) {
		updateUpgradeControlCosts(building, upgrades);
	}

  private void updateCapacityView (int capacityAmount) {
    setCapacity(capacityAmount);
    updateFillAmount();
  }

  public override void collapse () {
    SharedDetailFunctionality.collapseCostPopups(upgrades, false);
    upgrades.expanderCollapser.expanderCollapser.collapse();
  }

	public override void collapseNow () {
		SharedDetailFunctionality.collapseCostPopups(upgrades, false);
		upgrades.expanderCollapser.expanderCollapser.collapseNow();
	}

  private void setCapacity (int capacity) {
    this.capacity.setShipsText(capacity);
    mCapacity = capacity;
  }

  private void setAmount (int amount) {
    this.amount.setShipsText(amount);
    mAmount = amount;
  }

  private void updateFillAmount () {
    // mAmount is a float, so this is real division. For example, 3 ships out of 8 gives 0.375.
    fill.fillAmount = mAmount / mCapacity;
  }

  /// <summary>
  /// The rubies flag is set before handleUpgradeClick so the click uses the matching payment mode.
  /// </summary>
  public void clickUpgrade () {
    doNotUseRubiesForUpgrade();
    handleUpgradeClick(upgrades, false);
  }

  public void clickUpgradeWithRubies () {
    doUseRubiesForUpgrade();
    handleUpgradeClick(upgrades, true);
  }
}
