/*
 * Drives the harbourmaster detail panel, which shows pier slots, the selected pier's trade details
 * and the building's upgrade controls. Awake and OnDestroy send a notification with this view or
 * with null, and the pier actions go through HarbourmasterMediator. Clicking a pier item stores it
 * as the selection, and its itemState becomes currentState. The setter reacts only to a real
 * change and then switches which sub-panel is shown. A one-second timer refreshes the countdown
 * for the selection, and setSlots re-syncs the state whenever new slot data arrives.
 */
using AOT;
using AOT.Gui;
using AOT.Views.Util;
using RalroTix;
using RalroTix.Gui;
using mx.collections;
using IList = System.Collections.IList;
using System;
using System.Collections;
using System.Collections.Generic;
using com.alvoria.util;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.common.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using UnityEngine;
using com.alvoria.anno.go;
using static com.alvoria.anno.global;
using com.alvoria.anno.cost;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.utils;
using flash.events;
using flash.utils;
using PureMVC.Interfaces;
using TimerEvent = flash.events.TimerEvent;
using Timer = flash.utils.Timer;

public class DetailHarbourmasterView : BuildingDetailVisualizerBehaviour {
    /// <summary>
    /// Interval of the countdown refresh timer; the time labels change at most this often.
    /// </summary>
    private const int TIMER_DELAY_IN_MS = 1000;

    public UILabel title;
    public UILabel level;
    public UILabel upkeep;
    public UILabel capacity;

    public SharedDetailFunctionality.UpgradeControls upgrades;

    public GameObject buyingPanel;
    public GameObject sellingPanel;
    public GameObject idlePanel;
    public GameObject fullOrBusyPanel;
    /// <summary>
    /// Hidden only while the selected pier waits for the server (see updatePanelsFromCurrentState).
    /// </summary>
    public GameObject pierDropButton;

    [Serializable]
    public class PierItemHolder : ItemHolder<PierItemView, HarbourSlotGVO> 
        {}
	public PierItemHolder pierItems;
	
    public UILabel   buyerAmountLabel;
	public UILabel   buyerNameLabel;
    public IconHolder buyerGoodIcon;
    public UILabel   buyerTimeLabel;
    public IconHolder buyerShipIcon;
    public UILabel  buyerShipLabel;

    public UILabel   sellerGoodCountLabel;
    public IconHolder sellerGoodIcon;
    public UILabel   sellerPriceLabel;
    public UILabel   sellerTimeLeftLabel;

    public UILabel  busyHeaderLabel;

    public GameObject pierOptionsAndTable;
    public GameObject pierOptionsTableDummy;
    public UIDraggablePanel pierButtonsPanel;

    private int mPreviousUpgradeLevel;
	/// <summary>
	/// Read and written through currentState so that panel visibility follows every change;
	/// resetSelection is the one place that writes the field directly.
	/// </summary>
	private PierState mCurrentState;
	private PierItemView mSelectedPierItem;

    private readonly string[] mInterests = new [] {
		"harbourmaster",
		"markethouse"
	};

    private Timer mTickTimer;

    /// <summary>
    /// Slot count from the last setSlots call; at zero, customUpdateBuildingDetails hides the pier
    /// table and its scrollbar.
    /// </summary>
    private int mNumberOfActivePierSlots;
    /// <summary>
    /// Set by repositionPierButtons and cleared once customUpdateBuildingDetails scrolls the pier
    /// buttons back to the start.
    /// </summary>
    private bool mRepositionPierButtons;

	private static string prepareViewNotificationName { get { return "PREPARE_DETAIL_HARBOURMASTER_VIEW"; } }

	private static IFacade facade { get { return ApplicationFacade.instance; } }

	private static HarbourmasterMediator mediator { get { return (HarbourmasterMediator)facade.retrieveMediator("HarbourmasterMediator"); } }

	private PierState currentState {
		set {
			// Assigning the value it already holds does nothing, so panels are not rebuilt when an
			// already shown state is set again.
			if(value == mCurrentState) { return; }
			 
			mCurrentState = value;

			onCurrentStateChanged();
		}
		get { return mCurrentState; }
	}

    public override string[] interests { get { return mInterests; } }

	public virtual void Awake() {
        // OnDestroy sends the same notification with null as the body.
        sendNotification(prepareViewNotificationName, this);
    }

    public void Start() {
        // The setter only fires on a change, so this call applies the initial visibility for the
        // state the view starts in.
        onCurrentStateChanged();
        startUIUpdateTimer();
    }

