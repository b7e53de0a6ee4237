/*
 * A stepwise ship-construction panel in which the user picks a ship type, then a captain entry,
 * then a size entry, and finally reviews the costs and places a production order. Each select
 * method stores its choice in an mLast field and in mConstruction's chain of current selections
 * (currentCategory, then currentEntry, then currentEntry). It also fills the next step's holder
 * and raises the state machine's highest available state. A step with only one choice is selected
 * automatically. State-machine callbacks feed manageVisuals, which toggles the summaries,
 * next/build buttons and step buttons. Hiding at COSTS sets mKeepState, so the next show replays
 * the last three selections instead of starting over.
 */
using System.Collections.Generic;

using AOT.Gui;
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;

using flash;

using RalroTix;
using RalroTix.Gui;
using RalroTix.Util;

using PureMVC.Interfaces;

using Action = System.Action;
using Int32 = System.Int32;
using Func = System.Func<CostItemView,bool>;
using System.Linq;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.go;
using IList = System.Collections.IList;
using Enum = System.Enum;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.gui.view.game;
using Object = System.Object;
using com.alvoria.util;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.task;
using Vector = flash.Vector<com.alvoria.anno.item.ItemDescriptionVO>;

using UnityEngine;

public class ShipBuilderView : UiAnchorViewBehaviour {
    /// <summary>
    /// Localization keys for the advisor popups shown by onAddButtonPressed.
    /// </summary>
    private const string PRODUCER_BUSY_TITLE = "NavalEngineerBusyTitle";
    private const string PRODUCER_BUSY_TEXT = "NavalEngineerBusyText";
    private const string PRODUCER_MISSING_TITLE = "NavalEngineerMissingTitle";
    private const string PRODUCER_MISSING_TEXT = "NavalEngineerMissingText";

    /// <summary>
    /// addShipType appends a member's name to "ShipCommand" and matches the result against category
    /// names, so renaming a member changes which category it finds.
    /// </summary>
    public enum ShipType {
        EXPEDITION,
        EXPLORE,
        COLONIZE,
        TRANSFER,
        TRADE
    }

    /// <summary>
    /// The integer values 0 to 3 are the state machine's states, in step order; the comparisons
    /// such as currentState &gt; LEVEL in manageVisuals and manageNextButtons rely on this order.
    /// </summary>
    public enum States {
        TYPE,
        LEVEL,
        SIZE,
        COSTS
    }

    [System.Serializable]
    public class ShipTypeHolder : ItemHolder<ShipTypeItemView,ShipConstructionTaskGVO>
    {
    }

    [System.Serializable]
    public class ShipCaptainHolder : ItemHolder<ShipCaptainItemView,ShipConstructionCategoryGVO>
    {
    }

    [System.Serializable]
    public class ShipSizeHolder : ItemHolder<ShipSizeItemView,ShipConstructionEntryGVO>
    {
    }

    [System.Serializable]
    public class CostHolder : ItemHolder<CostItemView,ItemInputResourceGVO>
    {
    }

    /// <summary>
    /// Filled by buildShipTypeLookup on every setViewState; a ShipType with no matching category
    /// has no key, which makes setShipType return false.
    /// </summary>
    private readonly  Dictionary<ShipType, ShipConstructionTaskGVO> mShipTypeDict = new Dictionary<ShipType, ShipConstructionTaskGVO>();

    private ShipConstructionGVO mConstruction;
    private Building mBuilding;
    /// <summary>
    /// Set by hide only when the COSTS step is open; read and then cleared on the next show.
    /// </summary>
    private bool mKeepState;

    /// <summary>
    /// restoreLastState replays these only when all three are non-null.
    /// </summary>
    private ShipConstructionTaskGVO mLastShipType;
    private ShipConstructionCategoryGVO mLastCaptain;
    private ShipConstructionEntryGVO mLastSize;

    public ExpanderCollapser expander;
    public ShipTypeHolder shipTypes;
    public ShipCaptainHolder shipCaptains;
    public ShipSizeHolder shipSizes;
    public CostHolder shipCosts;
    public UILabel shipNameLabel;
    public UILabel upkeepLabel;
    public UILabel travelTimeLabel;

    public StateMachine stateManager;

    public GameObject nextButton;
    public GameObject nextButtonActive;
    public GameObject nextButtonLocked;

