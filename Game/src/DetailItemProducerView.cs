/*
 * Runs the detail panel of an item-producing building. It shows one of three panels: pending, in
 * progress or idle. While an order runs, it keeps the order in a CurrentProductionOrder value and
 * refreshes remaining time, finished count, fill and instant-finish cost once per second through
 * InvokeRepeating. customUpdateBuildingDetails picks the panel and builds either that order or a
 * ProductionInfo for the idle case. buyItem sends a buy request and plays a progress animation up
 * to the order's end. onFinishFillAnimation and onFinishBuyAnimation then announce, collect and
 * open the inventory. The flag mBuyFastFinishAnimationInProgress gates this sequence, and
 * collapsing or switching buildings ends it early.
 */
using System;
using System.Collections.Generic;
using AOT.Gui;
using AOT.Mediators;
using AOT.Views.Util;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Util;
using UnityEngine;
using com.alvoria.anno.cost;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view.game;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.production;
using com.alvoria.util;



public class DetailItemProducerView : BuildingDetailVisualizerBehaviour {

  /// <summary>
  /// Snapshot of the order shown in the panel. An item id of -1 marks it invalid. inValidate only
  /// clears the id, so name, counts and times stay readable afterwards, and the finish steps rely
  /// on that. Because it is a struct held in a non-readonly field, calls on mProduction change that
  /// field in place.
  /// </summary>
  private struct CurrentProductionOrder {
		private int mCurrentProductionItemId;
		public readonly string name;
		public readonly int numItemsToProduce;
		public readonly int instantFinishCostPerItem;
		public readonly int productionTimePerItem;
		public readonly int startTime;
		public readonly int totalDuration;
		private int mNumItemsFinished;

    public CurrentProductionOrder (string name, int currentProductionItemId, int instantFinishCostPerItem, int productionTimePerItem, int startTime, int numItemsToProduce) {
      this.name = name;
      this.mCurrentProductionItemId = currentProductionItemId;
      this.instantFinishCostPerItem = instantFinishCostPerItem;
      this.productionTimePerItem = productionTimePerItem;
      // A start time of zero or less is replaced by the current game time, so such an order counts
      // down from now.
      this.startTime = startTime <= 0 ? com.alvoria.anno.@global.ui.getGameTime() : startTime;
      // Clamped to at least 1 so updateFill never divides by zero. For example, 3 items at 60 each
      // gives 180, and 0 items gives 1.
      this.totalDuration = Math.Max(numItemsToProduce * productionTimePerItem, 1);
      this.numItemsToProduce = numItemsToProduce;
      // Starts at -1, which no count of zero or more can equal, so the first updateTime always
      // writes the finished-count and cost labels.
      this.mNumItemsFinished = -1;
    }

    public int currentProductionItemId {
      get {
				return mCurrentProductionItemId;
			}
    }

    public int numItemsFinished {
      get {
				return mNumItemsFinished;
			}
      // Negative counts, from a start time later than now, are stored as 0.
      set {
				mNumItemsFinished = Math.Max(value, 0);
			}
    }

    public bool isValid () {
			return mCurrentProductionItemId != -1;
		}

    public void inValidate () {
			mCurrentProductionItemId = -1;
		}

		public override string ToString () {
			return string.Format("Order: name={0} id={1} numItems={2} instantCost={3} productionTime={4} start={5} totalDuration={6}", name, this.mCurrentProductionItemId, numItemsToProduce, instantFinishCostPerItem, productionTimePerItem, startTime, totalDuration);
		}
	}

	[Serializable]
	public class CostHolder : ItemHolder<CostItemView, CostEntryVO> { }



  private const int SHIPBUILDER_ID = 605;
	private const int BB_TIME_MULTIPLIER = 1000;
	private const float REFRESH_INTERVAL_SECONDS = 1f;
	private const string UPDATE_TIME_FUNCTION_NAME = "updateTime";
	public float buyFastProgressStartDelay = 1f;
	public float openInventoryOnFinishDelay = 1f;
  /// <summary>
  /// Static lists filled in Awake because they need localized labels. Each instance's Awake
  /// rebuilds them.
  /// </summary>
  private static List<ItemProducerScreenView.ItemProducerItemSeparatorDescription> SEPARATORS_ITEMPRODUCER;
  private static readonly List<ItemProducerScreenView.ItemProducerItemSeparatorDescription> SEPARATORS_EMPTY = new();
  private static List<ItemProducerScreenView.ItemProducerItemSeparatorDescription> SEPARATORS_PROVISIONHOUSE;
	private CurrentProductionOrder mProduction;
	private ProductionInfo mProductionInfo;
	public UILabel[] title;
	public UILabel[] upkeep;
	public UILabel itemTitle;
	public IconHolder itemIcon;
	public UILabel numItemsInProduction;
	public UILabel numFinishedItems;
	public UILabel remainingTime;
	public UILabel instantFinishCosts;
	public UISpriteBase fill;
	public CostHolder inputResources;
	public GameObject idleDetailsHolder;
	public GameObject inProgressDetailsHolder;
	public GameObject pendingDetailsHolder;
	public GameObject inProgressControlButtons;
	public NumberProgressAnimator.Settings buyFastFinishAnimation;
	private bool mBuyFastFinishAnimationInProgress;
	private ProductionItemVO mCurrentItem;
	private readonly string[] mInterests = new string[] { "itemproducer" };

