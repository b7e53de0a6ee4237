/*
 * Runs the buy or sell trading screen: a step wizard, resource category tabs, a sortable vendor
 * list and the player's trade ships. The trade mode starts from whichever wizard is active at
 * Awake, and show(mode) switches it: it activates the matching wizard, rebinds the base class's
 * resource fields to that mode's arrays, resets the wizard to step 0 and localizes the title. The
 * steps, expanders and stepIndicator helpers pick buy or sell arrays from the stored mode, so they
 * give the right arrays only after the mode is set. User clicks and confirmations go to
 * PlayerTradingScreenMediator, which is looked up by name on each use. That mediator pushes data
 * back through setVendorList, setShipList and onGoodsChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using AOT;
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;

using flash;

using RalroTix;
using RalroTix.Ui;
using RalroTix.Util;


using mx.collections;
using IList = System.Collections.IList;

using UnityEngine;

public class PlayerTradingScreenView : ResourceListView {

	private const string TITLE_GROUP = "LAB";
	private const string BUY_ID = "Buy";
	private const string SELL_ID = "Sell";

	/// <summary>
	/// Serializable so the holders and their item templates can be set up in the Unity inspector.
	/// </summary>
	[System.Serializable] public class TradeVendorItemHolder : ItemHolderBuffered<TradeVendorItemView, TradeVendorItem, TradeItemGVO> { }
	[System.Serializable] public class TradeShipItemHolder : ItemHolder<TradeShipItemView, ShipGVO> { }

	
	private TradeMode mTradeMode;
	private GoodsContainerVO mGoodsContainer;
	private int mCurrentStep;

	
	#region FIELDS ENDS
	[SerializeField] public UILabelLoca titleLabel;

	[SerializeField] public TradeVendorItemHolder vendorItems;
	[SerializeField] public UILabel vendorSearchingLabel;
	[SerializeField] public UILabel vendorNoResultsLabel;
	
	[SerializeField] public GameObject noTradeShipsLabel;
	[SerializeField] public GameObject buildTradeShipButton;
	
	[SerializeField] public TradeShipItemHolder shipItems;

	[SerializeField] public UIPanel buyResourcesPullout;
	[SerializeField] public ResourceItemHolder[] buyResourceTabs;
	[SerializeField] public UIPanel[] buyResourcePanels;
	[SerializeField] public GameObject[] buyResourceTabButtonGroups;
	[SerializeField] public RalroTix.Util.StateMachine buySelectedResourceCategoryManager;

	[SerializeField] public GameObject buyWizard;
	[SerializeField] public GameObject[] buySteps;
	[SerializeField] public ExpanderCollapser[] buyStepsExpanders;
	[SerializeField] public SwitchStepButtons[] buyStepsIndicator;
	[SerializeField] public TradeBuyAmountSelectionView buyAmountSelectionView;
	
	[SerializeField] public UIPanel sellResourcesPullout;
	[SerializeField] public ResourceItemHolder[] sellResourceTabs;
	[SerializeField] public UIPanel[] sellResourcePanels;
	[SerializeField] public GameObject[] sellResourceTabButtonGroups;
	[SerializeField] public RalroTix.Util.StateMachine sellSelectedResourceCategoryManager;

	[SerializeField] public GameObject sellWizard;
	[SerializeField] public GameObject[] sellSteps;
	[SerializeField] public ExpanderCollapser[] sellStepsExpanders;
	[SerializeField] public SwitchStepButtons[] sellStepsIndicator;
	[SerializeField] public TradeSellAmountSelectionView sellAmountSelectionView;
	
	[SerializeField] public SortTabGroup vendorSortGroup;
	[SerializeField] public List<TradeVendorItemViewCompare.SortMode> vendorSortModeToTabId;
	
	internal GoodsContainerVO goodsContainer {
		get {
			return this.mGoodsContainer;
		}
	}
	
	/// <summary>
	/// Fetched from the PureMVC facade on every access instead of being cached.
	/// </summary>
	private static PlayerTradingScreenMediator tradingMediator {
		get {
			return (PlayerTradingScreenMediator)PureMVCBehaviour.facade.retrieveMediator("PlayerTradingScreenMediator");
		}
	}
	
	#endregion
	
	#region Helper
	
	private UnityEngine.GameObject[] steps {
		get {
			return (tradeMode == TradeMode.Buy) ? this.buySteps : this.sellSteps;
		}
	}
	
	private ExpanderCollapser[] expanders {
		get {
			return (tradeMode == TradeMode.Buy) ? this.buyStepsExpanders : this.sellStepsExpanders;
		}
	}
	
	private SwitchStepButtons[] stepIndicator {
		get {
			return (tradeMode == TradeMode.Buy) ? this.buyStepsIndicator : this.sellStepsIndicator;
		}
	}

	public TradeItemGVO currentTradeItem { get; set; }

	public AOT.Views.TradeMode tradeMode {
		get	{
			return mTradeMode;
		}
	}
	
	/// <summary>
	/// With three steps, advancing is allowed from steps 0 and 1 but not from the last step 2.
	/// </summary>
	public bool canAdvance {
		get {
			return mCurrentStep < steps.Length - 1;
		}
	}
	
	public bool canGoBack {
		get {
			return mCurrentStep > 0;
		}
	}
	
	#endregion
	#region Initialization
	public override void Awake() {
		base.Awake();
		// The mode before the first show(mode) call comes from scene state: an active buy wizard
		// means Buy, otherwise Sell.
		this.mTradeMode = buyWizard.activeSelf ? AOT.Views.TradeMode.Buy : AOT.Views.TradeMode.Sell;

		// A category change in either manager refreshes the panels, but refreshPanels only touches
		// the panels of the current mode.
		buySelectedResourceCategoryManager.onStateChanged += onStateChanged;
		sellSelectedResourceCategoryManager.onStateChanged += onStateChanged;
		if (vendorSortGroup != null) {
			vendorSortGroup.onTabClicked += updateVendorListSorting;
		}
	}

	
	/// <summary>
	/// The mode is stored first because refreshPanels, setStep and the helper properties all read
	/// it. updateResourceUILinks must run before the last line, which expands the current state
	/// dialog of the freshly rebound category manager.
	/// </summary>
	private void initalizeWithTradeMode(AOT.Views.TradeMode mode) {
		this.mTradeMode = mode;
		buyWizard.SetActive(mode == AOT.Views.TradeMode.Buy);
		sellWizard.SetActive(mode == AOT.Views.TradeMode.Sell);
		
		this.refreshPanels();
		setStep(0);
		updateResourceUILinks();
		localizeTitle();
		this.selectedResourceCategoryManager.stateDialogs[this.selectedResourceCategoryManager.currentState].expandNow();	
	}

	/// <summary>
	/// Points the base ResourceListView fields at the current mode's tabs, button groups and
	/// category manager, then initResourceUI rebuilds the resource UI on them.
	/// </summary>
	private void updateResourceUILinks() {
		switch (mTradeMode) {
		        case AOT.Views.TradeMode.Buy:
			        this.resourceTabs = buyResourceTabs;
			        this.resourceTabButtonGroups = buyResourceTabButtonGroups;
			        this.selectedResourceCategoryManager = buySelectedResourceCategoryManager;
			        break;
		        case AOT.Views.TradeMode.Sell:
			        this.resourceTabs = sellResourceTabs;
			        this.resourceTabButtonGroups = sellResourceTabButtonGroups;
			        this.selectedResourceCategoryManager = sellSelectedResourceCategoryManager;
			        break;
		}
		initResourceUI();
	}

	private void localizeTitle() {
		titleLabel.setLocalizedText(TITLE_GROUP, (mTradeMode == AOT.Views.TradeMode.Buy) ? BUY_ID : SELL_ID);
	}

	/// <summary>
	/// Turns GUI input for this view's layer on or off.
	/// </summary>
	public void activateLayer(bool activate) {
		if (activate) {
			GuiInputState.activate(layer);
		} else {
			GuiInputState.ignore(layer);
		}
	}
	
	#endregion

	#region WIZARD STEPS
	/// <summary>
	/// The pre-increment stores the new step before setStep receives it, so field and argument
	/// agree.
	/// </summary>
	public void moveForward() {
		if (canAdvance) {
			setStep(++mCurrentStep);
		}
	}

	public void moveBack() {
		if (canGoBack) {
			setStep(--mCurrentStep);
		}
	}

	/// <summary>
	/// Earlier steps get a completed check, the current step is shown and expanded, and later steps
	/// are locked, hidden and collapsed at once. For step 1 of 3: step 0 completed, step 1 active,
	/// step 2 locked. The loops run to stepIndicator.Length and setStepState indexes steps and
	/// expanders with the same index, so all three arrays of a mode need at least that many
	/// entries.
	/// </summary>
	private void setStep(int step) {
		this.mCurrentStep = step;
		this.refreshPanels();
		
		// green check mark
		for (var i = 0; i < step; i++) {
			setStepState(i, SwitchStepButtons.ButtonState.SELECT_COMPLETED, false);
		}
		
		// set state of current step
		setStepState(step, SwitchStepButtons.ButtonState.SELECT_ACTIVE, true);
		
		// lock state of nex step indicator
		for (var i = step + 1; i < stepIndicator.Length; i++) {
			setStepState(i, SwitchStepButtons.ButtonState.SELECT_LOCKED, false);
		}

		setTradeButton(step, isBuyMode(mTradeMode));

	}

	/// <summary>
	/// On every step change the current mode's amount selection view has trade confirmation
	/// switched off, as long as the step is inside that mode's step array.
	/// </summary>
	private void setTradeButton(int step, bool buyMode) {
		if (buyMode) {
			if (step < buySteps.Length) {
				buyAmountSelectionView.allowTradeConfirmation(false);
			}
		} else {
			if (step < sellSteps.Length) {
				sellAmountSelectionView.allowTradeConfirmation(false);
			}
		}
	}

	private void setStepState(int i, SwitchStepButtons.ButtonState stepState, bool stepActive) {
		this.stepIndicator[i].setState(stepState);
		this.steps[i].SetActive(stepActive);

		if (stepActive) {
			this.expanders[i].expand();
		} else {
			this.expanders[i].collapseNow();
		}
	}
	#endregion
	
	#region GET DATA

	/// <summary>
	/// Matches the state machine's event signature; both state arguments are ignored.
	/// </summary>
	private void onStateChanged(int currentState, int previousState) {
		this.refreshPanels();
	}

	private void refreshPanels() {
		if (isBuyMode(this.mTradeMode)) {
			refreshPanel(this.buyResourcesPullout);
			refreshPanels(this.buyResourcePanels);
		} else {
			refreshPanel(this.sellResourcesPullout);
			refreshPanels(this.sellResourcePanels);
		}
	}

	private bool isBuyMode(TradeMode mode) {
		return mode == AOT.Views.TradeMode.Buy;
	}

	private static void refreshPanel(UIPanel panel) {
		panel.Refresh();
	}

	private static void refreshPanels(IEnumerable<UIPanel> panels) {
		foreach (var panel in panels) {
			panel.Refresh();
		}
	}

	#endregion

	/// <summary>
	/// Keeps the container for the goodsContainer property before the base class processes the
	/// change.
	/// </summary>
	public override void onGoodsChanged(GoodsContainerVO goodsContainer, double islandGoodsCapacity) {
		this.mGoodsContainer = goodsContainer;
		base.onGoodsChanged(goodsContainer, islandGoodsCapacity);
	}
	
	#region SEND DATA TO MEDIATOR

	/// <summary>
	/// Old entries have their vendor textures reset before the list is replaced. The vendor count
	/// is stored for the no-results label, and sorting is applied after the new items are set.
	/// </summary>
	public void setVendorList(ArrayCollection vendors) {
		resetVendorTexture();
		this.mVendorCount = vendors.Length;
		vendorItems.setParent(this);
		vendorItems.setItems(vendors.getInternalList(), ScrollMode.SCROLL_BACK_TO_TOP);
		updateVendorLabels();
		updateVendorListSorting();
	}

		/// <summary>
		/// A selected tab within the mapping list sets the comparer's sort mode and direction. Any
		/// other tab id leaves the comparer's previous settings, but the list is still sorted and
		/// reordered.
		/// </summary>
		public void updateVendorListSorting() {
			if (vendorSortGroup != null ) {
				int currentUiSortId = vendorSortGroup.selectedTabId;
				if (currentUiSortId >= 0 && currentUiSortId < vendorSortModeToTabId.Count) {
					mTradeVendorItemViewCompare.sortMode = vendorSortModeToTabId[currentUiSortId];
					mTradeVendorItemViewCompare.sortUp = vendorSortGroup.sortUp;
				}
			}
			vendorItems.items.Sort(mTradeVendorItemViewCompare);
			
			applyCurrentVendorListSorting();
		}
		
		/// <summary>
		/// A single comparer instance is reused, so its sort mode and direction persist between
		/// sorts.
		/// </summary>
		private readonly TradeVendorItemViewCompare mTradeVendorItemViewCompare = new TradeVendorItemViewCompare();
		
		/// <summary>
		/// The table orders entries by GameObject name, so each entry is named with its sorted
		/// index, zero-padded to the digit count of the item count. With 12 items the format is
		/// "{0:D2}", giving "00" to "11", so text order matches numeric order. Null entries still
		/// use up an index.
		/// </summary>
		private void applyCurrentVendorListSorting() {
			var sortIdFormatWithBuffer = "{0:D" + vendorItems.items.Count.toString().Length + "}";
			var sortId = 0;
			foreach (var vendorItem in vendorItems.items) {
				if (vendorItem != null) {
					vendorItem.tableEntry.name = string.Format(sortIdFormatWithBuffer, sortId);
				}
				sortId++;
			}
			
			vendorItems.itemTable.repositionNow = true;
		}

	/// <summary>
	/// The searching label is shown while a search is active. The no-results label appears only
	/// when no search is running and the vendor count is zero.
	/// </summary>
	private bool mVendorSearchIsActive = false;
	private int mVendorCount = 0;
	public void setVendorSearchActive(bool isActive) {
		mVendorSearchIsActive = isActive;
		updateVendorLabels();
	}

	private void updateVendorLabels() {
		if (vendorSearchingLabel != null) {
			vendorSearchingLabel.gameObject.SetActive(mVendorSearchIsActive);
		}

		if (vendorNoResultsLabel != null) {
			vendorNoResultsLabel.gameObject.SetActive(!mVendorSearchIsActive && !(mVendorCount > 0));
		}
	}

	/// <summary>
	/// When the ship count differs from the number of active views, the holder is rebuilt.
	/// Otherwise the existing views are updated in place, and any views past the ship count are
	/// deactivated.
	/// </summary>
	public void setShipList(IList ships) {
		if (ships.Count != shipItems.getNumActiveItems()) {
			shipItems.deactivateAllItems();
			shipItems.setParent(this);
			shipItems.setItems(ships);
		} else {
			var i = 0;
			var views = shipItems.itemViews;
			for (;i < ships.Count; ++i) {
				views[i].update((ShipGVO)ships[i]);
				views[i].activate();
			}

			for (;i < views.Count - 1; ++i) { // We never remove the build-A-new ship button at the very bottom of the list.
				views[i].deactivate();
			}
		}
		
		// The build-ship button and the empty-list label appear only when the player has no trade
		// ships.
		buildTradeShipButton.SetActive(ships.Count == 0);
		noTradeShipsLabel.SetActive(ships.Count == 0);
	}
	
	public void onBuildTradeShipClick() {
		tradingMediator.launchShipBuilder(ShipBuilderView.ShipType.TRADE);
	}

	/// <summary>
	/// A resource item without a market house item is ignored and does not notify the mediator.
	/// </summary>
	public void onClicked(TradeResourcesItemView item) {
		MarketHouseItemGVO good = item.marketHouseItem;
		if (good == null) {
			return;
		}
		
		tradingMediator.onGoodSelected(good);
	}
	
	internal void onClicked(TradeVendorItemView tradeVendorItemView) {
		var tradeItem = tradeVendorItemView.tradeItem;
		if (tradeItem == null) {
			return;
		}
		
		tradingMediator.onVendorSelected(tradeItem);
	}

	internal void onClicked(TradeShipItemView tradeShipItemView) {
		var shipVo = tradeShipItemView.shipItem;
		if (shipVo == null) {
			return;
		}
		
		tradingMediator.onShipSelected(shipVo);
	}

	public void onConfirmBuyTrade() {
		tradingMediator.onConfirmBuyTrade();
	}

	public void onConfirmSellTrade() {
		tradingMediator.onConfirmSellTrade();
	}
	#endregion

	#region SET/UPDATE
	public void updateBuySummary() {
		buyAmountSelectionView.update(currentTradeItem);
	}
	
	public void updateSellSummary() {
		sellAmountSelectionView.update(currentTradeItem);
	}	
	
	/// <summary>
	/// Affordability is decided by the mediator, not by this view.
	/// </summary>
	public bool canPlayerAfford(double price) {
		return tradingMediator.canPlayerAfford(price);
	}

	
	#endregion

	#region SHOW/HIDE
	/// <summary>
	/// Left empty: the screen opens through show(mode), which needs a trade mode.
	/// </summary>
	public override void show() {
	}
	
	/// <summary>
	/// Vendor textures are reset before the screen collapses.
	/// </summary>
	public override void hide() {
		resetVendorTexture();
		
		expander.collapse();
	}

	/// <summary>
	/// Mode setup runs before expanding, so the correct wizard and title are in place when the
	/// screen appears.
	/// </summary>
	public void show(TradeMode mode) {
		initalizeWithTradeMode(mode);
		expander.expand();
	}

		/// <summary>
		/// Resets the texture of every vendor item view currently in the holder.
		/// </summary>
		private void resetVendorTexture() {
			foreach (var tradeItem in vendorItems.items) {
				tradeItem.resetVendorTexture();
			}
		}
	
	#endregion
}
