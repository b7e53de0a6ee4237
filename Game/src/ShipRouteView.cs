/*
 * Shows one ship as a list entry and, when the ship has a route, that route's details. The details
 * are the names, the port icons, up to four goods in each direction and a ship marker that moves
 * between two island icons. update and updateWithoutDeactivating fill every widget from a
 * ShipInfo, and onTimerEvent reruns the progress and ETA refresh on each tick. Selection goes
 * through the parent ShipTableView. select asks the parent to select this entry, onSelect
 * schedules a delayed expand, and onDeselect and onDeselectNow collapse it. onRouteSelected and
 * onRouteUnselected keep isSelected and selectedRouteId in step and recolor the background. The
 * stopping state lives on the ship's transfer-goods task, not in this view.
 */
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.item;
using com.alvoria.anno.task;
using RalroTix;
using UnityEngine;

using com.alvoria.anno.ship;
using RalroTix.Logging;

public class ShipRouteView : ShipView {
    /// <summary>
    /// Used both as the delay before the deferred expand in highlight and as the delay before panel
    /// restriction is turned back on after a press.
    /// </summary>
    public const float HIGHLIGHT_DELAY_SECONDS = 0.25f;
    public UILabel shipTitle;
    public UILabel routeName;
    public UILabel[] shipNameLabels;
    public IconHolder shipIcon;
    public IconHolder shipTypeIcon;
    public IconHolder departureIcon;
    public IconHolder destinationIcon;
    public ClippedMeshBase shipIconClippedMesh;
    public ClippedMeshBase shipTypeClippedMesh;
    public ClippedMeshBase departureIconClippedMesh;
    public ClippedMeshBase destinationIconClippedMesh;
    public UISprite backgroundSprite;
    public Color colorBackgroundSelected;
    public Color colorBackground;
    public UITable routeInfoTable;
    public GameObject contentEnableRoute;
    public GameObject contentEnableProgress;
    public UILabel departureNameLabel;
    public UILabel destinationNameLabel;
    public CargoItemHolder departureCargo;
    public CargoItemHolder destinationCargo;
    public SharedShipFunctionality.ETAUpdater etaUpdater;
    public ExpanderCollapser expanderCollapser;
    public ButtonDragPanelContentFocus focus;
    public GameObject routeDeletionLabel;
    public UILabel remainingTimeLabel;
    public IconHolder islandStartIcon;
    public IconHolder islandEndIcon;
    public IconHolder islandShipIcon;
    public Vector3 islandShipIconStartPosition;
    public Vector3 islandShipIconEndPosition;

    /// <summary>
    /// Found in setup, so setup must run before press, release or onRouteSelected touch its
    /// restrictWithinPanel flag.
    /// </summary>
    private UIDraggablePanel mDragPanel;
    /// <summary>
    /// The last state for which the island icons were set, so updateRouteProgress swaps icons only
    /// when the state changes; it starts at the enum's default value.
    /// </summary>
    private ShipTransportProgress.ShipTransportState mCurrentShipTransportState;

    //A local cache for which route is selected, to handle dataLoads that would otherwise deselect a route
    private int selectedRouteId = -1;

    /// <summary>
    /// A closed, non-generic subclass marked serializable so the two cargo holders can be assigned
    /// as inspector fields.
    /// </summary>
    [System.Serializable]
    public class CargoItemHolder : ItemHolder<CostItemView, MarketHouseItemGVO> {
    }

    /// <summary>
    /// A taskId of -1 means the ship has no task.
    /// </summary>
    private bool hasTask {
        get {
            return ship.taskId != -1;
        }
    }

    public RouteGVO route {
        get {
            return shipInfo.route;
        }
    }

    /// <summary>
    /// Resolved through the item controller on every access; the result is not cached.
    /// </summary>
    private ShipTableView parent {
        get {
            return itemController.getParent<ShipTableView>();
        }
    }