    public GameObject buildButton;
    public GameObject buildButtonLocked;
    public GameObject buildButtonActive;

    public GameObject stepButtonLevel;
    public GameObject stepButtonSize;
    public UITable stepButtonHolder;

    public ExpanderCollapser stepsVisualizer;
    public ExpanderCollapser summaryVisualizer;
    public UITable summaryHolder;

    public ShipTypeItemView typeSummary;
    public ShipSizeItemView sizeSummary;
    public ShipCaptainItemView captainSummmary;
    public ShipSizeItemView sizeInfo;
    public ShipCaptainItemView captainInfo;

    public ShipRenderView shipRenderView;

    /// <summary>
    /// onStateChanged never touches index 0; index i is enabled while i is at most the current
    /// state.
    /// </summary>
    public UISpriteBase[] activeIndicators;

    /// <summary>
    /// Given to the state machine as its clamp so states stay within TYPE (0) to COSTS (3); for
    /// example, 5 becomes 3 and -1 becomes 0.
    /// </summary>
    private static int clampState(int currentState)
    {
        return Mathf.Clamp(currentState, 0, 3);
    }

    /// <summary>
    /// Looked up by name through the facade on every access.
    /// </summary>
    private static ShipBuilderMediator mediator { get { return (ShipBuilderMediator) facade.retrieveMediator("ShipBuilderMediator"); } }

    public override void show()
    {
        expander.expand();
    }

    /// <summary>
    /// Leaving at any earlier step leaves mKeepState as it is, so restoring only happens when the
    /// user had reached the cost review.
    /// </summary>
    public override void hide()
    {
        if (stateManager.currentState == (int) States.COSTS)
        {
            mKeepState = true;
        }
        expander.collapse();
    }

    private bool isShown()
    {
        return expander.isExpanded();
    }

    /// <summary>
    /// The three summaries get ItemControllers parented to summaryHolder, which reset repositions.
    /// The closing manageNextButtons call puts the buttons in the "next shown but locked" layout
    /// before any callback has fired.
    /// </summary>
    public override void Awake()
    {
        base.Awake();

        stateManager.start(0, 0, clampState);
        stateManager.onStateChanged += onStateChanged;
        stateManager.onHighestAvailableStateChanged += onHighestAvailableStateChanged;

        typeSummary.itemController = new ItemController(null, null, typeSummary.gameObject, summaryHolder, null);
        sizeSummary.itemController = new ItemController(null, null, sizeSummary.gameObject, summaryHolder, null);
        captainSummmary.itemController = new ItemController(null, null, captainSummmary.gameObject, summaryHolder, null);

        typeSummary.setup();
        sizeSummary.setup();
        sizeInfo.setup();
        captainSummmary.setup();
        captainInfo.setup();

        manageNextButtons(States.TYPE, States.TYPE);
    }

    /// <summary>
    /// mKeepState is cleared after use, so the restore happens once per hide at COSTS.
    /// </summary>
    public void show(ShipConstructionGVO productionInfo, Building buildingInfo, ShipBuilderLaunchData shipType)
    {
        restoreOrSetState(productionInfo, buildingInfo, shipType);
        mKeepState = false;
        expander.expanderCollapser.expand();
    }

    /// <summary>
    /// These are two separate checks because restoreLastState clears mKeepState when a selection is
    /// missing, and the second check then falls through to a full setViewState. On the restore path
    /// the passed productionInfo, buildingInfo and launch type are ignored, and the previous
    /// mConstruction and mBuilding stay in use.
    /// </summary>
    private void restoreOrSetState(ShipConstructionGVO productionInfo, Building buildingInfo, ShipBuilderLaunchData shipType)
    {
        if (mKeepState)
        {
            restoreLastState();
        }

        if (!mKeepState)
        {
            setViewState(productionInfo, buildingInfo, shipType);
        }

        if (stateManager.currentState == (int) States.COSTS)
        {
            updateCosts();
        }
    }

    /// <summary>
    /// Also called from onStateChanged; it does nothing while the panel is collapsed or while any
    /// of the three selections is missing.
    /// </summary>
    public void updateCostItems()
    {
        if (!isShown())
        {
            return;
        }
        if (stateManager.currentState == (int) States.COSTS && mLastShipType != null && mLastSize != null && mLastCaptain != null)
        {
            updateCosts();
        }
    }

