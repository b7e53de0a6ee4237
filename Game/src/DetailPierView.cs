/*
 * Runs the pier detail panel: title, upkeep and upgrade controls. Cost popups and the expander are
 * collapsed whenever a different building is shown.
 */
using AOT.Gui;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;

public class DetailPierView : BuildingDetailVisualizerBehaviour {
  public UILabel title;
  public UILabel upkeep;
  public SharedDetailFunctionality.UpgradeControls upgrades;
  private int mPreviousUpgradeLevel;
  private Building mCurrentBuilding;
  private readonly string[] mInterests = new string[] { "pier" };

  public override string[] interests {
    get {
      return mInterests;
    }
  }

  protected override void customUpdateBuildingDetails (Building building) {
    // Compares by reference. On a switch, the panel collapses immediately so popups from the
    // previous building don't stay open.
    if (!ReferenceEquals(mCurrentBuilding, building)) {
      collapseNow();
      mCurrentBuilding = building;
    }

    mPreviousUpgradeLevel = SharedDetailFunctionality.refreshIsoDataMapIfNecessary(this, building, mPreviousUpgradeLevel);
    SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);
    var costContainer = SharedDetailFunctionality.UpgradeCostContainer.create(building, zoneProxy, com.alvoria.anno.@global.ui.mPlayerVO);
    SharedDetailFunctionality.setUpgradeControls(upgrades, this, building, costContainer);
  }

  protected override void customUpdateUpgradeCosts (Building building) {
    updateUpgradeControlCosts(building, upgrades);
  }

  public override void collapse () {
    SharedDetailFunctionality.collapseCostPopups(upgrades, false);
    upgrades.expanderCollapser.expanderCollapser.collapse();
  }

  public override void collapseNow () {
    SharedDetailFunctionality.collapseCostPopups(upgrades, false);
    upgrades.expanderCollapser.expanderCollapser.collapseNow();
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