    /// <summary>
    /// Cancels both pending Invoke callbacks so neither fires after the view is destroyed.
    /// </summary>
    public override void destroy() {
        base.destroy();
        CancelInvoke("restrictWithinPanelAfterDelay");
        CancelInvoke("deferredHighLight");
    }

    /// <summary>
    /// While route content is shown, the expander's state decides; otherwise the selection state
    /// stands in for it.
    /// </summary>
    protected override bool isExpanded {
        get {
            return contentEnableRoute.activeSelf ? expanderCollapser.isExpanded() : isSelected;
        }
    }

    public bool hasRouteAssigned {
        get { return shipInfo != null && null != shipInfo.route; }
    }

    public bool isSelected {
        get;
        private set;
    }

    public string pendingColonizedIslandName {
        get; set;
    }

    /// <summary>
    /// Disabling the object drops the selection, so a re-enabled entry does not come back marked
    /// selected.
    /// </summary>
    public void OnDisable() {
        onRouteUnselected();
    }


    public override void setup() {
        base.setup();
        mDragPanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
        // The ETA updater calls updateETA on this view by name.
        etaUpdater.setup(this, "updateETA");
        // Each time a cargo table repositions, the clipping offsets are reapplied to its current
        // item views: -16 for departure and -40 for destination.
        departureCargo.itemTable.onReposition += onDepartureReposition;
        destinationCargo.itemTable.onReposition += onDestinationReposition;
    }

    private void onDepartureReposition() {
        refreshCargoIconsClippingOffset(departureCargo, -16.0f);
    }

    private void onDestinationReposition() {
        refreshCargoIconsClippingOffset(destinationCargo, -40.0f);
    }

    /// <summary>
    /// Sets the y base offset of each item's clipped mesh and refreshes it; items without a clipped
    /// mesh are skipped.
    /// </summary>
    private void refreshCargoIconsClippingOffset(CargoItemHolder cargoHolder, float offset) {
        foreach (CostItemView costItemView in cargoHolder.itemViews) {
            ClippedMeshBase clippedMesh = costItemView.iconClippedMesh;
            if (clippedMesh != null) {
                clippedMesh.baseOffset.y = offset;
                clippedMesh.refreshState();
            }
        }
    }

    public override void update(ShipInfo shipInfo) {
        // True only when both the old and the new ShipInfo carry routes and their ids differ, so
        // it must be computed before updateWithoutDeactivating replaces this.shipInfo. For
        // example, old route 3 and new route 5 give true; an old route of null gives false.
        bool differentRoute = shipInfo != null
                           && shipInfo.route != null
                           && this.shipInfo != null
                           && this.shipInfo.route != null
                           && (this.shipInfo == null
                           || this.shipInfo.route.id != shipInfo.route.id);

        updateWithoutDeactivating(shipInfo);
        this.activate(true, false);

        // Collapses at once and clears the selection, so the expanded state of the old route does
        // not carry over to the new one.
        if (differentRoute) {
            unhighlightNow();
        }
    }