    /// <summary>
    /// Replays the selections in order, because each select method fills the next holder and sets
    /// the next level of mConstruction's chain, which the following step reads.
    /// </summary>
    private void restoreLastState()
    {
        if (mLastShipType != null && mLastSize != null && mLastCaptain != null)
        {
            selectType(mLastShipType);
            selectCaptain(mLastCaptain);
            selectSize(mLastSize);
            stateManager.currentState = (int) States.COSTS;
        }
        else
        {
            mKeepState = false;
        }
    }

    /// <summary>
    /// reset clears the old selections and popups before the holders are refilled from the new
    /// construction data.
    /// </summary>
    private void setViewState(ShipConstructionGVO productionInfo, Building buildingInfo, ShipBuilderLaunchData shipType)
    {
        mConstruction = productionInfo;
        mBuilding = buildingInfo;
        reset();

        travelTimeLabel.text = "ShipPanelTravelTime".asLocalizedLabel() + ":";

        shipTypes.setParent(this);
        List<object> shipTypeItems = productionInfo.categories.getInternalList();
        shipTypes.setItems(shipTypeItems);
        // Draws only if mConstruction already carries a complete chain of current selections;
        // otherwise the render view keeps what it showed before.
        updateShipRenderView();
        // Built from the same list the type holder shows.
        buildShipTypeLookup(shipTypeItems);

        updateCurrentState(shipType);
    }

    /// <summary>
    /// If a launch type is given but has no category, neither branch sets a state, and the machine
    /// stays where reset left it.
    /// </summary>
    private void updateCurrentState(ShipBuilderLaunchData shipType)
    {
        if (shipType.shipType != null)
        {
            setShipTypeState((ShipType) shipType.shipType);
        }
        else
        {
            setState((int) States.TYPE);
        }
    }

    private void setShipTypeState(ShipType shipType)
    {
        if (setShipType(shipType))
        {
            setState((int) States.LEVEL);
        }
    }
    
    private void buildShipTypeLookup(List<object> shipTypeItems)
    {
        mShipTypeDict.Clear();
        addShipType(shipTypeItems, ShipType.EXPEDITION);
        addShipType(shipTypeItems, ShipType.EXPLORE);
        addShipType(shipTypeItems, ShipType.COLONIZE);
        addShipType(shipTypeItems, ShipType.TRANSFER);
        addShipType(shipTypeItems, ShipType.TRADE);
    }

    /// <summary>
    /// Only the first category with a matching name is added; the break skips any later duplicates.
    /// Because the dictionary is cleared first and each key is added once, Add does not collide.
    /// </summary>
    private void addShipType(System.Collections.IEnumerable types, ShipType targetKey)
    {
        string targetName = "ShipCommand" + targetKey;
        IEnumerable<ShipConstructionTaskGVO> matchingCategories = from gvo in types.cast<ShipConstructionTaskGVO>() where targetName == gvo.name select gvo;
        foreach (var category in matchingCategories)
        {
            mShipTypeDict.Add(targetKey, category);
            break;
        }
    }

    private bool setShipType(ShipType shipType)
    {
        ShipConstructionTaskGVO item;
        bool isSet = mShipTypeDict.TryGetValue(shipType, out item);
        if (isSet)
        {
            selectType(item);
        }
        return isSet;
    }

    public void setState(int currentState)
    {
        stateManager.currentState = currentState;
    }

    /// <summary>
    /// Sets highest before current in one chained assignment, so both end at LEVEL and any later
    /// progress is dropped. With at most one entry, the captain is selected automatically and
    /// current jumps to highestAvailableState: SIZE, or COSTS if that captain also has a single
    /// size.
    /// </summary>
    public void selectType(ShipConstructionTaskGVO selectedType)
    {
        mLastShipType = selectedType;

        typeSummary.update(selectedType);
        typeSummary.activate();

        mConstruction.currentCategory = selectedType;
        stateManager.currentState = stateManager.highestAvailableState = (int) States.LEVEL;

        shipCaptains.setParent(this);
        shipCaptains.setItems(mConstruction.currentCategory.entries.getInternalList());
        // Captains are hidden according to whether their currently chosen entry's production item
        // can be produced.
        hideAllNotProducableCaptainItems();
        // Passing null collapses every captain popup and leaves the info popup collapsed, since
        // nothing is selected yet.
        collapseAllCaptainItemsBut(null);
        if (selectedType.entries.Length <= 1)
        {
            selectCaptain((ShipConstructionCategoryGVO) selectedType.entries.getInternalList()[0]);
            stateManager.currentState = stateManager.highestAvailableState;
        }
        updateShipRenderView();
    }