    public virtual void OnDestroy() {
        sendNotification(prepareViewNotificationName, null);

        // The timer is created in Start; the null check covers a view destroyed before Start ran.
        if(mTickTimer != null) {
            mTickTimer.stop();
            mTickTimer = null;
        }
    }

    private void startUIUpdateTimer() {
        mTickTimer = new Timer(TIMER_DELAY_IN_MS);
        mTickTimer.addEventListener("timer", onTimerTick);
        mTickTimer.start();
    }

    private void onTimerTick(TimerEvent evt) {
        // BUSY_WAIT_FOR_SERVER passes this check, but the switch in
        // updateTimeLeftLabelForcurrentSelection has no label for it, so nothing is written in
        // that state.
        if(currentState == PierState.BUYING || currentState == PierState.SELLING || currentState == PierState.BUSY || currentState == PierState.BUSY_WAIT_FOR_SERVER) {
            updateTimeLeftLabelForcurrentSelection();
        }
    }

    private void updateTimeLeftLabelForcurrentSelection() {
        if(null == mSelectedPierItem) { return; }

        double timeSpan = 0;
        var slot = mSelectedPierItem.harbourSlot;
        var currentTime = ui.getGameTime();
        // The remaining time is the difference to the slot's timeOut, scaled by 1000 before
        // formatting. For example, timeOut 130 and game time 100 give 30000. An expired or zero
        // slot shows 0.
        if(slot.timeRemaining > 0 && slot.timeOut - currentTime > 0) {
            timeSpan = (slot.timeOut - currentTime) * 1000;
        }

        UILabel timeLabel = null;
        switch(currentState) {
            case PierState.BUYING:          timeLabel = buyerTimeLabel;         break;
            case PierState.SELLING:         timeLabel = sellerTimeLeftLabel;    break;
            // In BUSY the header label is reused for the countdown, but only when the slot has a
            // timeOut; otherwise it keeps the text set by updateBusyOrCargoFullState.
            case PierState.BUSY:   if(slot.timeOut > 0) { timeLabel = busyHeaderLabel; }  break;
        }
        
        if(timeLabel != null) {
            timeLabel.setLocalizedTimeText(timeSpan);
        }
    }

    private void sendNotification(string notificationName, object body) {
        facade.sendNotification(notificationName, body);
    }

    public void setSlots(IList slots) {
		// Numbers the slots from 1 in list order before handing them to the item holder, so three
		// slots get positions 1, 2 and 3.
		for(var i = 0; i < slots.Count; ++i) {
			(slots[i] as HarbourSlotGVO).position = i + 1;
		}

        mNumberOfActivePierSlots = slots.Count;

		pierItems.setParent(this);
		pierItems.setItems(slots);

        // The pier the player has selected may have changed state in the new data, so the shown
        // panel is refreshed to match.
        syncPierStateFromPierSelection();
    }

    public void repositionPierButtons() {
        mRepositionPierButtons = true;
    }

	private void syncPierStateFromPierSelection() {
		// Updates only when the stored selection's state differs from currentState, which avoids
		// re-filling labels on every slot refresh.
		if(null != mSelectedPierItem && mSelectedPierItem.itemState != currentState) {
			updateCurrentState(mSelectedPierItem);
		}
	}