	public override string[] interests => mInterests;

	/// <summary>
	/// Looked up from the facade on every access rather than cached.
	/// </summary>
	private PendingItemProductionMediator pendingItemsMediator => (PendingItemProductionMediator) ApplicationFacade.instance.retrieveMediator("PendingItemProductionMediator");

	public void Awake () {
		SEPARATORS_ITEMPRODUCER = new List<ItemProducerScreenView.ItemProducerItemSeparatorDescription> {
			new(getLocaString("Parts"), "100", "shipitem_producer"),
			new(getLocaString("Experts"), "300", "experienced_sailor"),
			new(getLocaString("Upgrades"), "200", "arrow_green"),
			new(getLocaString("Converter"), "400", "arrow_green")
		};
		SEPARATORS_PROVISIONHOUSE = new List<ItemProducerScreenView.ItemProducerItemSeparatorDescription> {
			new(getLocaString("Production"), "100", "Production"),
		};
	}

	protected override void customUpdateUpgradeCosts (Building building) {
		// Not used
	}



	public override void collapse () {
		onCollapse();
		base.collapse();
	}

  public override void collapseNow () {
		onCollapse();
	  base.collapseNow();
	}

	/// <summary>
	/// Stops any running buy animation, ends the buy sequence as cancelled without collecting, and
	/// drops the order so later buy or cancel clicks do nothing.
	/// </summary>
	private void onCollapse () {
		NumberProgressAnimator.cancelAnimation(this);
		onFinishBuyAnimation(true);
		mProduction.inValidate();
	}

	protected override void customUpdateBuildingDetails (Building building) {
		bool differentBuilding = building != visualizedBuilding;
		// A refresh for the same building during the buy animation is ignored so the animation can
		// run to its end.
		if (mBuyFastFinishAnimationInProgress && !differentBuilding) {
			return;
		}
		// Switching to another building mid-animation cancels it and restores the control buttons.
		if (mBuyFastFinishAnimationInProgress) {
			NumberProgressAnimator.cancelAnimation(this);
			onFinishBuyAnimation(true);
		}
		// Read before invalidating, because it tells whether an order was on screen for this
		// building.
		bool prevValid = mProduction.isValid();
		mProduction.inValidate();
		
		for (int i = 0; i < Math.Min(title.Length, upkeep.Length); i++) {
			SharedDetailFunctionality.setGenericBuildingDetails(title[i], upkeep[i], building);
		}

		string buildingName = building.mBuildingDefinition.name;
		List<ProductionItemVO> productionItems = productionItemsFromBuildingName(buildingName);
		ItemProductionVO currentlyInProduction = ItemProductionProxy.getInstance().getItemProduction(building.mBuildingVO.entityNr);
		bool isInPendingState = pendingItemsMediator.isInPendingState(building.mEntityNr);
		bool isProducing = pendingItemsMediator.isProducing(building.mEntityNr);
		
		// An order was on screen, and now the building is pending, or producing with no production
		// record. That means the order has finished, so the panel jumps to the finish step. It
		// reuses the old order's item count and name, which inValidate leaves intact.
		if (!differentBuilding && prevValid && (isInPendingState || isProducing && currentlyInProduction == null)) {
			mBuyFastFinishAnimationInProgress = true;
			onFinishFillAnimation();
			return;
		}

		if (isInPendingState) {
			pendingDetailsHolder.activate();
			idleDetailsHolder.deactivate();
			inProgressDetailsHolder.deactivate();
			return;
		}

		// Cleared so an idle panel keeps no item from an earlier order.
		mCurrentItem = null;
		if (currentlyInProduction != null && isProducing) {
			showProductionInProgress(productionItems, currentlyInProduction);
		} else {
			List<ItemProducerScreenView.ItemProducerItemSeparatorDescription> separators;
			// Building names with no separator set, including the shipyard, get the shared empty
			// list.
			if (buildingName == "h_s_item_producer") {
				separators = SEPARATORS_ITEMPRODUCER;
			} else if (buildingName == "b_s_provision_house") {
				separators = SEPARATORS_PROVISIONHOUSE;
			} else if (buildingName == "h_shipyard") {
				separators = SEPARATORS_EMPTY;
			} else {
				separators = SEPARATORS_EMPTY;
			}
			// Kept for showProductionSelection, which passes it to the selection window.
			mProductionInfo = new ProductionInfo {
				productionBuilding = building,
				availableItems = productionItems,
				separators = separators
			};
			showIdleDetails(building);
		}
	}