    public override void updateWithoutDeactivating(ShipInfo shipInfo) {
        this.shipInfo = shipInfo;
        setNameAndSortItem(ship.name);
        shipIcon.setIcon(com.alvoria.anno.go.Ship.getShipIconPrefab(ship.size));
        Prefab typeIconPrefab = ship.typeIconPrefab();
        if (typeIconPrefab != null) {
            shipTypeIcon.setIcon(typeIconPrefab);
        }

        shipIconClippedMesh.refreshState();
        shipTypeClippedMesh.refreshState();

        // The allowed-action flags are not recomputed while the ship's trade is stopping.
        if (!mIsTaskStopping) {
            updateAllowedFlags();
        }

        // If the data now carries a route other than the one cached at selection time, the
        // selection is dropped; a null route leaves it as it is.
        if (isSelected && shipInfo.route != null && selectedRouteId != shipInfo.route.id) {
            onRouteUnselected();
        }

        updateRouteProgress();

        fillShipItems(shipInfo.ship);
        // With no ship items, setItems is not called, so the buff holder keeps what it had before.
        if (shipItems.Count > 0) {
            buffHolder.setItems(shipItems);
        }

        etaUpdater.etaLabel.text = SharedShipListItemFunctionality.getTotalTravelTimeOrEmptyString(shipInfo.route, false);
        if (shipInfo.route != null) {
            setNameAndSortItem(ship.name);
            setTitle(ship.name);
            setRouteName(route.name);
            setPortIcon(departureIcon, (IslandScreenDefines.IslandSize)route.startIsland.size);
            departureIconClippedMesh.refreshState();
            setPortIcon(destinationIcon, (IslandScreenDefines.IslandSize)route.targetIsland.size);
            destinationIconClippedMesh.refreshState();
            // Only the first four goods in each direction are shown.
            departureCargo.setItems(route.sendGoods.getInternalList().take(4).toList());
            destinationCargo.setItems(route.returnGoods.getInternalList().take(4).toList());
            departureNameLabel.text = LocaManager.instance.getOptionalLocalizedIslandName(route.startIsland.name);
            destinationNameLabel.text = LocaManager.instance.getOptionalLocalizedIslandName(route.targetIsland.name);
        } else {
            setTitle(ship.name);
            setRouteName(string.Empty);
            setLine1(SharedShipListItemFunctionality.getFirstLine(shipInfo));
            setLine2(SharedShipListItemFunctionality.getSecondLine(shipInfo));
        }
        updateRouteContentVisibility();

        // The buff display shows only for a ship that can transport, trade, explore or
        // treasure-hunt, and only when at least one buff item is active.
        buffDisplay.SetActive(
            (ship.canTransport || ship.canTrade || ship.canExplore || ship.canTreasureHunt) &&
                buffHolder.getNumActiveItems() > 0);
    }

    /// <summary>
    /// The route and progress content is hidden when there is no route or the trade is stopping.
    /// The deletion label shows only while stopping and expanded. Nothing changes when shipInfo is
    /// null.
    /// </summary>
    private void updateRouteContentVisibility() {
        if (shipInfo != null) {
            contentEnableProgress.SetActive(shipInfo.route != null && !mIsTaskStopping);
            contentEnableRoute.SetActive(shipInfo.route != null && !mIsTaskStopping);
            routeDeletionLabel.SetActive(mIsTaskStopping && isExpanded);
        }
    }

    /// <summary>
    /// Not stored here. The getter reads the stopping flag of the ship's current
    /// TaskShipTransferGoodsVO and gives false for any other task or no task. The setter writes
    /// that flag and does nothing for other task types. Both need a non-null shipInfo.
    /// </summary>
    private bool mIsTaskStopping {
        get {
            bool isStopping = false;
            GenericShipTaskVO taskForShip = ShipController.getTaskForShip(shipInfo.ship.id);
            if (taskForShip is TaskShipTransferGoodsVO) {
                TaskShipTransferGoodsVO shipTransferGoodsVO = taskForShip as TaskShipTransferGoodsVO;
                isStopping = shipTransferGoodsVO.trade.stopping;
            }
            return isStopping;
        }
        set {
            GenericShipTaskVO taskForShip = ShipController.getTaskForShip(shipInfo.ship.id);
            if (taskForShip is TaskShipTransferGoodsVO) {
                TaskShipTransferGoodsVO shipTransferGoodsVO = taskForShip as TaskShipTransferGoodsVO;
                shipTransferGoodsVO.trade.stopping = value;
            }
        }
    }