    /// <summary>
    /// Raises only highestAvailableState, so the user still has to advance, except when selectType
    /// moves current afterwards. The render view is updated in the else branch because selectSize
    /// updates it itself.
    /// </summary>
    public void selectCaptain(ShipConstructionCategoryGVO selectedCaptain)
    {
        mLastCaptain = selectedCaptain;
        updateCaptainSummary(selectedCaptain);

        mConstruction.currentCategory.currentEntry = selectedCaptain;
        stateManager.highestAvailableState = (int) States.SIZE;

        shipSizes.setParent(this);
        shipSizes.setItems(mConstruction.currentCategory.currentEntry.entries.getInternalList());
        collapseAllSizeItemsBut(null);
        if (selectedCaptain.entries.Length <= 1)
        {
            selectSize((ShipConstructionEntryGVO) selectedCaptain.entries.getInternalList()[0]);
        }
        else
        {
            updateShipRenderView();
        }
    }

    /// <summary>
    /// The cost items are filled before manageBuildButtons so the affordability check sees this
    /// size's costs.
    /// </summary>
    public void selectSize(ShipConstructionEntryGVO selectedSize)
    {
        mLastSize = selectedSize;
        updateSizeSummary(selectedSize);

        shipCosts.setParent(this);
        shipCosts.setItems(selectedSize.costs.getInternalList());

        shipNameLabel.setLocalizedItemText(selectedSize.productionItemVO.name);
        upkeepLabel.setCoinsText(selectedSize.shipDefinitionVO.upkeep);

        manageBuildButtons();

        mConstruction.currentCategory.currentEntry.currentEntry = selectedSize;
        // COSTS is the last state, so after this the next button can reach the cost review.
        stateManager.highestAvailableState = (int) States.COSTS;
        updateShipRenderView();
    }

    /// <summary>
    /// ReferenceEquals checks for a real null reference rather than using Unity's overloaded
    /// equality; the chain check below skips drawing until a size is chosen.
    /// </summary>
    private void updateShipRenderView()
    {
        if (object.ReferenceEquals(shipRenderView, null))
        {
            return;
        }
        if (mConstruction != null
            && mConstruction.currentCategory != null
            && mConstruction.currentCategory.currentEntry != null
            && mConstruction.currentCategory.currentEntry.currentEntry != null
            && mConstruction.currentCategory.currentEntry.currentEntry.shipDefinitionVO != null)
        {
            shipRenderView.setShipDefinition(mConstruction.currentCategory.currentEntry.currentEntry.shipDefinitionVO);
        }
    }

    /// <summary>
    /// Checks affordability again instead of relying on the button's locked look. safeShipData
    /// falls back to the first entry at each unselected level. productionTime is scaled by 1000 for
    /// the push info, so 30 becomes 30000. The state machine is reset before the hide request, so
    /// hide does not see COSTS or set mKeepState.
    /// </summary>
    public void build()
    {
        if (!isAffordable(shipCosts.itemViews))
        {
            return;
        }

        int entityNumber = mBuilding.mEntityNr;
        ProductionItemVO productionItemVO = mConstruction.safeShipData().productionItemVO;
        int id = productionItemVO.id;
        int period = productionItemVO.productionTime * 1000;

        ItemProductionProxy.getInstance().placeProductionOrder(new ItemProductionOrderVO
        {
            amount = 1,
            productionFacilityName = mBuilding.mBuildingDefinition.name,
            productionItemID = id
        }, entityNumber);
        stateManager.reset(ResetMode.RESET_CURRENT_AND_HIGHEST_AVAILABLE_STATE);
        ApplicationFacade.sendNotification("SHIP_BUILDING_STARTED", new ShipConstructionPushInformation(entityNumber, id, period), null);
        viewDescription.requestHide(null);
    }

    /// <summary>
    /// Clears the selections and the state together so restoreLastState cannot replay a stale
    /// choice. repositionNow makes the summary table lay itself out again after the summaries are
    /// deactivated.
    /// </summary>
    public void reset()
    {
        mLastShipType = null;
        mLastSize = null;
        mLastCaptain = null;

        stateManager.reset(ResetMode.RESET_CURRENT_AND_HIGHEST_AVAILABLE_STATE);

        collapseAllItemsNow();

        typeSummary.deactivate(false);
        sizeSummary.deactivate(false);
        captainSummmary.deactivate(false);

        summaryHolder.repositionNow = true;
    }

