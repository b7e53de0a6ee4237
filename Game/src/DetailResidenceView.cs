/*
 * Fills the detail panel for a selected residence or residence ruin with inhabitants, taxes,
 * upgrade controls, two need lists and an issue box. customUpdateBuildingDetails drives each
 * refresh. When the building changes, it collapses open popups and points the shared
 * residenceProxy at the new building, or at null for a ruin. Later helpers such as
 * updateInhabitants and getUpgradeCost read that selection to decide whether residence data
 * exists. Ruins take their taxes from the zone proxy and get empty need lists instead of proxy
 * statistics.
 */
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model;
using com.alvoria.anno.gui.bottomRightPanel.sections.buildingDetails.residence.model.vo;
using com.alvoria.anno.gui.model.vo;

using System;
using System.Collections.Generic;
using RalroTix;
using AOT.Mediators;
using AOT.Gui;
using AOT.Views.Util;

using UnityEngine;

public class DetailResidenceView : BuildingDetailVisualizerBehaviour
{
    #region fields

    /// <summary>
    /// Serializable so the holder's fields show and persist in the Unity inspector; it pairs need
    /// item views with StatGVO data.
    /// </summary>
    [Serializable]
    public class NeedHolder : ItemHolder<NeedItemView, StatGVO> { }

    private const string NO_STREET_CONNECTION_LOCA_ID = "NoStreetConnection";
    /// <summary>
    /// Icon names handed to the shared upgrade controls as the last argument of setUpgradeControls,
    /// which decides how each is used.
    /// </summary>
    private static readonly string[] ACHIEVED_ICON_NAMES = { "HUD_icon_upgradeArrow", "icon_avatar_20", "icon_avatar_19", "icon_avatar_21", "icon_avatar_22" };

    /// <summary>
    /// Building kinds this view reports interest in, returned unchanged by the interests property.
    /// </summary>
    private readonly string[] mInterests = { "residence", "ruin" };
    private ResidenceProxy mResidenceProxy;

    public UILabel currentInhabitants;
    public FillVisualizerColorRange[] fillVisualizerColors;
    public UILabel maxInhabitants;
	public NeedHolder needs;
	public NeedHolder absoluteNeeds;
    public UILabel taxes;
    public UILabel title;

    public UILabel issueLabel;
    public GameObject infoBox;
    public UITableAligned infoTable;

    public SharedDetailFunctionality.UpgradeControls upgrades;

    /// <summary>
    /// Last upgrade level seen; it is passed to refreshIsoDataMapIfNecessary and replaced by its
    /// result on every refresh.
    /// </summary>
    private int mPreviousUpgradeLevel;
    /// <summary>
    /// Building shown last, compared by reference to detect a new selection.
    /// </summary>
    private com.alvoria.anno.go.Building mCurrentBuilding;

    #endregion

    #region properties

    /// <summary>
    /// Looks the proxy up from the facade once and caches it; if the lookup or cast yields null,
    /// the lookup is retried on the next access.
    /// </summary>
    public ResidenceProxy residenceProxy {
        get {
            if (mResidenceProxy == null) {
                mResidenceProxy = ApplicationFacade.getInstance().retrieveProxy("residenceProxy") as ResidenceProxy;
            }
            return mResidenceProxy;
        }
    }

    public override string[] interests {
        get {
            return mInterests;
        }
    }

    #endregion

