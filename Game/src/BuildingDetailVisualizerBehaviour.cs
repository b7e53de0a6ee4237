/*
 * Abstract base for building detail panels. The host calls updateBuildingDetails whenever a
 * building is shown or refreshed. That call first lets the subclass fill its labels through
 * customUpdateBuildingDetails, then records the building, resets the confirmation buttons, and
 * shows or hides the demolish and move controls based on UI-state and cursor checks. Upgrade cost
 * display goes through updateUpgradeCosts into the subclass hook, which can call
 * updateUpgradeControlCosts. mIsRubiesUpgrade remembers which upgrade variant opened the expander,
 * so a later click can tell a toggle from a switch.
 */
using System.Collections.Generic;
using UnityEngine;
using AOT.Gui;
using AOT.Views;
using RalroTix.Gui;
using com.alvoria.anno;
using com.alvoria.anno.production;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.gui.model;

public abstract class BuildingDetailVisualizerBehaviour : MonoBehaviour, IDetailVisualizer, IBuildingDetailVisualizer
{
    private Building mBuilding;
    private ZoneProxy mZoneProxy;
    private bool mIsRubiesUpgrade;

    public GameObject[] demolishObjects;
    public GameObject[] moveObjects;

    public bool useHardCurrencyForUpgrade;

    public int entityId
    {
        get { return visualizedBuilding.mEntityNr; }
    }

    public abstract string[] interests { get; }

    public ZoneProxy zoneProxy
    {
        get
        {
            // The proxy is looked up lazily on first access and cached; if the lookup returns
            // null, it is tried again on the next access.
            if (mZoneProxy == null)
                mZoneProxy = PureMVCUtil.retrieveZoneProxy();

            return mZoneProxy;
        }
    }

    public Building visualizedBuilding
    {
        get { return mBuilding; }
    }

    public void updateBuildingDetails(
        Building building,
        List<ConfirmationButton> confirmButtons)
    {
        // The subclass hook runs before mBuilding is replaced, so inside it visualizedBuilding
        // still holds the previously shown building (null on the first call), and subclasses can
        // compare old and new.
        customUpdateBuildingDetails(building);

        // Switching to a different building drops any earlier choice to pay the upgrade with hard
        // currency; refreshing the same building keeps that choice.
        if (mBuilding != building)
            useHardCurrencyForUpgrade = false;

        mBuilding = building;
		foreach (var confirmButton in confirmButtons) {
			if (confirmButton != null) {
				confirmButton.resetButton ();
			}
		}
        updateDemolishButtonState(building);
        updateMoveButtonState(building);
    }

    public void updateUpgradeCosts(Building building)
    {
        customUpdateUpgradeCosts(building);
    }

    protected void updateUpgradeControlCosts(
        Building building, SharedDetailFunctionality.UpgradeControls upgrades)
    {
        if (upgrades == null)
            return;

        var costs = SharedDetailFunctionality.UpgradeCostContainer.create(
            building, zoneProxy, global.ui.mPlayerVO);

        SharedDetailFunctionality.updateUpgradeControlCosts(upgrades, building, costs);
    }

    private void updateDemolishButtonState(Building building)
    {
        setActive(demolishObjects, canDemolish(building));
    }

    private void updateMoveButtonState(Building building)
    {
        setActive(moveObjects, canMove(building));
    }

    private static bool canDemolish(Building building)
    {
        // Demolish controls show only when the erase button is enabled in the UI state and the
        // current cursor reports OK for erasing this building.
        if (UiStateController.isEnabled(UiButton.ANNO_UI_BUTTON_ERASE_ITEM))
        {
            var eraseValidation = global.ui.mCurrentCursor.mayEraseBuilding(building);
            return CURSOR_VALID.OK == eraseValidation;
        }
        return false;
    }

    public static bool canMove(Building building)
    {
        if (UiStateController.isEnabled(UiButton.ANNO_UI_BUTTON_MOVE_ITEM) &&
            building.isBuildingSelectable() && building.mBuildingVO != null)
        {
            var buildingDefinition = building.mBuildingVO.buildingDefinition;
            // Masking the definition's tag with the unmoveable bit gives zero when that bit is
            // clear, and only then are the move controls shown.
            return (buildingDefinition.tag & TagBits.unmoveable.mBit) <= 0;
        }
        return false;
    }

    private void setActive(GameObject[] objects, bool isActive)
    {
        // A null array is skipped, leaving those controls as they are.
        if (objects == null)
            return;

        foreach (var obj in objects)
            obj.SetActive(isActive);
    }

    protected void handleUpgradeClick(
        SharedDetailFunctionality.UpgradeControls upgrades, bool withRubies)
    {
        var expander = upgrades.expanderCollapser.expanderCollapser;

        // A click on a collapsed expander expands it. On an expanded one, a click with the same
        // variant (e.g. a second rubies click) collapses it, while a click with the other variant
        // collapses it instantly and re-expands it. The chosen variant is stored afterwards in
        // every case.
        if (expander.IsExpanded)
        {
            if (mIsRubiesUpgrade == withRubies)
                expander.collapse();
            else
                closeUpgradesInstantlyThenFadeIn(upgrades);
        }
        else
        {
            expander.expand();
        }

        mIsRubiesUpgrade = withRubies;
    }

    private void closeUpgradesInstantlyThenFadeIn(SharedDetailFunctionality.UpgradeControls upgrades)
    {
        var expander = upgrades.expanderCollapser.expanderCollapser;
        // Collapsing without animation and closing the cost popups before expanding again makes
        // the expand start from a closed state rather than reversing halfway.
        expander.collapseNow();
        SharedDetailFunctionality.collapseCostPopups(upgrades, true);
        expander.expand();
    }

    protected void setLabelWithChangeAnimation(
        bool isNewBuilding, int number, UILabel label, string text)
    {
        // For a newly shown building, the text is set at once and any running number animation is
        // cancelled so it cannot overwrite it later. For the same building, a changed text goes
        // through the animation, whose callback sets the final text; unchanged text starts
        // nothing.
        if (isNewBuilding)
        {
            NumberChangeAnimator.cancelAnimation(label.gameObject);
            label.text = text;
        }
        else
        {
            if (label.text != text)
            {
                NumberChangeAnimator.startAnimation(number, n =>
                    {
                        label.text = text;
                    }, null, label.gameObject);
            }
        }
    }

    public void doUseRubiesForUpgrade()
    {
        // The flag is cleared again by doNotUseRubiesForUpgrade or when updateBuildingDetails
        // receives a different building.
        useHardCurrencyForUpgrade = true;
    }

    public void doNotUseRubiesForUpgrade()
    {
        useHardCurrencyForUpgrade = false;
    }

    /// <summary>
    /// These hooks do nothing by default; DetailView calls collapse and collapseNow on visualizers,
    /// and subclasses override them when they have expandable parts.
    /// </summary>
    public virtual void collapse()
    {
    }

    public virtual void collapseNow()
    {
    }

    public virtual void fadeOut()
    {
    }

    protected abstract void customUpdateBuildingDetails(Building building);
    protected abstract void customUpdateUpgradeCosts(Building building);
}
