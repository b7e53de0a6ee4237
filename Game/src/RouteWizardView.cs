/*
 * Runs a step-by-step wizard that builds a transport route between two islands. The steps are:
 * pick a start and a target island, pick a ship, choose goods to send, choose goods to bring back,
 * then name the route. A StateMachine holds the current step. On every step change, onStateChanged
 * first runs the leaving actions for the old step, which set the completion flags and fader
 * indicators, and then the entering actions for the new step. Cargo amounts per good are kept in
 * two dictionaries, one per direction, and are mirrored into the route's sendGoods and returnGoods
 * lists. Both directions count against one ship capacity. setup must supply the island screen
 * before show does anything. Finishing opens a name prompt, then passes the route to the
 * RouteWizardMediator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AOT.Gui;
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Logging;
using RalroTix.Util;
using UnityEngine;
using ArrayList = mx.collections.ArrayList;
using Color = UnityEngine.Color;
using Defines = com.alvoria.anno.defines;
using UiView = RalroTix.Gui.UiView;

public class RouteWizardView : ResourceListView, IIslandItemViewParent
{
	[Serializable] public class ShipHolder : ItemHolder<AvailableShipView, ShipInfo> {}

	[Serializable] public class CargoItemHolder : ItemHolder<CargoItemView, MarketHouseItemGVO> {}

	/// <summary>
	/// The order of the values matters. The four steps from SELECT_ISLANDS to
	/// SELECT_DESTINATION_GOODS map to indices 0 to 3 of mStatesCompleted through "state - 1".
	/// </summary>
	public enum States
	{
		DISABLED = 0,
		SELECT_ISLANDS,
		SELECT_SHIPS,
		SELECT_DEPARTURE_GOODS,
		SELECT_DESTINATION_GOODS,
		SET_NAME
	}

	public enum CargoType
	{
		DEPARTURE_CARGO,
		DESTINATION_CARGO
	}

	/// <summary>
	/// Changes the amount for itemId in amountDict in place. maxAmount is the highest total the
	/// item may reach.
	/// </summary>
	private delegate void TradeAmountModifier(int itemId, double maxAmount, Dictionary<int, double> amountDict);

	/// <summary>
	/// With both factors at 1, a long-press step changes the amount by the same UNIT_SCALE_FACTOR
	/// as a single tap.
	/// </summary>
	private const int LARGE_INCREMENT_FACTOR = 1;
	private const int LARGE_DECREMENT_FACTOR = 1;
	/// <summary>
	/// Passed to the input reader when its long-press recognizer is reset one frame after a
	/// long-press step.
	/// </summary>
	private const float REPEAT_LONG_PRESS_AFTER = 0.05f;

	/// <summary>
	/// The route under construction. resetRoute replaces it on every show.
	/// </summary>
	private RouteGVO mRoute;
	private ShipGVO mSelectedShip;
	/// <summary>
	/// Set by the first slot clicked in the island step. mTargetIsland is only set by
	/// onIslandsPicked.
	/// </summary>
	private IslandSlotView mStartIsland;
	private IslandSlotView mTargetIsland;
	/// <summary>
	/// Amount per good id for each direction. syncRouteResourceAmountsFromDicts copies these values
	/// into the route's goods lists. Every good in a route list must have an entry here.
	/// </summary>
	private readonly Dictionary<int, double> mDepartureCargoAmounts = new Dictionary<int, double>();
	private readonly Dictionary<int, double> mDestinationCargoAmounts = new Dictionary<int, double>();
	/// <summary>
	/// Bound to the static modifiers so updateCargo can be handed whichever step size applies.
	/// </summary>
	private readonly TradeAmountModifier incrementTradeItemAmount = incrementTradedItemAmount;
	private readonly TradeAmountModifier largeIncrementTradeItemAmount = largeIncrementTradedItemAmount;
	private readonly TradeAmountModifier decrementTradeItemAmount = decrementTradedItemAmount;
	private readonly TradeAmountModifier largeDecrementTradeItemAmount = largeDecrementTradedItemAmount;
	private CrossFader[] mAllFaders;
	private GeneralInputReader mInputReader;

	/// <summary>
	/// Set by a long press. The next plain click after it is dropped once, and the flag is cleared.
	/// </summary>
	private bool mResourceLongPressed;
	private bool mCargoItemLongPressed;
	/// <summary>
	/// Four step flags, indexed by "state - 1". This array is created in prepareShow, so it does
	/// not exist before the first show.
	/// </summary>
	private bool[] mStatesCompleted;
	private bool mIsShown;

	public IslandScreenView islandScreen;
	public StateMachine stateManager;
	public ExpanderCollapser stateIndicator;
	public ExploredIslandTableView.IslandItemHolder availableStartIslands;
	public ShipHolder availableShips;
	public CargoItemHolder departureCargo;
	public CargoItemHolder destinationCargo;
	public TransportRouteVisualizationView routeVisualization;

	public CrossFader selectIslandscomplete;
	public CrossFader selectShipsComplete;
	public CrossFader selectDepartureGoodsComplete;
	public CrossFader selectDestinationGoodsComplete;
	public CrossFader selectNameComplete;

	public ExpanderCollapser permanentEnabledCollapser;
	public UILabel travelTime;
	public UILabel departureHaveLabel;
	public UILabel departureMaxLabel;
	public UISpriteBase departureGauge;
	public UILabel destinationHaveLabel;
	public UILabel destinationMaxLabel;
	public UISpriteBase destinationGauge;

	public GameObject pickShipButton;
	public GameObject departureCargoButton;
	public GameObject finishWizardButton;

	public CargoItemHolder summaryDepartureCargo;
	public CargoItemHolder summaryDestinationCargo;

	public UITweener[] tweeners;

	/// <summary>
	/// Can't arbitratily extend ResourceListView because of runtime issues within the inspector.
	/// So we just hack the parents screen in here.
	/// </summary>
	public ResourceItemHolder[] departureResourceTabs;
	public GameObject[] departureResourceTabButtonGroups;
	public StateMachine departureSelectedResourceCategoryManager;
	public ResourceItemHolder[] destinationResourceTabs;
	public GameObject[] destinationResourceTabButtonGroups;
	public StateMachine destinationSelectedResourceCategoryManager;
	/// <summary>
	/// Items on the UI labeled by that field is turned off when the user selected any cargo goods.
	/// </summary>
	public UILabel departureHideLabelOnCargoUsage;
	/// <summary>
	/// Items on the UI labeled by that field is turned off when the user selected any cargo goods.
	/// </summary>
	public UILabel destinationHideLabelOnCargoUsage;
	/// <summary>
	/// Maximum number of characters allowed for the route name.
	/// </summary>
	public int maxRouteNameCharCount;

	/// <summary>
	/// Looked up by name from the facade on every access.
	/// </summary>
	private RouteWizardMediator routeWizardMediator
	{
		get
		{
			return (RouteWizardMediator)facade.retrieveMediator("RouteWizardMediator");
		}
	}

	/// <summary>
	/// The route counts as permanent while the collapser is collapsed. The setter toggles only when
	/// IsExpanded equals the value. For example, setting true while expanded toggles to collapsed,
	/// which reads back as true.
	/// </summary>
	private bool isPermanentRoute
	{
		get
		{
			return !permanentEnabledCollapser.expanderCollapser.IsExpanded;
		}
		set
		{
			if (permanentEnabledCollapser.expanderCollapser.IsExpanded == value)
			{
				permanentEnabledCollapser.expanderCollapser.toggle();
			}
		}
	}

	/// <summary>
	/// Invoked upon clicked property on the permanent route inside the view.
	/// </summary>
	internal void onPermanentRouteToggle()
	{
		// The travel time label is rebuilt from mRoute, so it picks up the new loop flag.
		mRoute.loop = isPermanentRoute;
		updateTravelTimeLabel();
	}

	/// <summary>
	/// Returns null outside the two goods steps, and callers check for that.
	/// </summary>
	private ArrayList currentRouteGoodsList
	{
		get
		{
			switch ((States)stateManager.currentState)
			{
				case States.SELECT_DEPARTURE_GOODS:
					return mRoute.sendGoods;
				case States.SELECT_DESTINATION_GOODS:
					return mRoute.returnGoods;
				default:
					return null;
			}
		}
	}

	private bool canFinish
	{
		get
		{
			// Finishing needs all four step flags to be true.
			return mStatesCompleted.all(state => state);
		}
	}

	public bool isShown
	{
		get
		{
			return mIsShown;
		}
	}

	#region GameTickView implementation

	public override void Start()
	{
		base.Start();

		// clampState bounds any requested state to the range DISABLED to SET_NAME.
		stateManager.start((int)States.SELECT_ISLANDS, clampState);
		stateManager.onStateChanged += onStateChanged;

		// The step indicators, reset to their A side by resetFaders on each show.
		mAllFaders = new CrossFader[] { selectIslandscomplete,
			selectShipsComplete,
			selectDepartureGoodsComplete,
			selectDestinationGoodsComplete,
			selectNameComplete };

		mInputReader = AotGlobals.generalInputReader;
	}

	/// <summary>
	/// This method gets called, once the anchor component has been set.
	/// </summary>
	public void setup(IslandScreenView islandScreenView)
	{
		// Subscribes only when a different screen is passed, so calling setup again with the same
		// screen adds no second handler.
		if (islandScreen != islandScreenView)
		{
			islandScreenView.islandSlotTableView.onSelectSlot += onIslandSlotSelected;
		}
		islandScreen = islandScreenView;
	}

	/// <summary>
	/// A slot selected on the island screen in the islands step: the first is the route's start,
	/// the next its target.
	/// </summary>
	private void onIslandSlotSelected(IslandSlotView slot)
	{
		// Slot clicks matter only during the island step.
		if (stateManager.currentState != (int)States.SELECT_ISLANDS)
		{
			return;
		}
		// Once a start is stored, every later click in this step is tried as the target with that
		// same start.
		if (mStartIsland == null)
		{
			mStartIsland = slot;
		}
		else
		{
			onIslandsPicked(mStartIsland, slot);
		}
	}

	public override void show()
	{
		// Without setup there is no island screen to read islands or ships from.
		if (islandScreen == null)
		{
			return;
		}

		// The preselected ship is taken once and cleared on the screen, so a later show does not
		// reuse it.
		var preSelectedShip = islandScreen.selectedRouteShip;
		islandScreen.selectedRouteShip = null;
		prepareShow(islandScreen.colonizedIslands, islandScreen.shipTableView.ships.itemViews, preSelectedShip);
	}

	private void prepareShow(List<IslandGVO> colonizedIslands, List<AvailableShipView> availableShips, ShipGVO preSelectedShip)
	{
		mIsShown = true;

		// The rest of the reset runs in a fixed order. The flag array must exist before
		// resetAllCargoStates calls completeState. resetRoute must run before resetAllCargoStates,
		// because the latter clears the new route's goods lists.
		stateManager.currentState = (int)States.SELECT_ISLANDS;
		mStartIsland = mTargetIsland = null;
		mSelectedShip = null;
		mPreSelectedShip = preSelectedShip;
		mStatesCompleted = new bool[4];

		resetFaders();
		setColonizedIslands(colonizedIslands);
		setAvailableShips(availableShips);
		stateIndicator.expand();
		resetPermanentSwitch();
		resetRoute();
		resetShipNames();
		resetIslandNames();
		resetAllCargoStates();
		unselectAllShips();
		resetTweeners();
	}

	/// <summary>
	/// Set in prepareShow and used when the ship step is entered.
	/// </summary>
	private ShipGVO mPreSelectedShip;

	/// <summary>
	/// Finds the preselected ship by id among this wizard's ship views, selects it and makes it the
	/// route ship. It is cleared whether or not a match was found, so only the first entry into the
	/// ship step uses it.
	/// </summary>
	private void preselectShip()
	{
		if (mPreSelectedShip != null)
		{
			var ships = availableShips.itemViews;
			for (var i = 0; i < ships.Count; ++i)
			{
				if (ships[i].shipInfo.ship.id == mPreSelectedShip.id)
				{
					onShipSelected(ships[i]);
					setRouteShip();
					break;
				}
			}

			mPreSelectedShip = null;
		}
	}

	/// <summary>
	/// Runs on show and whenever the route ship changes. Amounts chosen against one ship's capacity
	/// are dropped rather than carried over to another ship.
	/// </summary>
	private void resetAllCargoStates()
	{
		mDepartureCargoAmounts.Clear();
		mDestinationCargoAmounts.Clear();
		mRoute.sendGoods.removeAll();
		mRoute.returnGoods.removeAll();

		resetCargoHolders();
		resetGauges();

		// Both goods steps become incomplete, and their indicators fade back to A.
		completeState(States.SELECT_DEPARTURE_GOODS, false);
		completeState(States.SELECT_DESTINATION_GOODS, false);
	}

	private void resetCargoHolders()
	{
		departureCargo.setParent(this);
		destinationCargo.setParent(this);
		departureCargo.deactivateAllItems();
		destinationCargo.deactivateAllItems();
	}

	private void resetGauges()
	{
		departureHaveLabel.text = "0";
		destinationHaveLabel.text = "0";
		// With no route or no ship, the max labels show a capacity of 0.
		var capacity = mRoute != null && mRoute.ship != null ? mRoute.ship.capacity : .0;
		departureMaxLabel.setGoodsText(capacity);
		destinationMaxLabel.setGoodsText(capacity);
		departureGauge.fillAmount = destinationGauge.fillAmount = 0f;
	}

	private void resetPermanentSwitch()
	{
		isPermanentRoute = false;
	}

	private void resetRoute()
	{
		// Each show starts from a fresh route carrying the localized default name.
		mRoute = new RouteGVO() { name = "NewRouteName".asLocalizedLabel() };
		routeVisualization.setRouteName(mRoute);
	}

	private void resetShipNames()
	{
		routeVisualization.setShipName("ShipName".asLocalizedLabel());
	}

	private void resetIslandNames()
	{
		routeVisualization.setDepartureIslandName("StartIsland".asLocalizedLabel());
		routeVisualization.setDestinationIslandName("DestinationIsland".asLocalizedLabel());
	}

	/// <summary>
	/// Side A shows a step as not done, and side B shows it as done (see completeState).
	/// </summary>
	private void resetFaders()
	{
		foreach (var crossFader in mAllFaders)
		{
			crossFader.tweenA.alpha = 1f;
			crossFader.tweenB.alpha = 0f;
		}
	}

	public override void hide()
	{
		// Only the flag and the visuals are reset here. The route and cargo remain until the next
		// show rebuilds them.
		mIsShown = false;

		stateManager.currentState = (int)States.DISABLED;
		stateManager.hideAllDialogs();
		stateIndicator.collapse();
		routeVisualization.hideIslandVisualization();
	}

	#endregion

	/// <summary>
	/// For example, 7 becomes 5 (SET_NAME) and -1 becomes 0 (DISABLED).
	/// </summary>
	public static int clampState(int currentState)
	{
		return Mathf.Clamp(currentState, 0, (int)States.SET_NAME);
	}

	/// <summary>
	/// With limitToActiveStates, a step after the island step is entered only if the step before it
	/// is complete. For example, a nextState of 3 (SELECT_DEPARTURE_GOODS) checks the flag of
	/// SELECT_SHIPS at index 1. DISABLED and SELECT_ISLANDS always pass.
	/// </summary>
	public void setWizardState(int nextState, bool limitToActiveStates)
	{
		var isInvalidState = limitToActiveStates && nextState > (int)States.SELECT_ISLANDS && !isCompleted((States)(nextState - 1));

		if (!isInvalidState)
		{
			stateManager.currentState = nextState;
		}
	}

	/// <summary>
	/// Valid only for the four steps that have a flag, SELECT_ISLANDS through
	/// SELECT_DESTINATION_GOODS.
	/// </summary>
	private bool isCompleted(States state)
	{
		return mStatesCompleted[((int)state) - 1];
	}

	/// <summary>
	/// Records the flag and fades the matching indicator to B when complete or to A when not. Only
	/// the four flagged steps have a case.
	/// </summary>
	private void completeState(States state, bool completed)
	{
		mStatesCompleted[((int)state) - 1] = completed;
		CrossFader crossFader = null;

		switch (state)
		{
			case States.SELECT_ISLANDS:
				crossFader = selectIslandscomplete;
				break;
			case States.SELECT_SHIPS:
				crossFader = selectShipsComplete;
				break;
			case States.SELECT_DEPARTURE_GOODS:
				crossFader = selectDepartureGoodsComplete;
				break;
			case States.SELECT_DESTINATION_GOODS:
				crossFader = selectDestinationGoodsComplete;
				break;
		}

		if (null != crossFader)
		{
			if (completed)
			{
				crossFader.fadeToB();
			}
			else
			{
				crossFader.fadeToA();
			}
		}
	}

	public void onIslandsPicked(IslandSlotView startIslandSlot, IslandSlotView targetIslandSlot)
	{
		if (mRoute == null)
		{
			// mRoute is still null if islands are picked before the first show.
			resetRoute();
		}

		mRoute.startIsland = startIslandSlot.island;
		mRoute.targetIsland = targetIslandSlot.island;
		mStartIsland = startIslandSlot;
		mTargetIsland = targetIslandSlot;

		// With invalid islands, the slots are stored but the wizard stays in the island step.
		if (mRoute.hasValidIslands)
		{
			// Build containers for the PL
			ZoneProxy.getGoodsContainerForIsland(startIslandSlot.island.id);
			ZoneProxy.getGoodsContainerForIsland(targetIslandSlot.island.id);

			routeVisualization.setIslands(mRoute, mStartIsland.transform, mTargetIsland.transform);
			stateManager.advanceState();
		}
	}

	/// <summary>
	/// The ship is set on the route in any case, but the wizard advances only once the island step
	/// is complete.
	/// </summary>
	public void onShipPicked()
	{
		setRouteShip();

		if (isCompleted(States.SELECT_ISLANDS))
		{
			routeVisualization.setShip(mRoute, mStartIsland.transform, mTargetIsland.transform);
			stateManager.advanceState();
		}
	}

	private void setRouteShip()
	{
		// The cargo is reset only for a first ship or a different ship id. Picking the same ship
		// again keeps the chosen goods.
		var shipIsChanged = mRoute.ship == null || mRoute.ship.id != mSelectedShip.id;
		mRoute.ship = mSelectedShip;

		if (shipIsChanged)
		{
			resetAllCargoStates();
		}
	}

	public void gotoNextState()
	{
		stateManager.advanceState();
	}

	/// <summary>
	/// All ships are deselected first. A ship that already has a route is not taken, and
	/// mSelectedShip keeps its previous value.
	/// </summary>
	public void onShipSelected(AvailableShipView selectedShip)
	{
		unselectAllShips();

		var shipCanBeSelected = !selectedShip.hasRouteAssigned;

		if (shipCanBeSelected)
		{
			mSelectedShip = selectedShip.shipInfo.ship;
			selectedShip.onSelect();
		}

		// The pick button is shown only for a selectable ship, and only after the islands are
		// done.
		pickShipButton.SetActive(shipCanBeSelected && isCompleted(States.SELECT_ISLANDS));
	}

	private void unselectAllShips()
	{
		foreach (var ship in availableShips.itemViews)
		{
			ship.onDeselect();
		}
	}

	private void resetTweeners()
	{
		foreach (var key in tweeners)
		{
			key.Reset();
		}
	}

	public void onResourceSelected(RouteWizardResourcesItemView resource)
	{
		onResourceSelected(resource, false);
	}

	/// <summary>
	/// A tap adds one unit of the good to the current direction, and a long press adds a large
	/// step. Nothing happens outside the goods steps or without a route ship.
	/// </summary>
	public void onResourceSelected(RouteWizardResourcesItemView resource, bool largeIncrement)
	{
		if (mustSkipResourceSelection(largeIncrement))
		{
			return;
		}

		var itemList = currentRouteGoodsList;

		if (null != itemList && mRoute.ship != null)
		{
			// The good must be in the list before updateCargo, because updateMarkethouseItem looks
			// it up there.
			ensureMarketHouseItemIsContained(itemList, resource.marketHouseItem);
			updateCargo(resource.marketHouseItem.id, mRoute.ship.capacity, largeIncrement ? largeIncrementTradeItemAmount : incrementTradeItemAmount);
		}

		if (largeIncrement) {
			// The long-press recognizer is reset a frame later, so that holding the press keeps
			// producing steps.
			E.startCoroutine(resetLongPressNextFrame());
		}
	}

	/// <summary>
	/// Example sequence: a long press is processed and sets the flag, the next click is skipped and
	/// clears the flag, and a following click is processed.
	/// </summary>
	private bool mustSkipResourceSelection(bool largeIncrement)
	{
		if (largeIncrement)
		{
			mResourceLongPressed = true;
		}
		else if (mResourceLongPressed)
		{
			mResourceLongPressed = false;
			// Skip
			return true;
		}
		return false;
	}

	/// <summary>
	/// Ensures, that this item is inside this list
	/// </summary>
	/// <param name="itemList">Item list.</param>
	/// <param name="item">Item.</param>
	private void ensureMarketHouseItemIsContained(ArrayList itemList, MarketHouseItemGVO item)
	{
		var itemIsContained = itemList.getInternalList().OfType<MarketHouseItemGVO>().any(listItem => listItem.id == item.id);

		if (!itemIsContained)
		{
			itemList.addItem(item);
		}
	}

	/// <summary>
	/// Adjusts one good's amount in the current step's dictionary, then pushes the result to the
	/// route lists, the cargo holder and the gauges.
	/// </summary>
	private void updateCargo(int itemId, double cargoCapacity, TradeAmountModifier modifier)
	{
		var itemList = currentRouteGoodsList;

		Dictionary<int, double> amountDict;
		CargoItemHolder cargo;

		if (stateManager.currentState == (int)States.SELECT_DEPARTURE_GOODS)
		{
			amountDict = mDepartureCargoAmounts;
			cargo = departureCargo;
		}
		else
		{
			amountDict = mDestinationCargoAmounts;
			cargo = destinationCargo;
		}

		// This is the free capacity plus what this good already holds. For example, with capacity
		// 100, departure {A:30} and destination {B:20}, good A in the departure step gets
		// 100-30-20+30 = 80 as its cap.
		var remainingCargoCapacity = cargoCapacity - mDepartureCargoAmounts.Values.sum() - mDestinationCargoAmounts.Values.sum() + (amountDict.ContainsKey(itemId) ? amountDict[itemId] : 0);

		switch ((States)stateManager.currentState)
		{
			case States.SELECT_DEPARTURE_GOODS:
			case States.SELECT_DESTINATION_GOODS:
				// The order matters. First the dictionary changes. Then the list item is updated,
				// or removed together with its dictionary entry at zero or below. Then all amounts
				// are resynced before the holder is refreshed.
				modifier(itemId, remainingCargoCapacity, amountDict);
				updateMarkethouseItem(itemList, itemId, amountDict);
				syncRouteResourceAmountsFromDicts();
				cargo.setItems(itemList.getInternalList());
				updateCargoGaugesUI();
				break;

			default:
				Log.xerror("GAME", "Unexpected resource selection in state manager state {0}.", stateManager.currentState);
				break;
		}

		// The cargo button requires at least one good in either direction. Removing all goods also
		// clears a completed destination step.
		var cargoIsValid = isCargoValid();
		departureCargoButton.SetActive(cargoIsValid);

		if (!cargoIsValid && isCompleted(States.SELECT_DESTINATION_GOODS))
		{
			completeState(States.SELECT_DESTINATION_GOODS, false);
		}
	}

	/// <summary>
	/// A missing entry starts from 0. The new total is capped at maxAmount.
	/// </summary>
	private static void incrementTradedItemAmount(int itemId, double maxAmount, Dictionary<int, double> dict)
	{
		var amount = dict.ContainsKey(itemId) ? dict[itemId] : 0;
		dict[itemId] = Math.Min(amount + Defines.UNIT_SCALE_FACTOR, maxAmount);
	}

	private static void largeIncrementTradedItemAmount(int itemId, double maxAmount, Dictionary<int, double> dict)
	{
		var amount = dict.ContainsKey(itemId) ? dict[itemId] : 0;
		dict[itemId] = Math.Min(amount + LARGE_INCREMENT_FACTOR * Defines.UNIT_SCALE_FACTOR, maxAmount);
	}

	/// <summary>
	/// Unknown ids are ignored. maxAmount is not used. A result of zero or below is removed by
	/// updateMarkethouseItem.
	/// </summary>
	private static void decrementTradedItemAmount(int itemId, double maxAmount, Dictionary<int, double> dict)
	{
		if (dict.ContainsKey(itemId))
		{
			dict[itemId] -= Defines.UNIT_SCALE_FACTOR;
		}
	}

	private static void largeDecrementTradedItemAmount(int itemId, double maxAmount, Dictionary<int, double> dict)
	{
		if (dict.ContainsKey(itemId))	
		{
			dict[itemId] -= LARGE_DECREMENT_FACTOR * Defines.UNIT_SCALE_FACTOR;
		}
	}

	/// <summary>
	/// If the good is not in the list, nothing changes, and any dictionary entry for it stays.
	/// </summary>
	private void updateMarkethouseItem(ArrayList list, int itemId, Dictionary<int, double> amountDict)
	{
		var item = list.getInternalList().OfType<MarketHouseItemGVO>().firstOrDefault(i => i.id == itemId);
		var itemIsAlreadyInDictionary = amountDict.ContainsKey(itemId);

		if (item == null)
		{
			return;
		}

		if (itemIsAlreadyInDictionary && amountDict[itemId] > 0)
		{
			item.amount = amountDict[itemId];
		}
		else
		{
			list.removeItem(item);
			if (itemIsAlreadyInDictionary) {
				amountDict.Remove(itemId);
			}
		}
	}

	/// <summary>
	/// Every good in sendGoods and returnGoods must have an entry in its dictionary, otherwise the
	/// indexer throws. Goods enter the lists only in onResourceSelected, which then gives them an
	/// entry.
	/// </summary>
	private void syncRouteResourceAmountsFromDicts()
	{
		foreach (MarketHouseItemGVO resource in mRoute.sendGoods.getInternalList())
		{
			resource.amount = mDepartureCargoAmounts[resource.id];
		}

		foreach (MarketHouseItemGVO resource in mRoute.returnGoods.getInternalList())
		{
			resource.amount = mDestinationCargoAmounts[resource.id];
		}
	}

	public void onCargoItemClicked(CargoItemView cargoItemView, bool largeDecrement)
	{
		if (mustSkipCargoSelection(largeDecrement))
		{
			return;
		}

		// A capacity of 0 is passed because the decrement modifiers do not use it.
		updateCargo(cargoItemView.goodId, 0, largeDecrement ? largeDecrementTradeItemAmount : decrementTradeItemAmount);

		if (largeDecrement) {
			E.startCoroutine(resetLongPressNextFrame());
		}
	}

	private IEnumerator resetLongPressNextFrame()
	{
		// Waits one frame before resetting the recognizer.
		yield return null;
		mInputReader.resetLongPressRecognizerState(REPEAT_LONG_PRESS_AFTER);
	}

	private bool mustSkipCargoSelection(bool largeDecrement)
	{
		if (largeDecrement)
		{
			mCargoItemLongPressed = true;
		}
		else if (mCargoItemLongPressed)
		{
			mCargoItemLongPressed = false;
			// Skip further processing
			return true;
		}
		return false;
	}

	public void onStartCargoSelected()
	{
		// Leaving the departure step does not set its flag, so the flag is set here before
		// advancing.
		completeState(States.SELECT_DEPARTURE_GOODS, true);
		stateManager.advanceState();
	}

	public void onDestinationCargoSelected()
	{
		// The destination flag is set when this step is left, from isCargoValid.
		stateManager.advanceState();
	}

	/// <summary>
	/// Assigns the cargo list to route and asks for the route name before creating the trade route.
	/// </summary>
	public void onRouteFinished()
	{
		// The name, loop flag and amounts are written to the route before the prompt, which is
		// prefilled with the current name.
		mRoute.name = routeVisualization.getRouteName();
		mRoute.loop = isPermanentRoute;
		syncRouteResourceAmountsFromDicts();

		selectNameComplete.fadeToB();
		var lHeadline = "createnewroute".asLocalizedLabel();
		var lCancel = AlertBaseMediator.ok;
		var lInput = "routename".asLocalizedLabel();
		var lAlertInputData = new AlertScreenInputData(lHeadline, lInput, lCancel, mRoute.name, mRoute.name, finishTradeRouteCreation, maxRouteNameCharCount, UIInput.KeyboardType.Default);
		UiView.alert.requestShow(lAlertInputData);
	}

	/// <summary>
	/// Called by the alert with the entered name. It hands the route to the mediator, then closes
	/// the wizard on the island screen.
	/// </summary>
	private void finishTradeRouteCreation(string routeName)
	{
		mRoute.name = routeName;
		onTradeRouteCreated(mRoute);
		hide();
		islandScreen.disableRouteWizard();
	}

	public void disableRouteWizard()
	{
		hide();
		islandScreen.disableRouteWizard();
	}

	private void deferredHide()
	{
		hide();
	}

	private void onStateChanged(int currentState, int previousState)
	{
		// Leaving actions run first, so completion flags are up to date when, for example,
		// SET_NAME reads canFinish.
		actAccordingToPreviousState((States)previousState);
		actAccordingToCurrentState((States)currentState);
	}

	private void actAccordingToCurrentState(States currentState)
	{
		switch (currentState)
		{
			case States.SELECT_ISLANDS:
			islandScreen.islandSlotTableView.showOnlyColonizedIslandSlots();
			routeVisualization.hideIslandVisualization();
			routeVisualization.hideShipIcon();
			break;

			case States.SELECT_SHIPS:
			routeVisualization.hideShipIcon();
			preselectShip();
			// When returning to this step, the pick button shows if the route already has a ship.
			pickShipButton.SetActive(null != mRoute.ship);
			break;

			case States.DISABLED:
			islandScreen.islandSlotTableView.showAllIslandSlots();
			break;

			case States.SELECT_DEPARTURE_GOODS:
			if (mRoute.startIsland != null)
			{
				showDepartureResources(mRoute.startIsland.id);
			}
			// The button is shown only if some cargo already exists in either direction.
			departureCargoButton.SetActive(isCargoValid());
			routeVisualization.setArrowSpriteHighlight(true, true);
			break;

			case States.SELECT_DESTINATION_GOODS:
			if (mRoute.targetIsland != null)
			{
				showDestinationResources(mRoute.targetIsland.id);
			}
			routeVisualization.setArrowSpriteHighlight(false, true);
			break;

			case States.SET_NAME:
			updateTravelTimeLabel();
			// The finish button needs all four step flags.
			finishWizardButton.SetActive(canFinish);
			break;
		}
	}

	private void updateTravelTimeLabel()
	{
		travelTime.text = SharedShipListItemFunctionality.getTotalTravelTimeOrEmptyString(mRoute, true);
	}

	private void actAccordingToPreviousState(States previousState)
	{
		switch (previousState)
		{
			case States.SELECT_ISLANDS:
			// The island step is complete only with valid islands and both slots stored, and only
			// then are the selected slots and their visualization shown.
			var newProgressState = mRoute.hasValidIslands && null != mStartIsland && null != mTargetIsland;

			if (newProgressState)
			{
				islandScreen.islandSlotTableView.showOnlySelectedIslandSlots(mStartIsland, mTargetIsland);
				routeVisualization.showIslandVisualization();
			}
			completeState(previousState, newProgressState);
			break;

			case States.SELECT_SHIPS:
			if (mRoute.hasAnchoredValidShip)
			{
				routeVisualization.showShipIcon();
			}
			// The ship step's flag always equals hasAnchoredValidShip when the step is left.
			completeState(previousState, mRoute.hasAnchoredValidShip);
			break;

			case States.SELECT_DEPARTURE_GOODS:
			syncSummaryCargo();
			routeVisualization.setArrowSpriteHighlight(true, false);
			break;

			case States.SELECT_DESTINATION_GOODS:
			completeState(States.SELECT_DESTINATION_GOODS, isCargoValid());
			syncSummaryCargo();
			routeVisualization.setArrowSpriteHighlight(false, false);
			break;
		}
	}

	/// <summary>
	/// Goods in just one direction are enough.
	/// </summary>
	private bool isCargoValid()
	{
		return (mRoute.sendGoods.length + mRoute.returnGoods.length) > 0;
	}

	private void syncSummaryCargo()
	{
		summaryDepartureCargo.deactivateAllItems();
		summaryDestinationCargo.deactivateAllItems();
		// Arbitrary number of 4 which results in 4 departure + 4 destination cargo items at most,
		// due to the layout of the ui.
		summaryDepartureCargo.setItems(mRoute.sendGoods.getInternalList().Take(4).ToList());
		summaryDestinationCargo.setItems(mRoute.returnGoods.getInternalList().Take(4).ToList());
	}

	/// <summary>
	/// Both gauges show the combined total, because the two directions share one capacity. For
	/// example, 30 out plus 20 back on a capacity of 100 gives a fill of 0.5. The fill is clamped
	/// to the range 0 to 1, and a route ship is required.
	/// </summary>
	private void updateCargoGaugesUI()
	{
		var totalCargoDepart = mDepartureCargoAmounts.Values.sum();
		var totalCargoReturn = mDestinationCargoAmounts.Values.sum();
		var totalCargo = totalCargoDepart + totalCargoReturn;

		departureHaveLabel.setGoodsText(totalCargo);
		destinationHaveLabel.setGoodsText(totalCargo);
		departureMaxLabel.setGoodsText(mRoute.ship.capacity);
		destinationMaxLabel.setGoodsText(mRoute.ship.capacity);
		var filledPercentage = (float)Math.Max(0.0, Math.Min(1.0, totalCargo / mRoute.ship.capacity));
		departureGauge.fillAmount = destinationGauge.fillAmount = filledPercentage;
		updateHideCargoLabels();
	}

	/// <summary>
	/// Each direction's label shows only while that direction carries nothing. Both labels are
	/// optional.
	/// </summary>
	private void updateHideCargoLabels()
	{
		var totalDepartureCargo = mDepartureCargoAmounts.Values.sum();
		var totalDestinationCargo = mDestinationCargoAmounts.Values.sum();
		if (departureHideLabelOnCargoUsage != null)
		{
			departureHideLabelOnCargoUsage.gameObject.SetActive(totalDepartureCargo <= 0);
		}
		if (destinationHideLabelOnCargoUsage != null)
		{
			destinationHideLabelOnCargoUsage.gameObject.SetActive(totalDestinationCargo <= 0);
		}
	}

	private void setColonizedIslands(List<IslandGVO> colonizedIslands)
	{
		availableStartIslands.deactivateAllItems();
		availableStartIslands.setParent(this);
		foreach (var island in colonizedIslands)
		{
			availableStartIslands.addItem(island);
		}
		unselectColonizedIslands();
		availableStartIslands.dragPanel.scrollBackToStartPosition(withTween: true);
	}

	/// <summary>
	/// Earlier views are deactivated, then a ship is listed only if its source view is active and
	/// it is anchored, owned by the player and able to transport.
	/// </summary>
	private void setAvailableShips(List<AvailableShipView> availableShips)
	{
		this.availableShips.setParent(this);
		foreach (var ship in this.availableShips.itemViews)
		{
			ship.deactivate(true);
		}
		foreach (var ship in availableShips)
		{
			var hasEquivalentActivatedShipView = ship.itemController.isActive();

			if (hasEquivalentActivatedShipView)
			{
				var aShip = ship.shipInfo.ship;
				var canBeUsedForTrading = aShip.anchored
					&& aShip.myOwnShip
					&& aShip.canTransport;

				if (canBeUsedForTrading)
				{
					this.availableShips.addItem(ship.shipInfo);
				}
			}
		}
		this.availableShips.dragPanel.scrollBackToStartPosition(withTween: true);
	}

	public void selectItem(IslandItemView island)
	{
		unselectColonizedIslands();
		island.onSelect();
	}

	private void unselectColonizedIslands()
	{
		foreach (var island in availableStartIslands.itemViews)
		{
			island.onDeselect();
		}
	}

	#region Implementation of IIslandItemViewParent

	void IIslandItemViewParent.onAbandonIslandClicked(IslandItemView islandItemView) { }

	public void onBuyPendingIslandClicked (IslandItemView islandItemView) { }

	public void onSelectEmptySlotAndColonizeClicked (IslandItemView islandItemView) { }

	#endregion

	#region ResourceListView

	internal void onClickedResource (RouteWizardResourcesItemView tradeResourcesItemView)
	{
		onResourceSelected(tradeResourcesItemView);
	}

	internal void onLongPressedResource (RouteWizardResourcesItemView tradeResourcesItemView)
	{
		onResourceSelected(tradeResourcesItemView, true);
	}

	#endregion

	#region RouteWizardView

	/// <summary>
	/// Creates the trade route.
	/// </summary>
	internal void onTradeRouteCreated(RouteGVO route)
	{
		routeWizardMediator.onTradeRouteCreated(route);
	}

	/// <summary>
	/// Points the inherited resource fields at the departure set before initResourceUI uses them.
	/// The two show methods share these fields, so the last one called determines which set is
	/// active.
	/// </summary>
	internal void showDepartureResources(int islandId)
	{
		resourceTabs = departureResourceTabs;
		resourceTabButtonGroups = departureResourceTabButtonGroups;
		selectedResourceCategoryManager = departureSelectedResourceCategoryManager;
		var goodsContainerVO = routeWizardMediator.getGoodsContainerOrDefaultFor(islandId);
		initResourceUI(goodsContainerVO);
		updateHideCargoLabels();
	}

	/// <summary>
	/// Same as showDepartureResources, using the destination tabs and the target island's goods
	/// container.
	/// </summary>
	internal void showDestinationResources(int islandId)
	{
		resourceTabs = destinationResourceTabs;
		resourceTabButtonGroups = destinationResourceTabButtonGroups;
		selectedResourceCategoryManager = destinationSelectedResourceCategoryManager;
		var goodsContainerVO = routeWizardMediator.getGoodsContainerOrDefaultFor(islandId);
		initResourceUI(goodsContainerVO);
		updateHideCargoLabels();
	}

	#endregion
}