    protected override void customUpdateBuildingDetails(com.alvoria.anno.go.Building building) {
        // A ResidenceRuin is treated as open air: it has no inhabitants, so the proxy-based need
        // lists are skipped below.
        bool isOpenAir = building.getBuildingType().Equals(com.alvoria.anno.building.BuildingType.ResidenceRuin);

        // Runs only when the building changes, and collapses before the swap so popups from the
        // previous building close. Setting null for a ruin makes updateInhabitants show 0 and 0
        // and makes getUpgradeCost use the building-based overload.
        if (mCurrentBuilding != building) {
            collapseNow();
            mCurrentBuilding = building;
            residenceProxy.selectedBuilding = (isOpenAir ? null : building);
        }

        needs.setParent(this);
		absoluteNeeds.setParent(this);

        mPreviousUpgradeLevel = SharedDetailFunctionality.refreshIsoDataMapIfNecessary(this, building, mPreviousUpgradeLevel);

        title.setLocalizedBuildingName(building.getMetaName());

        // Open need popups are closed through the detail mediator before the lists are refilled.
        if (hasExpandedPopups()) {
            hideActiveNeedDetail();
        }

        // These steps depend on residenceProxy.selectedBuilding having been set above, so they
        // must stay after the building switch.
        updateInhabitants();
        updateUpgrade(building);
        updateNeedsAndIssues(building);

        if (!isOpenAir)
        {
            ResidenceInhabitantsGVO inhabitants = residenceProxy.getResidenceInhabitants();
            // The attractions list goes to absoluteNeeds and the consumables list to needs;
            // consumables also depend on whether the building has a consumption area.
            var absoluteNeedsList = residenceProxy.getAttractionsStats(inhabitants.civLevelName).getInternalList();
            var needsList = residenceProxy.getConsumablesStats(hasMarketPlaceConnection(building), inhabitants.civLevelName).getInternalList();

            // Taxes are the sum over the same consumable stats that the needs holder receives.
            updateTaxes(needsList);
            needs.setItems(needsList);
            absoluteNeeds.setItems(absoluteNeedsList);
        }
        else
        {
            // For a ruin the tax value comes straight from the zone proxy, and both holders are
            // cleared with empty lists.
            updateTaxes(building);
            needs.setItems(new List<StatGVO>());
			absoluteNeeds.setItems(new List<StatGVO>());
        }
    }

    protected override void customUpdateUpgradeCosts(com.alvoria.anno.go.Building building) {
        updateUpgrade(building);
    }

    /// <summary>
    /// Sums current and max progress over all consumable stats and shows them as "current /\n max",
    /// each divided by UNIT_SCALE_FACTOR and rounded to three relevant digits. A null or empty list
    /// shows 0 for both.
    /// </summary>
    private void updateTaxes(List<StatGVO> consumablesStats) {
        double currentValue = 0, maxValue = 0;

        if (consumablesStats != null) {
            for (int i = 0; i < consumablesStats.Count; i++) {
                currentValue += consumablesStats[i].progress.currentValue;
                maxValue += consumablesStats[i].progress.maxValue;
            }
        }

        string ratioFormat = E.toThreeRoundedRelevantDigits(currentValue / com.alvoria.anno.defines.UNIT_SCALE_FACTOR);
        string maxFormat = E.toThreeRoundedRelevantDigits(maxValue / com.alvoria.anno.defines.UNIT_SCALE_FACTOR);

        taxes.text = string.Format("{0} /\n {1}", ratioFormat, maxFormat);
    }

    /// <summary>
    /// A DivideByZeroException from the zone proxy is swallowed and leaves taxes at 0; the finally
    /// block writes the label in either case.
    /// </summary>
    private void updateTaxes(com.alvoria.anno.go.Building building) {
        double taxes = 0;
        try {
            taxes = zoneProxy.getTaxesForEntityId(building);
        }
        catch (DivideByZeroException) {
        }
        finally {
            this.taxes.text = (E.toThreeRoundedRelevantDigits(taxes / com.alvoria.anno.defines.UNIT_SCALE_FACTOR));
        }
    }

    /// <summary>
    /// Shows 0 and 0 whenever the proxy has no selected building, as for a ruin; otherwise the
    /// inhabitant progress values are truncated to int.
    /// </summary>
    private void updateInhabitants() {
        int current = 0;
        int max = 0;

        if (residenceProxy.selectedBuilding != null) {
            ResidenceInhabitantsGVO inhabitants = residenceProxy.getResidenceInhabitants();
            current = (int)inhabitants.inhabitantsProgres.currentValue;
            max = (int)inhabitants.inhabitantsProgres.maxValue;
        }

        NGUIUtil.setIntText(currentInhabitants, current);
        NGUIUtil.setIntText(maxInhabitants, max);
    }

    private void updateUpgrade(com.alvoria.anno.go.Building building) {
        SharedDetailFunctionality.UpgradeCostContainer upgradeCost = getUpgradeCost(building);
        SharedDetailFunctionality.setUpgradeControls(upgrades, this, building, upgradeCost, ACHIEVED_ICON_NAMES);
    }