    protected override void customUpdateBuildingDetails(Building building) {
        // The same view also serves the building whose panel is "markethouse" (see interests). For
        // any building other than the harbourmaster, the pier sub-panels are hidden.
        var isHarbourmasterSelected = building.mBuildingVO.buildingDefinition.panel == "harbourmaster";
        if(!isHarbourmasterSelected) {
            resetPanels();
        } else {
            updatePanelsFromCurrentState();
        }

        mPreviousUpgradeLevel = SharedDetailFunctionality.refreshIsoDataMapIfNecessary(this, building, mPreviousUpgradeLevel);

        // Both objects are switched on before the parent UITable is told to reposition. The slot
        // check below then hides them again when there are no slots or another building is shown.
        pierOptionsAndTable.SetActive(true);
        pierOptionsTableDummy.SetActive(true);

        var uiTable = pierOptionsTableDummy.transform.parent.GetComponent<UITable>();
        if(uiTable != null) {
            uiTable.repositionNow = true;
        }

        if(mNumberOfActivePierSlots > 0) {
            pierOptionsAndTable.SetActive(isHarbourmasterSelected);
            pierOptionsTableDummy.SetActive(isHarbourmasterSelected);
            if(isHarbourmasterSelected && mRepositionPierButtons) {
                mRepositionPierButtons = false;
                // The scroll reset happens once per repositionPierButtons request, and only while
                // the harbourmaster is shown.
                pierButtonsPanel.scrollBackToStartPosition(true);
                pierButtonsPanel.UpdateScrollbars(true);
            }
        } else {
            pierOptionsAndTable.SetActive(false);
            pierOptionsTableDummy.SetActive(false);
            
            if (pierButtonsPanel.horizontalScrollBar != null) {
                pierButtonsPanel.horizontalScrollBar.background.gameObject.SetActive(false);
                pierButtonsPanel.horizontalScrollBar.foreground.gameObject.SetActive(false);
            }
        }

        SharedDetailFunctionality.setGenericBuildingDetails(title, upkeep, building);

        // A different building collapses the upgrade expander and passes true to the label change
        // animations.
        var buildingChanged = building != visualizedBuilding;
        if(buildingChanged) {
            upgrades.expanderCollapser.collapseNow();
        }

        var capacityString = E.toString(building.mBuildingVO.transportersAmount);
        setLabelWithChangeAnimation(buildingChanged, building.mBuildingVO.transportersAmount, capacity, capacityString);

        var levelValue = E.toString(building.mBuildingVO.upgradeLevel);
        setLabelWithChangeAnimation(buildingChanged, building.mBuildingVO.upgradeLevel, level, levelValue);

        var costContainer = SharedDetailFunctionality.UpgradeCostContainer.create(building, zoneProxy, ui.mPlayerVO);
        SharedDetailFunctionality.setUpgradeControls(upgrades, this, building, costContainer);
    }

    protected override void customUpdateUpgradeCosts(Building building) {
        updateUpgradeControlCosts(building, upgrades);
    }

    public override void collapse()
    {
        SharedDetailFunctionality.collapseCostPopups(upgrades);
        upgrades.expanderCollapser.expanderCollapser.collapse();
        resetSelection();
    }

    private void resetSelection()
    {
        // With no selection nothing is reset, so the panels keep their state.
        if (mSelectedPierItem == null) return;

        mSelectedPierItem.unselect();
        mSelectedPierItem = null;
        // Writes the field directly, so onCurrentStateChanged is skipped; resetPanels hides the
        // sub-panels instead.
        mCurrentState = PierState.NONE;
        resetPanels();
        var uiTable = pierOptionsTableDummy.transform.parent.GetComponent<UITable>();
        if (uiTable != null)
        {
            uiTable.repositionNow = true;
        }
    }

    public override void collapseNow()
    {
        SharedDetailFunctionality.collapseCostPopups(upgrades);
        upgrades.expanderCollapser.expanderCollapser.collapseNow();
        resetSelection();
    }

    /// <summary>
    /// Virtual so subclasses can react to state changes; the base only syncs panel visibility.
    /// </summary>
    protected virtual void onCurrentStateChanged() {
        updatePanelsFromCurrentState();
    }

    private void updatePanelsFromCurrentState() {
        buyingPanel.SetActive(mCurrentState == PierState.BUYING);
        sellingPanel.SetActive(mCurrentState == PierState.SELLING);
        idlePanel.SetActive(mCurrentState == PierState.IDLE);
        // CARGO_FULL, BUSY and BUSY_WAIT_FOR_SERVER share one panel; updateBusyOrCargoFullState
        // picks its header text.
        fullOrBusyPanel.SetActive(mCurrentState == PierState.CARGO_FULL || mCurrentState == PierState.BUSY || mCurrentState == PierState.BUSY_WAIT_FOR_SERVER);
        pierDropButton.SetActive(mCurrentState != PierState.BUSY_WAIT_FOR_SERVER);
    }

    private void resetPanels() {
        buyingPanel.SetActive(false);
        sellingPanel.SetActive(false);
        idlePanel.SetActive(false);
        fullOrBusyPanel.SetActive(false);
    }

	public void onCancelSelling() {
		if(isSelectedPierItemValid("Could not cancel offer as no pier was selected or no GVO data set.")) {
			mediator.cancelOffer(mSelectedPierItem.harbourSlot);
		}
	}

    public void onDropCargo() {
		if(isSelectedPierItemValid("Could not drop cargo as no pier was selected or no GVO data set.")) {
			mediator.dropCargo(mSelectedPierItem.harbourSlot);
		}
    }