	/// <summary>
	/// Collects only when the building needs manual pickup and the proxy reports it ready. Unlike
	/// the click variant, it shows no fly-out.
	/// </summary>
	private static bool manuallyCollectProductionBoughtByRubies (Building building) {
		bool productionCollected = false;
		ItemProductionProxy proxy = ItemProductionProxy.getInstance();
		if (building.mBuildingVO.buildingDefinition.manualPickup && proxy.isItemProducerReadyToCollect(building.mBuildingVO)) {
			proxy.manuallyCollectProduction(building.mBuildingVO);
			productionCollected = true;
		}
		return productionCollected;
	}

	/// <summary>
	/// Same check and collection as above, plus a fly-out of the produced item.
	/// </summary>
	public static bool manuallyCollectProductionByClickingOnBuilding (Building building) {
		bool productionCollected = false;
		ItemProductionProxy proxy = ItemProductionProxy.getInstance();
		if (building.mBuildingVO.buildingDefinition.manualPickup && proxy.isItemProducerReadyToCollect(building.mBuildingVO)) {
			proxy.manuallyCollectProduction(building.mBuildingVO);
			productionCollected = true;
			showItemFlyOut(building);
		}
		return productionCollected;
	}

	/// <summary>
	/// Returns false when the building has no production record. Otherwise it looks up the item by
	/// the order's id and sends it as a GAIN_RESOURCES_FROM_ITEM_PRODUCER notification.
	/// </summary>
	private static bool showItemFlyOut (Building building) {
		string buildingName = building.mBuildingDefinition.name;
		List<ProductionItemVO> productionItems = productionItemsFromBuildingName(buildingName);
		ItemProductionVO currentlyInProduction = ItemProductionProxy.getInstance().getItemProduction(building.mBuildingVO.entityNr);
		if (currentlyInProduction == null) {
			return false;
		}
		ItemProductionOrderVO currentOrder = currentlyInProduction.itemProductionOrderVO;
		ProductionItemVO currentlyInProductionItem = findProductionItem(currentOrder.productionItemID, productionItems);

		ItemGVO itemGVO = ZoneProxy.createItemGVOFromItemDescription(currentlyInProductionItem.itemDescription);
		ApplicationFacade.sendNotification("GAIN_RESOURCES_FROM_ITEM_PRODUCER", itemGVO, null);
		return true;
	}



	public void buyItem () {
		if (!mProduction.isValid()) {
			return;
		}
		int currentTime = com.alvoria.anno.@global.ui.getGameTime();
		int elapsedTime = currentTime - mProduction.startTime;
		// Float division truncated to whole items. With 130 seconds elapsed, 60 per item, 5 items
		// and a cost of 10 per item: 2 are finished, 3 remain, and the cost is 30.
		int currentFinishedItems = (int) (elapsedTime / (float) mProduction.productionTimePerItem);
		int instantFinishCost = calculateInstantFinishCosts(mProduction.instantFinishCostPerItem, mProduction.numItemsToProduce - currentFinishedItems);

		var playerHardCurrency = zoneProxy.getPlayer().hardCurrency;
		if (playerHardCurrency >= instantFinishCost) {
			mBuyFastFinishAnimationInProgress = true;
			// Since we install our own progress animation, we must hide the regular UI buttons
			if (inProgressControlButtons != null) {
				inProgressControlButtons.SetActive(false);
			}
			// Stops the per-second refresh so only the animation below writes the labels and fill.
			cancelUpdateTime();
			ItemProductionProxy.getInstance().buyProductionOrder(createProductionOrder(visualizedBuilding.mBuildingDefinition.name, mProduction.currentProductionItemId, -1), visualizedBuilding.mEntityNr);
			// End of the whole order. The animation runs from now to this point.
			int endTime = mProduction.startTime + mProduction.totalDuration;

			ApplicationFacade.sendNotification("SHOW_NOTIFICATION_MESSAGE", mCurrentItem, null);
			ApplicationFacade.sendNotification("GAIN_RESOURCES_TO_BUILDING", instantFinishCost, null);
			// After the start delay, every animated value goes through updateTime(int), so
			// remaining time, count, cost and fill run to completion. onFinishFillAnimation is
			// called at the end.
			E.execWithDelay(buyFastProgressStartDelay, () => {
				NumberProgressAnimator
					.startAnimation(
						currentTime,
						endTime,
						d => {
							updateTime((int) d);
						},
						onFinishFillAnimation,
						this,
						buyFastFinishAnimation);
			});
		} else {
			AOT.KillSwitches.tryShowHardCurrencyShop();
		}
	}

