/*
 * Runs the island screen: a table of island slots, a two-tab panel holding either a ship list or a
 * list of explored islands, a popup for colonized islands, and hint labels and buttons that lead
 * the player through exploring and colonizing. Start subscribes handlers to the child views'
 * events, and each handler either forwards the action to the IslandScreenMediator fetched by name
 * or changes which panel is shown. Most panel changes go through showIslandListView or
 * showShipList, which first call unselectAllItems to clear selections and hide lists, popup and
 * route wizard, then open a single panel. The selected island, current tab index and label state
 * are shared across handlers, and label visibility is recomputed after each change that can affect
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AOT;
using AOT.Gui;
using AOT.Mediators;
using RalroTix;
using RalroTix.Gui;
using UnityEngine;
using RalroTix.Resources;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.gui.model.vo;



public class IslandScreenView : UiViewBehaviour {

    /// <summary>
    /// Set by onAddRoute just before showRouteWizard, so it holds the ship that a newly created
    /// route is meant for.
    /// </summary>
    public ShipGVO selectedRouteShip;

    
    /// <summary>
    /// Values double as indices into islandShipTabs: SHIPS is 0 and EXPLORED_ISLANDS is 1, so that
    /// array must list the tabs in this order.
    /// </summary>
    public enum IslandShipTabCategories {
        SHIPS,
        EXPLORED_ISLANDS,
    }



    [System.Serializable]
    public class IslandShipTab {
        public GameObject selected;
        public GameObject deselected;
        public GameObject content;

        public void setActive(bool on) {
            selected.SetActive(on);
            deselected.SetActive(!on);
            content.SetActive(on);
        }        
    }

    /// <summary>
    /// Holds which hint label may show; because updateLabelVisibility compares every label against
    /// this single value, at most one label is active at a time.
    /// </summary>
    private enum LabelState {
        NONE,
        COLONIZATION_SHIP,
        DISCOVERY_SHIP,
        COLONIZE_ISLAND,
    }

    
    /// <summary>
    /// Written by selectSlot and selectIsland; read by startColonization and by the COLONIZED case
    /// in showIslandListView.
    /// </summary>
    private IslandGVO mSelectedIsland = null;
    public List<IslandGVO> colonizedIslands = new List<IslandGVO>();
    public float popupOffset = 0.09f;
    /// <summary>
    /// -1 matches no tab, so the first selectIslandShipTab call always switches tabs.
    /// </summary>
    private int mCurrentIslandShipTabCategory = -1;
    private LabelState mCurrentLabelState = LabelState.NONE;


    public ExpanderCollapser expander;
    public IslandPopupView colonizedIslandsPopup;

    /// <summary>
    /// Filled in Start; hideAllPanelButtons iterates it, so calling that before Start throws a
    /// NullReferenceException.
    /// </summary>
    private GameObject[] mPanelButtons;
    public GameObject editRoutesButton;
    public GameObject startExplorationButton;
    public GameObject startColonizationButton;
    public GameObject selectColonizersButton;
    public GameObject backButton;
    public GameObject selectColonizerLabel;
    public GameObject selectDiscovererLabel;
    public GameObject selectIslandLabel;

    public IslandShipTab[] islandShipTabs;

    public IslandSlotTableRoutesView islandSlotTableRoutesView;
    public IslandSlotTableView islandSlotTableView;
    public ShipTableView shipTableView;
    public ExploredIslandTableView exploredIslandTableView;

    public UIDraggablePanel shipDraggablePanel;

    public ExpanderCollapser shipInfoExpander;
    public GameObject shipInfoPopup;
    public UILabel shipInfoLabel;
    public UILabel shipInfoDesc;


    /// <summary>
    /// Handler for islandSlotTableView.onSelectSlot.
    /// </summary>
    void selectSlot(IslandSlotView slot) {
        // While the route wizard is open, its islands step picks the slots.
        if (Pirates.IslandScreen_RouteWizardPage.isShown()) {
            return;
        }

        mSelectedIsland = slot.island;

        // update colonized islands popup only for colonized islands
        if (mSelectedIsland.slotState == IslandScreenDefines.SlotState.COLONIZED) {
            colonizedIslandsPopup.update(mSelectedIsland, canAbandonIsland(mSelectedIsland));
        }

        showIslandListView(mSelectedIsland.slotState);
    }

    /// <summary>
    /// Reads isMainIsland and id from mSelectedIsland but colonizingInProgress from the argument;
    /// both callers assign mSelectedIsland to that same island first. The island currently being
    /// viewed is never abandonable.
    /// </summary>
    private bool canAbandonIsland(IslandGVO island) {
        return !mSelectedIsland.isMainIsland /* island is not main island */ &&
            !island.colonizingInProgress /* island is not in colonization */ &&
                !(com.alvoria.anno.@global.ui.mVisibleIslandId == mSelectedIsland.id) /* current island is not on selected item island */
            ;
    }

    /// <summary>
    /// Handler for selecting an item in the explored-island list. If a slot has the island's
    /// position as its index, selection is handed to the slot table; otherwise the item's colonize
    /// and abandon options are set here.
    /// </summary>
    public void selectIsland(IslandItemView islandItem) {

        mSelectedIsland = islandItem.island;

        islandItem.allowAbandonIsland = canAbandonIsland(islandItem.island);

        IslandSlotView islandSlotView = islandSlotViewFromIslandItemView(islandItem);

        if (null != islandSlotView) {
            islandSlotTableView.selectItem(islandSlotView);
        } else { // hide colonize button
            // Counts as colonizing if this island is already being colonized or the colonize setup
            // is running for any island.
            bool colonizingInProgress = mSelectedIsland.colonizingInProgress || (null != exploredIslandTableView && exploredIslandTableView.colonizeSetupIsActive);
            if (getFirstUnlockedIslandSlot() == null || colonizingInProgress) {
                islandItem.colonizeButton.SetActive(false);
            }
            else {
                islandItem.colonizeButton.SetActive(true);
            }

            if( colonizingInProgress) {
                islandItem.allowAbandonIsland = false;
            }

            islandItem.resizeHeightDependingOnActiveButtons(islandItem.island);
            
            IslandScreenDefines.IslandState islandState =
                islandItem.island.islandState;
            IslandScreenDefines.SlotState slotState =
                slotStateFromIslandState(islandState);

            showIslandListView(slotState);

            islandItem.onSelect();

            // This runs after showIslandListView, whose unselectAllItems hides this button, so
            // setting it earlier would be undone. It appears only for an explored island during
            // colonize setup that is not already being colonized.
            selectColonizersButton.SetActive(
                islandState == IslandScreenDefines.IslandState.EXPLORED &&
                    exploredIslandTableView.colonizeSetupIsActive &&
                    mSelectedIsland != null &&
                    !mSelectedIsland.colonizingInProgress
            );

            // Refreshed because the button just changed, and isLabelActive hides a label while its
            // button is visible.
            updateLabelVisibility();
        }
    }

    /// <summary>
    /// Clears all selections, then opens the panel for the slot state: LOCKED opens nothing,
    /// UNLOCKED opens the explored-islands tab, and COLONIZED opens the popup and highlights routes
    /// for the selected island.
    /// </summary>
    public void showIslandListView(IslandScreenDefines.SlotState state) {

        // Has to come before the switch, since unselectAllItems hides the popup and lists that the
        // switch is about to show.
        unselectAllItems(false);

        switch (state) {
            case IslandScreenDefines.SlotState.LOCKED:
                break;
            case IslandScreenDefines.SlotState.UNLOCKED:
                selectIslandShipTab(IslandShipTabCategories.EXPLORED_ISLANDS);
                exploredIslandTableView.showList();
                break;
            case IslandScreenDefines.SlotState.COLONIZED:
                colonizedIslandsPopup.show();
                islandSlotTableRoutesView.setSelectedIsland(mSelectedIsland.id);
                    break;
        }

        // COLONIZE_ISLAND only when an unlocked slot is chosen during colonize setup; every other
        // case clears the hint.
        LabelState newLabelState = (
            (state == IslandScreenDefines.SlotState.UNLOCKED && exploredIslandTableView.colonizeSetupIsActive)
            ) ? LabelState.COLONIZE_ISLAND : LabelState.NONE;
        setLabelState(newLabelState);
    }

    /// <summary>
    /// A non-null colonization info means a colonization already targets this slot's island, so the
    /// ship doing it is shown instead of starting a new setup.
    /// </summary>
    void onUnlockedSlotClicked(IslandSlotView islandSlotView) {
       ColonizationInfo? colonizationInfo =
            islandScreenMediator.getColonizationInfo(islandSlotView.island);

        if (colonizationInfo != null) {
            ColonizationInfo info = colonizationInfo.Value;
            ShipInfo shipInfo = islandScreenMediator.getShipInfoContaining(info.ship);
            showColonizingShipInfo(shipInfo, info);
        } else {
            startColonizeSetup();
        }
    }

    /// <summary>
    /// The setup is started first so that colonizeSetupIsActive is already true when
    /// showIslandListView picks its label, which gives COLONIZE_ISLAND; that later setLabelState
    /// supersedes the state set by updateDynamicLabelsForShipEditMode.
    /// </summary>
    private void startColonizeSetup() {
        exploredIslandTableView.startColonizeSetup();
        updateDynamicLabelsForShipEditMode();
        showIslandListView(IslandScreenDefines.SlotState.UNLOCKED);
    }

    /// <summary>
    /// Opens the ship list in exploration mode without scrolling it back to the start.
    /// </summary>
    public void discoverNewIsland() {
        hideAllPanelButtons();
        shipTableView.unselectShip();

        showShipList(ShipTableView.ViewMode.EXPLORATION, false);
    }

    void onAbandonIslandClicked(IslandGVO island) {
        islandScreenMediator.abandonOrRejectIsland(island);
        hideAllPanelButtons();

        // The ship list is reopened only if the colonized-islands popup is still showing at this
        // point.
        if (colonizedIslandsPopup.isShown())
        {
            showShipList(ShipTableView.ViewMode.DEFAULT, true);
        }
    }


    /**
     * puts the island into the first unlocked slot, selects that slot
     * and shows the ships available for colonization.
     */
    public void onSelectEmptySlotAndColonize(IslandGVO island) {

        // Returns silently when every slot is locked or taken.
        IslandSlotView slot = getFirstUnlockedIslandSlot();
        if ( slot == null)
            return;

        // Overwrites the slot's island, so selectSlot below reads the slot state of the island
        // passed in; selectColonizers then switches to the colonization ship list even when
        // selectSlot returned early for the route wizard.
        slot.island = island;

        selectSlot(slot);
        selectColonizers();
    }

    /// <summary>
    /// Returns the first slot in table order whose island is UNLOCKED, or null; every slot view
    /// needs a non-null island, since the lambda dereferences it.
    /// </summary>
    public IslandSlotView getFirstUnlockedIslandSlot() {
        return islandSlotTableView.islandSlots.itemViews.FirstOrDefault(
            itemView => itemView.island.slotState == IslandScreenDefines.SlotState.UNLOCKED);
    }

    void onGotoIsland(IslandGVO island) {
        islandScreenMediator.goToIsland(island);
    }


	void onBuyPendingIslandClicked(IslandItemView islandItemView) {
        islandScreenMediator.onPurchasePending(islandItemView.island);
    }

	void onSelectEmptySlotAndColonizeClicked(IslandItemView islandItemView) {
        islandScreenMediator.onSelectEmptySlotAndColonizeClicked(islandItemView.island);
    }

    void onPurchaseClicked(IslandSlotView islandSlotView) {
        islandScreenMediator.onPurchase(islandSlotView.island);
    }

    void onUnlockClicked(IslandSlotView islandSlotView) {
        islandScreenMediator.onUnlock(islandSlotView.island);
    }

    /// <summary>
    /// Linear search matching slotIndex to the island's position; returns null when no slot has
    /// that index.
    /// </summary>
    IslandSlotView islandSlotViewFromIslandItemView(IslandItemView view) {
        foreach (IslandSlotView slotView in islandSlotTableView.islandSlots.itemViews) {
            if (slotView.slotIndex == view.island.position) {                
                return slotView;
            }
        }

        return null;
    }

    /// <summary>
    /// Only COLONIZED maps to COLONIZED; EXPLORED and every other state fall through to UNLOCKED,
    /// so selectIsland opens the explored-islands list for any uncolonized island.
    /// </summary>
    public static IslandScreenDefines.SlotState slotStateFromIslandState(IslandScreenDefines.IslandState state) {
        switch (state) {
            case IslandScreenDefines.IslandState.EXPLORED:
                return IslandScreenDefines.SlotState.UNLOCKED;
            case IslandScreenDefines.IslandState.COLONIZED:
                return IslandScreenDefines.SlotState.COLONIZED;
            default:
                return IslandScreenDefines.SlotState.UNLOCKED;
        }
    }

    public void showRoutesShipList() {
        showDefaultShipList(true);
    }

    /// <summary>
    /// Does nothing while the route wizard is shown.
    /// </summary>
    public void showDefaultShipList(bool scrollBackToStartPosition = true) {
        // when editing routes, do not overwrite
        if (!Pirates.IslandScreen_RouteWizardPage.isShown()) {
            showShipList(ShipTableView.ViewMode.DEFAULT, scrollBackToStartPosition);
        }
    }

    /// <summary>
    /// Order matters: unselectAllItems hides the ship table and route wizard, then the tab and view
    /// mode are set, and the label and button updates read the new viewMode, so they must come
    /// last.
    /// </summary>
    private void showShipList(ShipTableView.ViewMode viewMode, bool scrollBackToStartPosition = true) {

        unselectAllItems(false);
        islandSlotTableView.removeIslandSlotLowLights();
        selectIslandShipTab(IslandShipTabCategories.SHIPS);

        shipTableView.showInViewMode(viewMode, scrollBackToStartPosition);
        updateDynamicLabelsForShipEditMode();
        updateShipPanelButtonsVisibility();
        updateLabelVisibility();
    }

    /// <summary>
    /// Passes true so items are cleared at once rather than deferred.
    /// </summary>
    public void showColonizingShipInfo(ShipInfo colonizer, ColonizationInfo info) {
        unselectAllItems(true);
        selectIslandShipTab(IslandShipTabCategories.SHIPS);
        shipTableView.showColonizingShipInfo(colonizer, info);
    }

    /// <summary>
    /// The default list is shown first because its unselectAllItems would clear a route selection
    /// made before it.
    /// </summary>
    public void shipClickedOnRoute(RouteGVO route) {
        showDefaultShipList();
        shipTableView.selectShipRoute(route);
    }

    public void shipClicked(ShipGVO ship) {
        showDefaultShipList();
        shipTableView.selectShipRoute(ship);
    }

    public void buildColonizerShip() {
        islandScreenMediator.launchShipBuilder(ShipBuilderView.ShipType.COLONIZE);
    }

    public void buildExplorationShip() {
        islandScreenMediator.launchShipBuilder(ShipBuilderView.ShipType.EXPLORE);
    }

    void onSelectedShipChanged() {
        updateShipPanelButtonsVisibility();
    }

    void onDestroyShip(AvailableShipView shipView) {
        islandScreenMediator.onDestroyShipClicked(shipView.shipInfo);
    }

    void onDeleteRoute(ShipRouteView routeView) {
        islandScreenMediator.onDeleteRouteClicked(routeView.shipInfo.route);
    }

    void onDeleteTask(AvailableShipView shipView)
    {
        islandScreenMediator.onDeleteTaskClicked(shipView.shipInfo);
    }

    void onAddRoute(AvailableShipView routeView)
    {
        // create a new route with the currently selected ship
        selectedRouteShip = routeView.shipInfo.ship;
        showRouteWizard();
    }

    void onStartTrade(AvailableShipView shipView) {
        // A null shipView sends a null ship to startTrading.
        ShipGVO ship = null;
        if (shipView != null) {
            ship = shipView.shipInfo.ship;
        }
        islandScreenMediator.startTrading(ship);
    }
    
    
    /// <summary>
    /// A ship qualifies only if one is selected and it is anchored. Example: an anchored ship
    /// selected in EXPLORATION mode shows startExplorationButton and hides startColonizationButton,
    /// and the discovery label then hides because its button is active.
    /// </summary>
    private void updateShipPanelButtonsVisibility() {
		bool shipCanExplorePiratesOrColonize = shipTableView.isShipSelected() && shipTableView.selectedShip.shipInfo.ship.anchored;

		startColonizationButton.SetActive(
            shipTableView.viewMode == ShipTableView.ViewMode.COLONIZATION && shipCanExplorePiratesOrColonize);
        startExplorationButton.SetActive(
            shipTableView.viewMode == ShipTableView.ViewMode.EXPLORATION && shipCanExplorePiratesOrColonize);
        updateLabelVisibility();
    }

    /// <summary>
    /// EXPLORATION maps to DISCOVERY_SHIP, COLONIZATION to COLONIZATION_SHIP, and any other mode to
    /// NONE.
    /// </summary>
    private void updateDynamicLabelsForShipEditMode() {
        LabelState newState = LabelState.NONE;
        switch (shipTableView.viewMode) {
            case ShipTableView.ViewMode.EXPLORATION:
                newState = LabelState.DISCOVERY_SHIP;
                break;
            case ShipTableView.ViewMode.COLONIZATION:
                newState = LabelState.COLONIZATION_SHIP;
                break;
        }

        setLabelState(newState);
    }

    /// <summary>
    /// Looked up by name from the facade on every access rather than cached.
    /// </summary>
    private AOT.Mediators.IslandScreenMediator islandScreenMediator {
        get {
            return (AOT.Mediators.IslandScreenMediator)facade.retrieveMediator(
                "IslandScreenMediator");
        }
    }


    public override void show() {
        expander.expand();

        // Copied from the mediator on each show, so the ship table sees the current island's build
        // permission.
        shipTableView.canBuildShipOnCurrentIsland = islandScreenMediator.canBuildShipOnCurrentIsland;
        shipTableView.scrollBackToStartPosition();
    }

    public override void hide() {
        unselectAllItems(true);
        expander.collapse();
    }

    public void Start() {
        // Scales the slot table on phones only; other platforms keep whatever scale the scene
        // sets.
        if(PlatformIndicator.isPhone())
        {
            
            // The screen size is read here, so this measurement does not depend on a camera being
            // current when Start runs.
            float screenWidth = Screen.width;
            float screenHeight = Screen.height;

            float screenRatio = screenWidth / screenHeight;
            // The cast truncates, so the ratio becomes its first decimal digit times ten:
            // 1920x1280 gives 1.5 and 15, so the table is scaled to 0.9, while 1920x1080 gives
            // 1.77 and 17, so it stays at 1.0.
            int uiNumber = (int)(screenRatio * 10.0f);
            if(uiNumber == 15)
            {
                islandSlotTableView.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            }
            else
            {
                islandSlotTableView.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }
        }

		// Handlers are attached before the tables are initialized and the panel buttons collected.
		shipDraggablePanel.onDragStarted += onShipDraggablePanelStarted;
        expander.expanderCollapser.invokeOnExpand += onExpanded;

		initializeIslandSlotTable();
        initializeShipTable();
        initializeExploredIslandTable();
        initializeColonizedIslandsPopup();
        
        mPanelButtons = new GameObject[]{
            editRoutesButton,
            startExplorationButton,
            startColonizationButton,
            selectColonizersButton
        };

        initializeFog();
    }

    void onShipDraggablePanelStarted() {
        islandScreenMediator.onShipDraggablePanelStarted();
    }

    void onExpanded() {
        // scroll to top in list of ships when this island screen is expanded on first open
        showDefaultShipList();
    }

    void initializeIslandSlotTable() {
        islandSlotTableView.onSelectSlot += selectSlot;
        islandSlotTableView.onUnlock += onUnlockClicked;
        islandSlotTableView.onPurchase += onPurchaseClicked;
        islandSlotTableView.onUnlockedSlotSelect += onUnlockedSlotClicked;
        // Clicking a ship on the slot table keeps the list's scroll position.
        islandSlotTableView.onShipSelect += () => {
            showDefaultShipList(false);
        };
        islandSlotTableView.onGotoIsland += delegate(IslandSlotView islandSlot) {
            onGotoIsland(islandSlot.island);
        };
        // Gives the routes view a back-reference, which it can use to call this view's public
        // members.
        islandSlotTableRoutesView.setIslandScreenView(this);
    }

    void initializeShipTable() {
        shipTableView.setup();

        shipTableView.onShipSelectionChanged += onSelectedShipChanged;
        shipTableView.onDestroyShip += onDestroyShip;
        shipTableView.onDeleteRoute += onDeleteRoute;
        shipTableView.onDeleteTask += onDeleteTask;
        shipTableView.onAddRoute += onAddRoute;
        shipTableView.onStartExploration += startExploration;
        shipTableView.onStartTrade += onStartTrade;
    }

    void initializeExploredIslandTable() {
        exploredIslandTableView.onAbandonIsland += delegate(IslandItemView islandItemView) {
            onAbandonIslandClicked(islandItemView.island);
        };
        exploredIslandTableView.onSelectItem += selectIsland;
        exploredIslandTableView.onBuyPendingIsland += onBuyPendingIslandClicked;
        exploredIslandTableView.onSelectEmptySlotAndColonize += onSelectEmptySlotAndColonizeClicked;
        
    }

    void initializeColonizedIslandsPopup() {
        colonizedIslandsPopup.onAbandonIsland += onAbandonIslandClicked;
        colonizedIslandsPopup.onGotoIsland += onGotoIsland;
    }

    void initializeFog() {
        // The fog component is optional; when it is absent, no back-reference is set.
        IslandScreenPanelFog fog = islandSlotTableRoutesView.gameObject.GetComponent<IslandScreenPanelFog>();

        if (fog != null) {
            fog.setIslandScreenView(this);
        }
    }

    /// <summary>
    /// Passes all islands to the slot table, then rebuilds colonizedIslands from entries that are
    /// IslandGVO with slot state COLONIZED; entries of any other type are dropped.
    /// </summary>
    public void setIslands(mx.collections.ArrayList islandList) {
        islandSlotTableView.setIslands(islandList);
        colonizedIslands = RalroTix.F.toList(
            RalroTix.F.where(RalroTix.F.ofType<IslandGVO>(islandList.getInternalList()), island => {
                return island.slotState == IslandScreenDefines.SlotState.COLONIZED;
            })
        );
        // The route permission and labels are refreshed here, since a change in islands can alter
        // them.
        shipTableView.canAddRoute = islandScreenMediator.canAddRoute;
        updateDynamicLabelsForShipEditMode();
    }



	public void setExploredIslands(mx.collections.ArrayCollection islandList) {
        exploredIslandTableView.setIslands(islandList);
        updateLabelVisibility();
    }

    /// <summary>
    /// The ship table is updated first so that hasShipsOfActiveType is current when
    /// updateLabelVisibility reads it.
    /// </summary>
    public void setShips(List<ShipInfo> shipInfos) {
        shipTableView.setShips(shipInfos);
        islandSlotTableView.updateShips();
        islandSlotTableRoutesView.updateRoutes(shipInfos);
        updateLabelVisibility();
        shipTableView.updateAvailableShipColonizeButtonVisibility();
    }

    public void setColonizationInfo(List<ColonizationInfo> colonizingInfos) {
        shipTableView.setColonizationInfo(colonizingInfos);
    }




    /// <summary>
    /// unselectAllItems requests that the wizard hide and shows the back button, so it must run
    /// before the back button is hidden and the wizard is shown; the reverse order would close the
    /// wizard again.
    /// </summary>
    public void showRouteWizard() {
        unselectAllItems(false);
        backButton.SetActive(false);
        Pirates.IslandScreen_RouteWizardPage.requestShow(this);
    }

    /// <summary>
    /// Shows the back button again and returns to the default ship list, scrolled to the start.
    /// </summary>
    public void disableRouteWizard()
    {
        backButton.SetActive(true);
        showShipList(ShipTableView.ViewMode.DEFAULT, true);
    }




	/// <summary>
	/// Returns early only when the tab is already current in plain mode, meaning no colonize setup
	/// and the ship table in DEFAULT mode; otherwise the setup is stopped and the tab reopened. For
	/// SHIPS, showShipList already selects the tab, so the final call does nothing.
	/// </summary>
	public void selectIslandShipTabAndReset(IslandShipTabCategories tabCategory) {
        bool usingShipTableInDefaultViewMode =
            !exploredIslandTableView.colonizeSetupIsActive &&
                shipTableView.viewMode == ShipTableView.ViewMode.DEFAULT;
        int categoryValue = (int)tabCategory;
        if (usingShipTableInDefaultViewMode &&
                mCurrentIslandShipTabCategory == categoryValue) {
            return;
        }

        exploredIslandTableView.stopColonizeSetup();

        switch (tabCategory) {
            case IslandShipTabCategories.SHIPS:
                showShipList(ShipTableView.ViewMode.DEFAULT);
                break;
            case IslandShipTabCategories.EXPLORED_ISLANDS:
                // Resets the ship table's mode for the explored-islands tab so no exploration or
                // colonization hint carries over.
                shipTableView.setViewMode(ShipTableView.ViewMode.DEFAULT, false);
                updateDynamicLabelsForShipEditMode();
                break;
        }

        selectIslandShipTab(tabCategory);
    }

    private void selectIslandShipTab(IslandShipTabCategories tabCategory) {
        int categoryValue = (int)tabCategory;
        // Re-selecting the current tab is ignored, so list selections survive it.
        if (mCurrentIslandShipTabCategory == categoryValue) {
            return;
        }

        unselectListItems(true);

        mCurrentIslandShipTabCategory = categoryValue;

        // islandShipTabs needs entries at indices 0 and 1; exactly the matching tab is turned on
        // and the other off.
        for (int i = 0; i <= (int)IslandShipTabCategories.EXPLORED_ISLANDS; i++) {
            islandShipTabs[i].setActive(i == categoryValue);
        }
    }

    private void setLabelState(LabelState state) {
        mCurrentLabelState = state;
        updateLabelVisibility();
    }

    private void updateLabelVisibility() {
        // pseudo selection of a single label being active at the same time - as
        // this would otherwise be > 3 booleans combinatorial complexity
        selectIslandLabel.SetActive(isLabelActive(
            LabelState.COLONIZE_ISLAND, selectColonizersButton, exploredIslandTableView.hasExploredIslands));
        selectDiscovererLabel.SetActive(isLabelActive(
            LabelState.DISCOVERY_SHIP, startExplorationButton, shipTableView.hasShipsOfActiveType));
        selectColonizerLabel.SetActive(isLabelActive(
            LabelState.COLONIZATION_SHIP, startColonizationButton, shipTableView.hasShipsOfActiveType));
    }

    /// <summary>
    /// Example: in state COLONIZATION_SHIP, with startColonizationButton hidden and ships of the
    /// active type available, the colonizer label shows; selecting an anchored ship activates the
    /// button and hides the label.
    /// </summary>
    private bool isLabelActive(LabelState state, GameObject button, bool hasItemsToSelect) {
        return state == mCurrentLabelState && !button.activeSelf && hasItemsToSelect;
    }

    /// <summary>
    /// True while either colonization hint or the start-colonization button is visible; the
    /// discovery label is not counted.
    /// </summary>
    public bool isColonizationWizardActive() {
        return selectIslandLabel.activeSelf || selectColonizerLabel.activeSelf ||
            startColonizationButton.activeSelf;
    }

    public void startExploration() {
        // Without a selected ship nothing happens; after the request, the default list is shown
        // without scrolling.
        if (shipTableView.isShipSelected()) {
            islandScreenMediator.onStartExploration(shipTableView.selectedShip.shipInfo.ship);
            showShipList(ShipTableView.ViewMode.DEFAULT, false);
        }
    }

    public void selectColonizers() {
        showShipList(ShipTableView.ViewMode.COLONIZATION, false);
    }

    public void startColonization() {
        // Needs both a selected island and a selected ship, otherwise nothing happens.
        if ((mSelectedIsland != null) && shipTableView.isShipSelected()) {
            islandScreenMediator.onStartColonization(mSelectedIsland, shipTableView.selectedShip.shipInfo.ship);
            showShipList(ShipTableView.ViewMode.DEFAULT, false);
        }
    }

	public void editRoute() {
        
    }

    private void hideAllPanelButtons() {
        foreach (GameObject button in mPanelButtons) {
            button.SetActive(false);
        }
    }





	/// <summary>
	/// now is forwarded to the slot table and the list views. It also deselects the ship, so the
	/// panel buttons and labels are recomputed at the end.
	/// </summary>
	private void unselectAllItems(bool now) {
        islandSlotTableView.unselectAllItems(now);
        unselectListItems(now);
        exploredIslandTableView.exploredIslands.hide();
        colonizedIslandsPopup.hide();
        islandSlotTableRoutesView.setSelectedIsland(-1);
        shipTableView.unselectShip();
        shipTableView.hide();
        Pirates.IslandScreen_RouteWizardPage.requestHide(null);
        backButton.SetActive(true);
        islandSlotTableView.showInfo();
        selectColonizersButton.SetActive(false);
        updateShipPanelButtonsVisibility();
        updateLabelVisibility();
    }

    private void unselectListItems(bool now) {
        exploredIslandTableView.unselectListItems(now);
        shipTableView.unselectListItems(now);
    }

    public void onGotoCurrentlyLoadedIsland() {
        islandScreenMediator.closeIslandScreen(false);
    }

    /// <summary>
    /// Returns false when the slot table returns no slot view for idx.
    /// </summary>
    public bool isSlotInFog(int idx){
        bool retVal = false;

        IslandSlotView islandSlotView = islandSlotTableView.getIslandSlotView(idx);
        if (islandSlotView != null) {
            retVal = islandSlotView.island.isInFog;
        }

        return retVal;
    }
}