    /// <summary>
    /// With a selected residence, costs come from the inhabitants' upgrade data plus the
    /// inhabitant's upgradeable; otherwise they come from the building itself.
    /// </summary>
    private SharedDetailFunctionality.UpgradeCostContainer getUpgradeCost(com.alvoria.anno.go.Building building) {
        SharedDetailFunctionality.UpgradeCostContainer upgradeCost;
        if (residenceProxy.selectedBuilding != null) {
            ResidenceInhabitantsGVO inhabitants = residenceProxy.getResidenceInhabitants();
            com.alvoria.anno.population.Upgradeable upgradeable = residenceProxy.buildingInhabitant.upgradeable;
            upgradeCost = SharedDetailFunctionality.UpgradeCostContainer.create(inhabitants.upgradeGVO, zoneProxy, com.alvoria.anno.@global.ui.mPlayerVO, upgradeable);
        }
        else {
            upgradeCost = SharedDetailFunctionality.UpgradeCostContainer.create(building, zoneProxy, com.alvoria.anno.@global.ui.mPlayerVO);
        }
        return upgradeCost;
    }

    /// <summary>
    /// Three outcomes. With a consumption area and no recorded info layer, the info box is hidden.
    /// With an info layer, its text is looked up under "ITD". Without a consumption area, needs are
    /// hidden and the no-street-connection text is shown. The table is repositioned whenever the
    /// box is shown so the layout follows the new text.
    /// </summary>
    private void updateNeedsAndIssues(com.alvoria.anno.go.Building building) {
        if (hasMarketPlaceConnection(building)) {
            needs.setVisible(true);

            com.alvoria.anno.zone.InfoLayerType issueType = building.getLastInfoLayerType();
            if (issueType == null) {
                infoBox.SetActive(false);
            }
            else {
                infoBox.SetActive(true);

                issueLabel.text = com.alvoria.anno.gui.view.LocaManager.instance.getText("ITD", issueType.name, null);

                infoTable.repositionNow = true;
            }
        } else {
            needs.setVisible(false);
            infoBox.SetActive(true);
			infoTable.repositionNow = true;
            issueLabel.setLocalizedLabelText(NO_STREET_CONNECTION_LOCA_ID);
        }
    }

    /// <summary>
    /// Market connection is judged only by the building having a CONSUMPTION area type.
    /// </summary>
    private static bool hasMarketPlaceConnection(com.alvoria.anno.go.Building building) {        
        return building.mBuildingVO.hasAreaType(com.alvoria.anno.influencearea.AreaType.CONSUMPTION);
    }

    /// <summary>
    /// Cached predicate shared by the any() checks on both holders.
    /// </summary>
    private readonly static Func<NeedItemView, bool> IS_POPUP_EXPANDED = (v) => {
        return v.isPopupExpanded();
    };

    /// <summary>
    /// True if any item view in either holder has its popup expanded.
    /// </summary>
    private bool hasExpandedPopups() {
        return needs.itemViews.any(IS_POPUP_EXPANDED) || absoluteNeeds.itemViews.any(IS_POPUP_EXPANDED);
    }

    /// <summary>
    /// Does nothing if the mediator or its view component is missing or of another type.
    /// </summary>
    private void hideActiveNeedDetail() {
        DetailMediator detailMediator = ApplicationFacade.instance.retrieveMediator("DetailMediator") as DetailMediator;
        if (detailMediator != null) {
            DetailView detailView = detailMediator.viewComponent as DetailView;
            if (detailView != null) {
                detailView.collapseActiveDetailNow();
            }
        }
    }

    /// <summary>
    /// Orders needs by descending sortIndex by returning y minus x, so for indices 2 and 5 the need
    /// with 5 comes first.
    /// </summary>
    private readonly static Func<object, object, int> BY_SORT_INDEX = delegate(object x, object y) {
        NeedGVO xNeed = (NeedGVO)x;
        NeedGVO yNeed = (NeedGVO)y;
        return yNeed.sortIndex - xNeed.sortIndex;
    };

    /// <summary>
    /// Sorts the given list in place before handing it to the holder.
    /// </summary>
    private static void setSortedItems(NeedHolder holder, List<object> needs) {
        needs.sort(BY_SORT_INDEX);
        holder.setItems(needs);
    }

    /// <summary>
    /// Hides only the absolute needs holder; the needs holder is left as it is.
    /// </summary>
    public void hideNeeds() {
        absoluteNeeds.hide();
    }

    /// <summary>
    /// Sets the no-rubies mode first, then passes false to handleUpgradeClick;
    /// clickUpgradeWithRubies mirrors this with the rubies mode and true.
    /// </summary>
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
    
    /// <summary>
    /// Closes cost popups, then collapses the upgrade expander; collapseNow does the same through
    /// the immediate variant and is the one called when the building changes.
    /// </summary>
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
}