  /// <summary>
  /// Returns at once if the sequence was already ended, for example by a collapse. Otherwise it
  /// announces the full order amount as gained, then finishes the sequence after
  /// openInventoryOnFinishDelay.
  /// </summary>
  private void onFinishFillAnimation () {
    if (!mBuyFastFinishAnimationInProgress) {
      return;
    }
    ItemGVO itemGVO = new ItemGVO(false) {
      icon = mCurrentItem.displayIcon,
      name = "AddGood",
      itemNumber = mProduction.numItemsToProduce
    };
    ApplicationFacade.sendNotification("GAIN_RESOURCES_FROM_BUILDING", itemGVO, null);
		// HACK: We show a fake inventory since the backbone can't handle additional items during "GAIN_RESOURCES_FROM_BUILDING"
		E.execWithDelay(openInventoryOnFinishDelay, () => {
			onFinishBuyAnimation(false);
		});
  }

	/// <summary>
	/// With cancel false, it collects the finished items and opens the inventory. With cancel true,
	/// it only resets. It does nothing when no sequence is running.
	/// </summary>
	private void onFinishBuyAnimation (bool cancel) {
		if (!mBuyFastFinishAnimationInProgress) {
			return;
		}
		mProduction.inValidate();
		if (!cancel) {
			// Grab the item, so the backbone adds a pending notification
			manuallyCollectProductionBoughtByRubies(visualizedBuilding);
			// Uses the order name, which survives the inValidate call just above.
			UiViewExtensions.requestShow(UiManager.M_WindowType_Inventory, mProduction.name);
		}
		
		if (inProgressControlButtons != null) {
			inProgressControlButtons.SetActive(true);
		}

		mBuyFastFinishAnimationInProgress = false;
	}

	public void cancelItem () {
		if (!mProduction.isValid()) {
			return;
		}
		// Id and item id are taken before inValidate, which clears the item id.
		int instanceId = visualizedBuilding.mEntityNr;
		int productionItemId = mProduction.currentProductionItemId;
		mProduction.inValidate();
		cancelUpdateTime();
		ItemProductionProxy.getInstance().stopProductionOrder(createProductionOrder(visualizedBuilding.mBuildingDefinition.name, productionItemId, -1), instanceId);
		ApplicationFacade.sendNotification("SHIP_BUILDING_CANCELED", new ShipConstructionPushInformation(instanceId, productionItemId, 0), null);
	}

	private void showIdleDetails (Building building) {
		idleDetailsHolder.activate();
		inProgressDetailsHolder.deactivate();
		pendingDetailsHolder.deactivate();
		cancelUpdateTime();
	}

	/// <summary>
	/// Opens the ship builder for definition id 605 and the item producer config window otherwise.
	/// Both get the ProductionInfo built in the idle branch.
	/// </summary>
	private void showProductionSelection () {
		int id = mProductionInfo.productionBuilding.mBuildingDefinition.id;

		if (id == SHIPBUILDER_ID) {
			UiViewExtensions.requestShow(UiManager.M_WindowType_ShipBuilder, mProductionInfo);
		} else {
			UiViewExtensions.requestShow(UiManager.M_WindowType_ItemProducerConfig, mProductionInfo);
		}
	}