    /// <summary>
    /// Jumps straight to the furthest unlocked step rather than one step forward.
    /// </summary>
    public void advanceState()
    {
        stateManager.currentState = stateManager.highestAvailableState;
    }

    private void onHighestAvailableStateChanged(int currentHighestAvailableState, int previousHighestAvailableState)
    {
        manageVisuals();
    }

    /// <summary>
    /// updateCostItems runs last, so entering COSTS refreshes the cost views and the build buttons.
    /// </summary>
    private void onStateChanged(int currentState, int previousState)
    {
        for (int i = 1; i < activeIndicators.Length; i++)
        {
            activeIndicators[i].enabled = i <= currentState;
        }
        manageVisuals();
        updateCostItems();
    }

    /// <summary>
    /// The captain summary shows from SIZE onward, the size summary only at COSTS, and the summary
    /// area from LEVEL onward.
    /// </summary>
    private void manageVisuals()
    {
        States currentState = (States) stateManager.currentState;
        States higlighestAvailableState = (States) stateManager.highestAvailableState;

        captainSummmary.setActive((currentState > States.LEVEL));
        sizeSummary.setActive((currentState > States.SIZE));

        summaryVisualizer.expandIf((currentState > States.TYPE));

        manageNextButtons(currentState, higlighestAvailableState);
        manageStepsButtons();
    }

    private void manageBuildButtons()
    {
        bool isLocked = !isAffordable(shipCosts.itemViews);

        if (!isLocked)
        {
            buildButtonActive.activate();
            buildButtonLocked.deactivate();
        }
        else
        {
            buildButtonActive.deactivate();
            buildButtonLocked.activate();
        }
    }

    /// <summary>
    /// The early return skips the in-between case of highest at LEVEL and current still at TYPE,
    /// which is what selectType's chained assignment passes through and leaves the buttons as they
    /// were. Otherwise build replaces next at COSTS. Next is active only when a later step is
    /// unlocked: current SIZE with highest COSTS is active, current SIZE with highest SIZE is
    /// locked.
    /// </summary>
    private void manageNextButtons(States currentState, States highestAvailableState)
    {
        if (highestAvailableState > States.TYPE)
        {
            if (highestAvailableState == States.LEVEL && currentState == States.TYPE)
            {
                return;
            }

            if (currentState == States.COSTS)
            {
                buildButton.activate();
                nextButton.deactivate();
            }
            else
            {
                buildButton.deactivate();
                nextButton.activate();
            }

            if (highestAvailableState > currentState)
            {
                nextButtonActive.activate();
                nextButtonLocked.deactivate();
            }
            else
            {
                nextButtonActive.deactivate();
                nextButtonLocked.activate();
            }
        }
        else
        {
            buildButton.deactivate();
            nextButton.activate();
            nextButtonActive.deactivate();
            nextButtonLocked.activate();
        }
    }

    /// <summary>
    /// A step button appears only when that step offers more than one choice; the safe accessors
    /// fall back to the first category or entry when nothing is selected yet.
    /// </summary>
    private void manageStepsButtons()
    {
        stepButtonLevel.SetActive(mConstruction.safeCurrentEntry().entries.Length > 1);
        stepButtonSize.SetActive(mConstruction.safeCurrentEntry().safeCurrentEntry().entries.Length > 1);
        stepButtonHolder.repositionNow = true;
    }

    /// <summary>
    /// collapseNow followed by expand makes the info popup expand again from a collapsed state on
    /// every selection.
    /// </summary>
    private void updateCaptainSummary(ShipConstructionCategoryGVO selectedCaptain)
    {
        captainSummmary.update(selectedCaptain);
        captainInfo.update(selectedCaptain);
        captainInfo.popup.collapseNow();
        captainInfo.popup.expand();
        collapseAllCaptainItemsBut(selectedCaptain);
    }

    private void updateSizeSummary(ShipConstructionEntryGVO selectedSize)
    {
        sizeSummary.update(selectedSize);
        sizeInfo.update(selectedSize);
        sizeInfo.popup.collapseNow();
        sizeInfo.popup.expand();
        collapseAllSizeItemsBut(selectedSize);
    }