    /// <summary>
    /// Does nothing without a route. Otherwise it gets the transport state, sets the island icons
    /// when the state changes, and places the ship icon by interpolating between the two configured
    /// positions.
    /// </summary>
    private void updateRouteProgress() {
        if (shipInfo.route != null) {
            ShipTransportProgress.ShipTransportState shipTransportState =
                SharedShipListItemFunctionality.getShipTransportState(ship, route, ShipController.getTaskForShip(ship.id) as TaskShipTransferGoodsVO);

            // Leaving the harbor shows pier to start island; returning shows island to pier; any
            // other state shows start island to target island.
            if (mCurrentShipTransportState != shipTransportState) {
                mCurrentShipTransportState = shipTransportState;
                switch (shipTransportState) {
                    case ShipTransportProgress.ShipTransportState.MOVE_FROM_HARBOR_TO_START_ISLAND: {
                        islandStartIcon.setIcon("pier");
                        islandEndIcon.setIcon(IslandScreenDefines.islandIconPrefabs[shipInfo.route.startIsland.size]);
                        break;
                    }
                    case ShipTransportProgress.ShipTransportState.MOVE_TO_HARBOR_FROM_TARGET_ISLAND: {
                        islandStartIcon.setIcon(IslandScreenDefines.islandIconPrefabs[shipInfo.route.targetIsland.size]);
                        islandEndIcon.setIcon("pier");
                        break;
                    }
                    case ShipTransportProgress.ShipTransportState.MOVE_TO_HARBOR_FROM_START_ISLAND: {
                        islandStartIcon.setIcon(IslandScreenDefines.islandIconPrefabs[shipInfo.route.startIsland.size]);
                        islandEndIcon.setIcon("pier");
                        break;
                    }
                    default: {
                        islandStartIcon.setIcon(IslandScreenDefines.islandIconPrefabs[shipInfo.route.startIsland.size]);
                        islandEndIcon.setIcon(IslandScreenDefines.islandIconPrefabs[shipInfo.route.targetIsland.size]);
                        break;
                    }
                }
            }

            if (shipTransportState != ShipTransportProgress.ShipTransportState.IN_HARBOR
                && shipTransportState != ShipTransportProgress.ShipTransportState.UNDEFINED) {
                Vector3 scale = islandShipIcon.icon.transform.localScale;
                double remainingOneWay = 0.0f;

                // With a positive taskTime, the remaining time comes from the looped time of the
                // task; if that task is missing it stays 0, which gives progress 1. Otherwise it
                // comes from the route time.
                if (ship.taskTime > 0) {
                    GenericShipTaskVO task = ShipController.getTaskForShip(route.ship.id);
                    if (task != null) {
                        remainingOneWay = SharedShipListItemFunctionality.getLoopedTaskTime(task, SharedShipListItemFunctionality.getCurrentTime());
                    }
                } else {
                    remainingOneWay = SharedShipListItemFunctionality.getRouteTime(shipInfo.route, SharedShipListItemFunctionality.getCurrentTime());
                }

                // When leaving the harbor, the remaining time is travelTime × (1 − state
                // progress); for example, travelTime 100 and state progress 0.3 give 70.
                if (shipTransportState == ShipTransportProgress.ShipTransportState.MOVE_FROM_HARBOR_TO_START_ISLAND) {
                    GenericShipTaskVO task = ShipController.getTaskForShip(route.ship.id);
                    if (task != null) {
                        remainingOneWay = ship.travelTime - getTaskStateProgress(task, SharedShipListItemFunctionality.getCurrentTime()) * ship.travelTime;
                    }
                }

                int travelTime = ship.travelTime;
                // Progress is the completed share of travelTime, clamped to 0..1; for example, 70
                // remaining out of 100 gives 0.3.
                float progress = (float) (1.0 - remainingOneWay / travelTime);
                progress = Mathf.Clamp(progress, 0.0f, 1.0f);
                // Heading back to the start island, progress is mirrored and the icon flipped, so
                // 0.3 becomes 0.7 and the marker moves from the end position toward the start.
                if (shipTransportState == ShipTransportProgress.ShipTransportState.MOVE_TO_START_ISLAND) {
                    progress = 1f - progress;
                    scale.x = -1;
                } else {
                    scale.x = 1;
                }

                // Linear interpolation: start + (end − start) × progress.
                Vector3 lerped = (islandShipIconEndPosition - islandShipIconStartPosition) * progress + islandShipIconStartPosition;
                islandShipIcon.icon.transform.localPosition = lerped;
                islandShipIcon.icon.transform.localScale = scale;

                // Remaining seconds become milliseconds, so 70.5 becomes 70500; zero or less
                // clears the label.
                int remainingOneWayMS = (int) (remainingOneWay * 1000);
                if (remainingOneWayMS > 0) {
                    remainingTimeLabel.text = LocaExtensions.asIntDurationFromMs(remainingOneWayMS, 0);
                } else {
                    remainingTimeLabel.text = string.Empty;
                }
            } else {
                // In the harbor or in an undefined state, the icon snaps to whichever route island
                // is nearest; if it is neither island, the position is left unchanged.
                int shipLocation = SharedShipListItemFunctionality.getNearestIslandId(ship);
                if (shipLocation == route.startIsland.id) {
                    islandShipIcon.icon.transform.localPosition = islandShipIconStartPosition;
                } else if (shipLocation == route.targetIsland.id) {
                    islandShipIcon.icon.transform.localPosition = islandShipIconEndPosition;
                }
                remainingTimeLabel.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Gives the elapsed share of the task's current state, from 0 to 1. For example, a start of
    /// 100, a duration of 20 and a time of 105 give 0.25. It gives 0 for a null task or a state not
    /// yet started, and 1 once the elapsed time reaches the duration.
    /// </summary>
    private float getTaskStateProgress(BaseGenericTaskVO task, float currentTime) {
        if (task == null || task.stateStartTime >= currentTime) {
            return 0;
        }
        double elapsedTime = currentTime - task.stateStartTime;
        if (elapsedTime >= task.stateDuration) {
            return 1;
        }
        return (float) (elapsedTime / task.stateDuration);
    }

    /// <summary>
    /// The ETA label refreshes only while expanded and with a task; route progress refreshes on
    /// every tick while shipInfo is set.
    /// </summary>
    protected override void onTimerEvent() {
        base.onTimerEvent();

        if (shipInfo != null) {
            if (expanderCollapser.isExpanded()) {
                if (SharedShipListItemFunctionality.hasTask(shipInfo)) {
                    etaUpdater.etaLabel.text = SharedShipListItemFunctionality.getTotalTravelTimeOrEmptyString(shipInfo.route, false);
                }
            }
            updateRouteProgress();
        }
    }

    public void updateETA() {
        etaUpdater.updateETA();
    }

    /// <summary>
    /// Panel restriction is off during a press and comes back on after the delay or on release,
    /// whichever comes first; onSelect and onDeselect cancel the delayed re-enable.
    /// </summary>
    public void press() {
        mDragPanel.restrictWithinPanel = false;
        Invoke("restrictWithinPanelAfterDelay", HIGHLIGHT_DELAY_SECONDS);
    }

    private void restrictWithinPanelAfterDelay() {
        mDragPanel.restrictWithinPanel = true;
    }

    public void release() {
        mDragPanel.restrictWithinPanel = true;
    }

    /// <summary>
    /// When not selected, asks the parent to select this entry. When already selected, it only
    /// collapses and isSelected stays true.
    /// </summary>
    public void select() {
        if (!isSelected) {
            itemController.getParent<ShipTableView>().nullCheckedSelectItem(this);
        } else {
            unhighlight();
        }
    }

    public override void onSelect() {
        CancelInvoke("restrictWithinPanelAfterDelay");
        // Expansion is deferred by HIGHLIGHT_DELAY_SECONDS through deferredHighLight.
        highlight();
    }

    public override void onDeselect() {
        CancelInvoke("restrictWithinPanelAfterDelay");
        CancelInvoke("deferredHighLight");
        unhighlight();
    }

    /// <summary>
    /// Unlike onDeselect, collapses without animation and also clears the route selection.
    /// </summary>
    public override void onDeselectNow() {
        CancelInvoke("restrictWithinPanelAfterDelay");
        CancelInvoke("deferredHighLight");
        unhighlightNow();
    }

    /// <summary>
    /// routeInfoTable is repositioned only while the route content is hidden.
    /// </summary>
    private void unhighlight() {
        expanderCollapser.collapse();

        updateLines();
        if (!contentEnableRoute.activeSelf) {
            routeInfoTable.Reposition();
        }
    }

    private void unhighlightNow() {
        expanderCollapser.collapseNow();

        updateLines();
        onRouteUnselected();
        if (!contentEnableRoute.activeSelf) {
            routeInfoTable.Reposition();
        }
    }

    private void highlight() {
        Invoke("deferredHighLight", HIGHLIGHT_DELAY_SECONDS);
    }

    /// <summary>
    /// Latched once backgroundSprite is found null, so updateColors writes its log at most once per
    /// view and stops trying.
    /// </summary>
    private bool updateColorsbackgroundSpriteIsNull = false;

    /// <summary>
    /// Recomputes the flags unless stopping, then expands and repositions. Focus triggers only when
    /// the drag panel is not pressed.
    /// </summary>
    private void deferredHighLight() {
        if (!mIsTaskStopping) {
            updateAllowedFlags();
        }
        updateLines();
        expanderCollapser.expand();
        routeInfoTable.Reposition();

        if (!mDragPanel.isPressed) {
            focus.trigger();
        }
    }

    private void updateColors() {
        if (updateColorsbackgroundSpriteIsNull) {
            return;
        }

        if (backgroundSprite == null) {
            string routeNameText = "<unused>";
            if (routeName != null) {
                routeNameText = routeName.text;
            }

            string shipTitleText = "<unused>";
            if (shipTitle != null) {
                shipTitleText = shipTitle.name;
            }
            Log.LogAll("ShiprouteView::updateColors backgroundSprite is null for routeName=" + routeNameText + " shipTitle: " + shipTitleText);
            updateColorsbackgroundSpriteIsNull = true;
            return;
        }

        // isExpanded follows the expander while route content shows; otherwise it follows
        // isSelected.
        backgroundSprite.color = isExpanded ? colorBackgroundSelected : colorBackground;
    }

    private void updateAllowedFlags() {
        updateAllowDestroyShip();
        updateAllowDeleteRoute();
    }

    private void setTitle(string name) {
        if (shipTitle != null) {
            shipTitle.text = name;
        }
    }

    private void setRouteName(string name) {
        if (routeName != null) {
            routeName.text = name;
        }
    }

    /// <summary>
    /// Every label in shipNameLabels gets the same two lines joined by a newline.
    /// </summary>
    protected override void updateLabelText() {
        foreach (UILabel label in shipNameLabels) {
            label.text = mLine1 + System.Environment.NewLine + mLine2;
        }
    }

    private static void setPortIcon(IconHolder port, IslandScreenDefines.IslandSize size) {
        // The size enum is cast back to int to index the prefab array; a size outside the array
        // throws.
        port.setIcon(IslandScreenDefines.islandIconPrefabs[(int)size]);
    }

    /// <summary>
    /// The stopping flag is set on the task before the parent is notified and before the visibility
    /// update, so both see the route as stopping. Route content is then hidden, and the deletion
    /// label shows if the entry is expanded.
    /// </summary>
    public void onDeleteRouteClicked() {
        mIsTaskStopping = true;
        parent.onDeleteRouteClicked(this);
        updateRouteContentVisibility();
        deleteRouteButton.SetActive(false);
        routeInfoTable.Reposition();
    }

    /// <summary>
    /// Caches the route id, or -1 without a route, so a later data load with the same route keeps
    /// the selection.
    /// </summary>
    public void onRouteSelected() {
        isSelected = true;
        selectedRouteId = route == null ? -1 : route.id;
        mDragPanel.restrictWithinPanel = true;
        updateRouteContentVisibility();
        updateColors();
    }

    /// <summary>
    /// Clears the selection and the cached id; reached on disable, on immediate collapse and when
    /// the route id changes.
    /// </summary>
    public void onRouteUnselected() {
        isSelected = false;
        selectedRouteId = -1;
        updateRouteContentVisibility();
        updateColors();
    }
}