	private bool isSelectedPierItemValid(string errorText) {
		// An action runs only when a pier is selected and that pier has slot data.
		if(null == mSelectedPierItem || mSelectedPierItem.harbourSlot == null) {
			return false;
		}

		return true;
	}

	internal void onPierItemClicked(PierItemView pierItemView) {
		// Must run before setSelectedPierSlot, because it compares against and unselects the
		// previous selection that the next call overwrites.
		updatePierItemSelectionState(pierItemView);
		setSelectedPierSlot(pierItemView);
		updateCurrentState(pierItemView);
	}

	private void updateCurrentState(PierItemView pierItemView) {
		// The setter switches panels first; the switch below then fills the newly visible panel.
		currentState = pierItemView.itemState;

		switch(currentState) {
			case PierState.BUYING:         					updateBuyingInfo(pierItemView); break;
			case PierState.SELLING:        					updateSellingState(pierItemView); break;
			case PierState.CARGO_FULL:
            case PierState.BUSY:
            case PierState.BUSY_WAIT_FOR_SERVER:            updateBusyOrCargoFullState(); break;
			case PierState.IDLE:           					/* nothing right now */ break;
		}

        var uiTable = pierOptionsTableDummy.transform.parent.GetComponent<UITable>();
        if(uiTable != null) {
            uiTable.repositionNow = true;
        }
    }

	private void setSelectedPierSlot(PierItemView pierItemView) {
		mSelectedPierItem = pierItemView;
		mediator.selectSlot(pierItemView.harbourSlot);
	}

	private void updatePierItemSelectionState(PierItemView newSelection) {
		// Clicking the item that is already selected leaves its select state alone.
		if(mSelectedPierItem == newSelection) {
			return;
		}

		if(null != mSelectedPierItem) {
			mSelectedPierItem.unselect();
		}

		newSelection.select();
	}

	private void updateBuyingInfo(PierItemView item) {
		var info = item.harbourSlot;
        if(info == null) { return; }

		buyerNameLabel.text   = info.partner;

		var good = info.good;
        if(good != null) {
		    buyerAmountLabel.setGoodsText(good.amount);
		    buyerGoodIcon.setIcon(good.resource.camelCaseToLowerCase(), null);
        }

		var ship = info.ship;
        if(ship != null) {
            // An ArgumentException from the icon lookup is swallowed, so an unsupported ship size
            // leaves the icon unchanged but still sets the ship name.
            try {
                var prefab = Ship.getShipIconPrefab(ship.size);
		        buyerShipIcon.setIcon(prefab, null);
            } catch(System.ArgumentException) {}

			buyerShipLabel.text  = ship.name;
        } else {
            buyerShipLabel.text = string.Empty;
        }

        updateTimeLeftLabelForcurrentSelection();
    }

    private void updateSellingState(PierItemView item) {
        var info = item.harbourSlot;
        if(info == null) { return; }

        var good = info.good;
        if(good != null) {
            sellerGoodCountLabel.setGoodsText(good.amount);
            sellerGoodIcon.setIcon(good.resource.camelCaseToLowerCase(), null);
        }

        // The price is formatted as a goods cost type rather than as coins.
        sellerPriceLabel.setCostText(info.cost, CostType.GOODS.ordinal);

        updateTimeLeftLabelForcurrentSelection();
    }

    private void updateBusyOrCargoFullState() {
        switch(currentState) {
            case PierState.BUSY:
            case PierState.BUSY_WAIT_FOR_SERVER:  busyHeaderLabel.text = "HarbourSlotTypeBusy".asLocalizedLabel(); break;
            case PierState.CARGO_FULL:  busyHeaderLabel.text = "HarbourSlotTypeCargoFull".asLocalizedLabel(); break;
        }
    }

	public void clickUpgrade() {
        doNotUseRubiesForUpgrade();
        handleUpgradeClick(upgrades, false);
	}

    public void clickUpgradeWithRubies() {
        doUseRubiesForUpgrade();
        handleUpgradeClick(upgrades, true);
    }

	public void onBuyButtonClicked() {
		showKillSwitchErrorOrStartTrade("buy");
	}

	public void onSellButtonClicked() {
		showKillSwitchErrorOrStartTrade("sell");
	}

	private static void showKillSwitchErrorOrStartTrade(string option) {
		// When the trading kill switch reports it was shown, no buy or sell popup is requested.
		if(KillSwitches.wasShown(KillSwitch.TRADING)) { return; }
        UiView.MarketBuySellPopup.requestShow(option);
    }
}