    /// <summary>
    /// Items are matched against the selection by reference; null collapses every item and keeps
    /// the info popup closed.
    /// </summary>
    private void collapseAllSizeItemsBut(ShipConstructionEntryGVO selectedSize)
    {
        foreach (ShipSizeItemView shipSize in shipSizes.itemViews)
        {
            shipSize.popup.collapseIf(shipSize.description != selectedSize);
        }

        sizeInfo.popup.collapseNow();
        sizeInfo.popup.expandIf(selectedSize != null);
    }

    private void collapseAllCaptainItemsBut(ShipConstructionCategoryGVO selectedCaptain)
    {
        foreach (ShipCaptainItemView shipCaptain in shipCaptains.itemViews)
        {
            shipCaptain.popup.collapseIf(shipCaptain.description != selectedCaptain);
        }

        captainInfo.popup.collapseNow();
        captainInfo.popup.expandIf(selectedCaptain != null);
    }

    private void hideAllNotProducableCaptainItems()
    {
        foreach (ShipCaptainItemView shipCaptain in shipCaptains.itemViews)
        {
            shipCaptain.setActive(shipCaptain.description.currentEntry.productionItemVO.producible);
        }
    }

    private void collapseAllItemsNow()
    {
        captainInfo.popup.collapseNow();
        sizeInfo.popup.collapseNow();

        foreach (ShipSizeItemView shipSize in shipSizes.itemViews)
        {
            shipSize.popup.collapseNow();
        }

        foreach (ShipCaptainItemView shipCaptain in shipCaptains.itemViews)
        {
            shipCaptain.popup.collapseNow();
        }
    }

    /// <summary>
    /// True only when every cost item reports that it is affordable.
    /// </summary>
    private static bool isAffordable(IEnumerable<CostItemView> costs)
    {
        return costs.all(delegate(CostItemView costItem)
                         {
                             return costItem.isAffordable;
                         });
    }

    /// <summary>
    /// Forces each cost view to refresh, then updates the build buttons from the new affordability.
    /// </summary>
    private void updateCosts()
    {
        foreach (CostItemView costItem in shipCosts.itemViews)
        {
            costItem.commonUpdate(true);
        }
        manageBuildButtons();

    }

    /// <summary>
    /// A missing producer is checked before a busy one; either case shows an advisor and stops
    /// before navigating.
    /// </summary>
    public void onAddButtonPressed(ItemInputResourceGVO resource)
    {
        if (!mediator.navalEngineerExists(resource))
        {
            GameMediator.showAdvisor(PRODUCER_MISSING_TITLE, PRODUCER_MISSING_TEXT, 4, null, string.Empty, string.Empty);
            return;
        }
        if (!canAcquire(resource))
        {
            GameMediator.showAdvisor(PRODUCER_BUSY_TITLE, PRODUCER_BUSY_TEXT, 4, null, string.Empty, string.Empty);
            return;
        }
        mediator.navigateToItemInputResource(resource);
    }

    public bool canAcquire(ItemInputResourceGVO inputResource)
    {
        return mediator.canAcquire(inputResource);
    }
}

/// <summary>
/// Each safe accessor returns the current selection at its level, or else the first element of that
/// level's list, so callers can read a full chain before the user has chosen anything.
/// </summary>
internal static class ShipConstructionGVO_Extensions
{
    public static ShipConstructionTaskGVO safeCurrentEntry(this ShipConstructionGVO construction)
    {
        return construction.currentCategory ?? (ShipConstructionTaskGVO) construction.categories.getInternalList()[0];
    }

    public static ShipConstructionCategoryGVO safeCurrentEntry(this ShipConstructionTaskGVO task)
    {
        return task.currentEntry ?? (ShipConstructionCategoryGVO) task.entries.getInternalList()[0];
    }

    public static ShipConstructionEntryGVO safeShipData(this ShipConstructionGVO construction)
    {
        return construction.safeCurrentEntry().safeShipData();
    }

    public static ShipConstructionEntryGVO safeShipData(this ShipConstructionTaskGVO task)
    {
        return task.safeCurrentEntry().safeShipData();
    }

    public static ShipConstructionEntryGVO safeShipData(this ShipConstructionCategoryGVO category)
    {
        return category.currentEntry ?? (ShipConstructionEntryGVO) category.entries.getInternalList()[0];
    }
}