  private void showProductionInProgress (List<ProductionItemVO> productionItems, ItemProductionVO currentlyInProduction) {
    inProgressDetailsHolder.activate();
    idleDetailsHolder.deactivate();
    pendingDetailsHolder.deactivate();

    ItemProductionOrderVO currentOrder = currentlyInProduction.itemProductionOrderVO;
    ProductionItemVO currentlyInProductionItem = findProductionItem(currentOrder.productionItemID, productionItems);
		mCurrentItem = currentlyInProductionItem;
		mProduction = new CurrentProductionOrder(
      currentlyInProductionItem.name,
      currentOrder.productionItemID,
      currentlyInProductionItem.instantFinishCost,
      currentlyInProductionItem.productionTime,
			(int) currentlyInProduction.startTime,
      currentOrder.amount);
		
		itemTitle.setLocalizedItemText(currentlyInProductionItem.name);
		itemIcon.setIcon(currentlyInProductionItem.displayIcon.camelCaseToLowerCase());
		inputResources.setItems(currentlyInProductionItem.costs.list.getInternalList());
		// Per-unit costs are scaled to the ordered amount.
		foreach (CostItemView item in inputResources.itemViews) {
			item.updateAmount(currentOrder.amount);
		}
		numItemsInProduction.text = currentOrder.amount.toString();
		// Calls the parameterless updateTime by name right away, then every second.
		// UPDATE_TIME_FUNCTION_NAME must match that method's name.
		InvokeRepeating(UPDATE_TIME_FUNCTION_NAME, 0f, REFRESH_INTERVAL_SECONDS);
	}

	/// <summary>
	/// Timer entry point. The repeat stops once the remaining time reaches zero.
	/// </summary>
	private int updateTime () {
		int updatedRemainingTime = updateTime(com.alvoria.anno.@global.ui.getGameTime());
		if (updatedRemainingTime <= 0) {
			cancelUpdateTime();
		}
		return updatedRemainingTime;
	}

  /// <summary>
  /// Example: total 180, start 0, time 130. That gives 50 remaining, 2 finished, and a fill of 1 -
  /// 50/180, about 0.72. Past the end, the remaining time is held at 0.
  /// </summary>
  private int updateTime (int currentTime) {
    int elapsedTime = currentTime - mProduction.startTime;
    int currentFinishedItems = (int) (elapsedTime / (float) mProduction.productionTimePerItem);
    int updatedRemainingTime = mProduction.totalDuration - elapsedTime;
    
		if (updatedRemainingTime <= 0) {
			updatedRemainingTime = 0;
		}

    setRemainingTime(updatedRemainingTime);

		// Count and cost labels are rewritten only when the finished count changes.
		if (currentFinishedItems != mProduction.numItemsFinished) {
			mProduction.numItemsFinished = currentFinishedItems;
			numFinishedItems.text = currentFinishedItems.toString();
			instantFinishCosts.setCostText(calculateInstantFinishCosts(mProduction.instantFinishCostPerItem, mProduction.numItemsToProduce - currentFinishedItems), CostType.HARDCURRENCY.ordinal);
		}
		updateFill(updatedRemainingTime, mProduction.totalDuration);

		return updatedRemainingTime;
	}

	private void cancelUpdateTime () {
		CancelInvoke(UPDATE_TIME_FUNCTION_NAME);
	}

	private void setRemainingTime (int remainingTime) {
		// Seconds are scaled by BB_TIME_MULTIPLIER (1000) before formatting, so 50 becomes 50000.
		this.remainingTime.setLocalizedTimeText(remainingTime * BB_TIME_MULTIPLIER);
	}

	private void updateFill (int remainingTime, int totalDuration) {
		fill.fillAmount = 1f - (float) remainingTime / totalDuration;
	}

	private static bool isProductionItemValid (int productionItemId) {
		return productionItemId != -1;
	}

	private static int calculateInstantFinishCosts (int instantFinishCostPerItem, int numItemsRemaining) {
		return instantFinishCostPerItem * numItemsRemaining;
	}

	private static List<ProductionItemVO> productionItemsFromBuildingName (string buildingName) {
		// The building name must be a key of the production configuration map. The value is cast
		// to ProductionConfigurationVO.
		ProductionConfigurationVO productionConfig = (ProductionConfigurationVO) GameSettingsVO.map_BuildingName_ProductionConfigurationVO[buildingName];
		return productionConfig.productionItems.getInternalList();
	}

  private static string getLocaString (string id) {
		return LocaManager.getInstance().getText("LIP", id);
	}

	/// <summary>
	/// Returns the first item with a matching id, or null if none matches.
	/// </summary>
	private static ProductionItemVO findProductionItem (int itemToFindId, List<ProductionItemVO> productionItems) {
		foreach (ProductionItemVO productionItem in productionItems) {
			if (productionItem.id == itemToFindId) {
				return productionItem;
			}
		}
		return null;
	}

	private static ItemProductionOrderVO createProductionOrder (string buildingName, int productionItemId, int amount) {
		return new ItemProductionOrderVO {
			productionFacilityName = buildingName,
			productionItemID = productionItemId,
			amount = amount
		};
	}
}
