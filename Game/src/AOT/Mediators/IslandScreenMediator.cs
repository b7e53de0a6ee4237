/*
 * Drives the island management screen by reading islands, pending islands, routes and ships from
 * ZoneProxy and ShipProxy, caching them, and pushing them into IslandScreenView whenever a
 * notification or a proxy refresh event arrives. User actions from the view, such as buying,
 * unlocking, exploring, colonizing, deleting or trading, go through advisor or alert
 * confirmations. Their callbacks then call the proxies. The island or ship waiting on a
 * confirmation is held in mIslandSelection or mShipSelection and cleared once the callback runs.
 * onRegister must run first, because it fetches both proxies and subscribes to their refresh
 * events, and onRemove undoes this. Closing the screen runs a coroutine that waits CROSSFADE_TIME
 * before re-enabling island rendering and hiding the view.
 */
using com.alvoria.anno;
using static com.alvoria.anno.@global;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.go;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.integration;
using com.alvoria.anno.itemproduction;
using AOT.Gui;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Logging;
using mx.collections;
using PureMVC.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using flash;

namespace AOT.Mediators
{
	public partial class IslandScreenMediator : UiMediator
	{
		
		/// <summary>
		/// Seconds waited by the closing coroutine and by the deferred market-house selection and
		/// ship-builder launch, so those follow-ups begin once the close wait has elapsed.
		/// </summary>
		private const float CROSSFADE_TIME = 0.6f;
		public const string NAME = "IslandScreenMediator";
		
		private ZoneProxy mZoneProxy;
		private ShipProxy mShipProxy;
		
		private IslandGVO mIslandSelection;
		private ShipGVO mShipSelection;
		
		/// <summary>
		/// Created once in the constructor so the same delegate instances are handed to every
		/// advisor dialog.
		/// </summary>
		private readonly System.Action<uint> onBuyButtonPressedAndConfirmedAction;
		private readonly System.Action<uint> onBuyPendingButtonPressedAndConfirmedAction;
		private readonly System.Action onExplorationConfirmedAction;
		
		/// <summary>
		/// Rebuilt by updateColonizationInfo; each entry pairs a pending island being colonized
		/// with the free unlocked slot it is expected to fill.
		/// </summary>
		private readonly List<ColonizationInfo> mColonizingInfos = new List<ColonizationInfo>(9);
		private mx.collections.ArrayList mIslandList;
		private ArrayCollection mPendingIslandList;
		
		private readonly List<ShipInfo> mShipInfos = new List<ShipInfo>();
		/// <summary>
		/// Set only by the SwitchIsland notification and cleared by goToIsland, which reads it
		/// right after jumpTo to decide whether to white-out.
		/// </summary>
		private bool mIslandSwitchRequested;
		/// <summary>
		/// Blocks a second goToIsland until closeIslandScreenWithCrossfade has finished and resets
		/// it.
		/// </summary>
		private bool mSwitchInProgress;
		
		private ShipListInfoItemView mShownShipListInfoView;

		public IslandScreenMediator()
			: base(NAME, new List<string>
		{
			NotificationIds.ISLAND_SELECTED,
			NotificationIds.IslandListChanged,
			NotificationIds.IslandSwitched,
			NotificationIds.PendingIslandChanged,
			NotificationIds.PendingListChanged,
			NotificationIds.ShowShipRoutes,
			NotificationIds.ShowShipPendingIslands,
			NotificationIds.RouteListChanged,
			NotificationIds.SHIP_ISLAND_EXPLORE_STARTED,
			NotificationIds.SHIP_ISLAND_COLONIZATION_STARTED,
			NotificationIds.SHIP_INFO_POPUP,
			NotificationIds.ShipChanged,
			NotificationIds.SwitchIsland
		})
		{
			onBuyButtonPressedAndConfirmedAction = onBuyButtonPressedAndConfirmed;
			onBuyPendingButtonPressedAndConfirmedAction = onBuyPendingButtonPressedAndConfirmed;
			onExplorationConfirmedAction = onExplorationConfirmed;
		}
		
		private IslandScreenView view
		{
			get { return (IslandScreenView)viewComponent; }
		}

		public List<ColonizationInfo> colonizationInfos
		{
			get { return mColonizingInfos; }
		}
		
		/// <summary>
		/// Re-evaluated on every access, matching buildings on the current island by definition
		/// name.
		/// </summary>
		private IEnumerable<BuildingVO> localShipYards
		{
			get
			{
				var components = ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING);
				return components.getInternalList().ofType<BuildingVO>().where(building =>
					building.buildingDefinition.name == "h_shipyard"
				);
			}
		}
		
		/// <summary>
		/// Reads the cached mIslandList from updateIslands and needs at least two valid endpoints,
		/// e.g. a docked main island plus one docked colonized island gives 2 &gt; 1.
		/// </summary>
		public bool canAddRoute
		{
			get
			{
                return mIslandList.getInternalList().ofType<IslandGVO>().where(canBeDestinationOfTransferRoute).count() > 1;
			}
		}

		/// <summary>
		/// True when at least one shipyard has no running item production; false when the island
		/// has no shipyard.
		/// </summary>
		public bool canBuildShipOnCurrentIsland
		{
			get
			{
				return localShipYards.select(
					buildingVo => ItemProductionProxy.getInstance().getItemProduction(buildingVo.entityNr) == null
					).any(doesNotProduce => doesNotProduce);
			}
		}
		
		private static bool canBeDestinationOfTransferRoute(IslandGVO island)
		{
			// Either colonized or the main island, and in both cases a dock is required.
			return (island.slotState == IslandScreenDefines.SlotState.COLONIZED || island.isMainIsland) && island.hasDock;
		}
		
		public override void onRegister()
		{
			base.onRegister();

			mZoneProxy = (ZoneProxy)facade.retrieveProxy(ZoneProxy.NAME);
			mShipProxy = (ShipProxy)facade.retrieveProxy(ShipProxy.NAME);

			if (mZoneProxy == null)
			{

			}

			// Subscriptions dereference both proxies, so they must be fetched first.
			registerHandlers();
		}

		public override void onRemove()
		{
			// Unsubscribes before the base removal so the refresh events stop calling into a
			// removed mediator.
			unregisterHandlers();
			base.onRemove();
		}

		private void registerHandlers()
		{
			// Proxy refresh events update the view directly, alongside the notification path in
			// handleNotification.
			mShipProxy.ships.refreshed += updateShipsOnView;
			mZoneProxy.getPendingIslandList().refreshed += updatePendingIslands;
		}
		
		private void unregisterHandlers()
		{
			mShipProxy.ships.refreshed -= updateShipsOnView;
			mZoneProxy.getPendingIslandList().refreshed -= updatePendingIslands;
		}
		
		public override void handleNotification(INotification n)
		{
			base.handleNotification(n);
			
			switch (n.name)
			{
				case NotificationIds.IslandListChanged:
				case NotificationIds.IslandSwitched:
					updateIslands();
				break;
				
				case NotificationIds.ISLAND_SELECTED:
					// Uses the default transition flag, so no white-out fade runs.
					closeIslandScreen();
				break;
				
				case NotificationIds.PendingIslandChanged:
				case NotificationIds.PendingListChanged:
					onPendingIslandsChanged();
				break;
				
				case NotificationIds.ShowShipRoutes:
					onShowShipRoutes((ShipGVO)n.getBody());
				break;
				
				case NotificationIds.ShowShipPendingIslands:
					onShowShipPendingIslands((ShipGVO)n.getBody());
				break;

				case NotificationIds.RouteListChanged:
					onRouteListChanged();
				break;

				case NotificationIds.ShipChanged:
					updateShipsOnView();
				break;

				case NotificationIds.SwitchIsland:
					// Only records the request; goToIsland consumes it.
					mIslandSwitchRequested = true;
				break;

				case NotificationIds.SHIP_INFO_POPUP:
					onShipInfoPopup((ShipListInfoItemView)n.body);
					break;
			}
		}

		protected override void handleUiNotification(UiNotification n)
		{
			switch (n.type)
			{
				case UiNotification.Type.SHOW:
					onShowIslandScreen();
				break;

				case UiNotification.Type.HIDE:
					// Restores the island rendering and picking that onShowIslandScreen turned
					// off.
					IslandRender.enableIslandRendering(true);
					InputGameInterface.enablePicking = true;
					view.hide();
				break;
			}
		}

		private void onShipInfoPopup(ShipListInfoItemView shipListInfoView)
		{
			// Toggles the popup. Clicking the shown item again, or passing null, leaves null;
			// clicking another item selects that item.
			mShownShipListInfoView = mShownShipListInfoView != shipListInfoView ? shipListInfoView : null;

			// For example, item A is shown and A is clicked again: the field becomes null while
			// the expander is open, so the popup collapses.
			if (view.shipInfoExpander.isExpanded() && mShownShipListInfoView == null)
			{
				view.shipInfoExpander.collapse();
				return;
			}

			if (mShownShipListInfoView == null)
			{
				return;
			}

			// Keeps the popup's own z and takes x from the clicked item, with y raised by
			// view.popupOffset.
			var popupPosition = view.shipInfoPopup.transform.position;
			popupPosition.x = shipListInfoView.transform.position.x;
			popupPosition.y = shipListInfoView.transform.position.y + view.popupOffset;

			var textToSet = shipListInfoView.infoLabel.text;

			view.shipInfoLabel.setLocalizedResourceText(textToSet);
			view.shipInfoDesc.setLocalizedResourceDescriptionText(textToSet);

			view.shipInfoPopup.transform.position = popupPosition;
			view.shipInfoExpander.expand();
		}

		public void onShipDraggablePanelStarted()
		{
			// Passing null always leaves mShownShipListInfoView null, so an open popup collapses.
			onShipInfoPopup(null);
		}

		private void onRouteListChanged()
		{
			updateShipsOnView();
		}

		private void updateShipsOnView()
		{
			updateShipInfos();
			view.setShips(mShipInfos);
		}
		
		private void onShowShipPendingIslands(ShipGVO ship)
		{
			view.showRoutesShipList();
		}

		private void onShowShipRoutes(ShipGVO ship)
		{
			view.showRouteWizard();
		}
		
		private void onPendingIslandsChanged()
		{
			updatePendingIslands();
		}

		/// <summary>
		/// Linear scan by id that returns the first match, or null for a null list or no match.
		/// </summary>
		private IslandGVO getIslandFrom(int id, System.Collections.IList list)
		{
			IslandGVO res = null;
			if (list != null)
			{
				foreach (IslandGVO island in list)
				{
					if (island.id == id)
					{
						res = island;
						break;
					}
				}
			}
			return res;
		}

		private IslandGVO getIslandFrom(int id, mx.collections.IList list)
		{
			IslandGVO res = null;
			if (list != null)
			{
				// Unwraps the mx list and reuses the plain IList overload.
				res = getIslandFrom(id, list.getInternalList());
			}
			return res;
		}
		
		private IslandGVO getPendingIsland(int id)
		{
			return getIslandFrom(id, mPendingIslandList);
		}
		
		private IslandGVO getIsland(int id)
		{
			return getIslandFrom(id, mIslandList);
		}

		public void closeIslandScreen(bool gotoNewIsland = true)
		{
			// Collapses the expander at once; the remaining close steps run in the coroutine after
			// the crossfade delay.
			view.expander.collapse();
			RalroTix.E.startCoroutine(closeIslandScreenWithCrossfade(gotoNewIsland));
		}

		public void goToIsland(IslandGVO island)
		{
			if (mSwitchInProgress) return;

			mIslandSwitchRequested = false;
			mSwitchInProgress = true;

			// If jumpTo raises SwitchIsland synchronously, mIslandSwitchRequested becomes true
			// before the next line, and the close skips the white-out.
			ZoneProxy.jumpTo(island.id);
			closeIslandScreen(mIslandSwitchRequested);
		}

		private IEnumerator closeIslandScreenWithCrossfade(bool transitionToNewIsland)
		{
			// A white-out is only used when not moving to a new island, and it is finished after
			// the delay.
			if (!transitionToNewIsland)
			{
				FadeInOut.beginWhiteOut();
			}

			yield return E.waitForSeconds(CROSSFADE_TIME);

			IslandRender.enableIslandRendering(true);

			if (!transitionToNewIsland)
			{
				FadeInOut.finishTransition(0);	
			}

			requestHide();

			// Reset last so goToIsland is accepted again only after the screen is hidden.
			mSwitchInProgress = false;
		}

		private void onShowIslandScreen()
		{
			// Data is refreshed before the view is shown so it opens with current ships and
			// islands.
			updateShipsOnView();
			updateIslands();
			
			view.show();
			IslandRender.enableIslandRendering(false);
			InputGameInterface.enablePicking = false;
			// Hides the ship builder so the two screens are not open together.
			requestHide<ShipBuilderView>();
		}

		private void updateIslands()
		{
			// Runs first so the view receives colonization info that matches the new island list.
			updateColonizationInfo();
			mx.collections.ArrayList islandList = mZoneProxy.getIslandList();
			mIslandList = islandList;
			view.setIslands(islandList);
			view.setColonizationInfo(mColonizingInfos);
		}

		private void updatePendingIslands()
		{
			updateColonizationInfo();
			ArrayCollection pendingIslands = mZoneProxy.getPendingIslandList();
			mPendingIslandList = pendingIslands;
			view.setExploredIslands(pendingIslands);
			view.setColonizationInfo(mColonizingInfos);
		}

		private void updateShipInfos()
		{
			// Ships with a route come first, in route order, and each appears once with its first
			// route. Remaining ships follow with a null route.
			mShipInfos.Clear();

			var updatedShips = new HashSet<ShipGVO>();
			var routeList = mZoneProxy.getRouteList();

			foreach (RouteGVO route in routeList.getInternalList())
			{
				var ship = route.ship;
				// For example, routes R1(A), R2(A) and R3(no ship) with ships A and B give (R1,A)
				// then (null,B).
				if (ship != null && updatedShips.Add(ship))
				{
					mShipInfos.Add(new ShipInfo(route, ship));
				}
			}

			foreach (ShipGVO ship in mShipProxy.ships.getInternalList())
			{
				if (updatedShips.Add(ship))
				{
					mShipInfos.Add(new ShipInfo(null, ship));
				}
			}
		}

		public void onPurchase(IslandGVO islandGVO)
		{
			mIslandSelection = islandGVO;
			// Purchase and unlock share the same confirmation callback, so both end in
			// buyIslandSlot for the stored slot position.
			GameMediator.showAdvisor(LocaIds.AdvisorBuyIslandTitle, LocaIds.AdvisorBuyIslandText, (uint)AdvisorScreenMediator.Button.YES | (uint)AdvisorScreenMediator.Button.NO, onBuyButtonPressedAndConfirmedAction, string.Empty, string.Empty);
		}
		
		public void onUnlock(IslandGVO islandGVO)
		{
			mIslandSelection = islandGVO;
			GameMediator.showAdvisor(LocaIds.AdvisorUnlockIslandTitle, LocaIds.AdvisorUnlockIslandText, (uint)AdvisorScreenMediator.Button.YES | (uint)AdvisorScreenMediator.Button.NO, onBuyButtonPressedAndConfirmedAction, string.Empty, string.Empty);
		}

		private void onBuyButtonPressedAndConfirmed(uint buttonPressed)
		{
			// Acts only on YES with a stored island; the selection is cleared whatever the answer.
			if (buttonPressed == (uint)AdvisorScreenMediator.Button.YES && mIslandSelection != null)
			{
				mZoneProxy.buyIslandSlot(mIslandSelection.position);
			}

			mIslandSelection = null;
		}

		public void onPurchasePending(IslandGVO islandGVO)
		{
			mIslandSelection = islandGVO;
			GameMediator.showAdvisor(LocaIds.AdvisorBuyPendingIslandTitle, LocaIds.AdvisorBuyPendingIslandText, (uint)AdvisorScreenMediator.Button.YES | (uint)AdvisorScreenMediator.Button.NO, onBuyPendingButtonPressedAndConfirmedAction, string.Empty, string.Empty);
		}
		
		private void onBuyPendingButtonPressedAndConfirmed(uint buttonPressed)
		{
			// A negative id is not sent to the server.
			if (buttonPressed == (uint)AdvisorScreenMediator.Button.YES && mIslandSelection != null && mIslandSelection.id >= 0)
			{
				ui.mClientMessages.sendMessage(COMMAND.DISABLE_PENDING_ISLAND_EXPIRATION, new IntegerVO{ value = mIslandSelection.id });
			}
			
			mIslandSelection = null;
		}

		public ShipInfo getShipInfoContaining(ShipGVO ship)
		{
			// First throws InvalidOperationException when no cached ship info has a ship with this
			// id.
			return mShipInfos.First(info => info.ship.id == ship.id);
		}
		
		internal void onStartExploration(ShipGVO ship)
		{
			mShipSelection = ship;
			
			// With costs, affordability is refreshed before the alert lists them, and confirming
			// runs onExplorationConfirmed. Without costs, the expedition is sent at once.
			if (ship.exploreCosts != null)
			{
				CostUtil.updateAffordabillity(ship.exploreCosts, ZoneProxy.getIslandGoodsContainer(), mZoneProxy.getPlayer());
				var title = LocaExtensions.asLocalizedLabel(LocaIds.ExpeditionCostTitle);
				var body = LocaExtensions.asLocalizedLabel(LocaIds.ExpeditionCostText);
				
				var data = new AlertScreenQuestionData(title, body, AlertBaseMediator.ok, AlertBaseMediator.cancel, ship.exploreCosts.getInternalList(), 
				                                               delegate(string s, GameObject go) { onExplorationConfirmedAction(); });
				requestShow<AlertScreenQuestionView>(data);	
			} else {
				onExplorationConfirmed();
			}
		}

		internal void onStartColonization(IslandGVO selectedIsland, ShipGVO shipGVO)
		{
			var firstFreeUnlockedSlotOrDefault = getFirstFreeUnlockedSlotOrDefault();
			// Colonization is not requested when every unlocked slot is already reserved by an
			// in-progress colonization.
			if (firstFreeUnlockedSlotOrDefault == null) return;

			var acceptPendingIslandError = mZoneProxy.acceptPendingIslandWithNotificationMessage(shipGVO, selectedIsland.id);
            if (ErrorCodes.NO_ERROR != acceptPendingIslandError)
			{
			}
		}

		private void updateColonizationInfo()
		{
			var i = 0;

			mColonizingInfos.Clear();

			// Sort key is taskTime + startTime, or taskTime + Double.MaxValue when startTime <= 0.
			// E.g. taskTime 100/start 50 gives 150, while taskTime 30/start 0 sorts last.
			var sortedIslands =
				(from island in mZoneProxy.getPendingIslandList().getInternalList().ofType<IslandGVO>()
				 where island.colonizingInProgress
				 select new {island, colonizer = island.colonizingShip}
				 into a orderby a.colonizer.taskTime+(a.colonizer.startTime <= 0 ? Double.MaxValue  : a.colonizer.startTime) select a.island
				).toArray();

			if (sortedIslands.any())
			{
				var sortedFreeSlots = (from island in mZoneProxy.getIslandList().getInternalList().ofType<IslandGVO>()
				             where island.slotState == IslandScreenDefines.SlotState.UNLOCKED
				             orderby island.position
				             select island).toArray();

				// The i-th earliest-finishing island is paired with the i-th lowest-position
				// unlocked slot; islands beyond the slot count get no entry.
				foreach (var island in sortedIslands)
				{
					if (i < sortedFreeSlots.Length)
					{
						ColonizationInfo info;
						info.ship = island.colonizingShip;
						info.slot = sortedFreeSlots[i++];
						info.pending = island;
						mColonizingInfos.Add(info);
					}
				}
			}
		}

		/// <summary>
		/// Matches the slot by id and returns the first entry, or null when none.
		/// </summary>
		public ColonizationInfo? getColonizationInfo(IslandGVO islandSlot)
		{
			foreach (var colonizationInfo in mColonizingInfos)
			{
				if (colonizationInfo.slot.id == islandSlot.id)
				{
					return colonizationInfo;
				}
			}
			return null;
		}

		/// <summary>
		/// Matches the colonizing ship by id and returns the first entry, or null when none.
		/// </summary>
		public ColonizationInfo? getColonizationInfo(ShipGVO ship)
		{
			foreach (var colonizationInfo in mColonizingInfos)
			{
				if (colonizationInfo.ship.id == ship.id)
				{
					return colonizationInfo;
				}
			}
			return null;
		}

		public void startTrading(ShipGVO ship)
		{
			var buildings = ui.mComponentController.getComponentDataList(ComponentTypes.BUILDING);
			// Takes the first "h_markethouse" building; the method returns silently if there is
			// none or it has no game object.
			var harborMaster =  buildings.getInternalList().ofType<BuildingVO>().firstOrDefault(
				building => building.buildingDefinition.name == "h_markethouse"
			);

			if (harborMaster == null)
			{
				return;
			}
			
			var harborMasterGo = BuildingController.getBuildingFromComponent(harborMaster);
			
			if (harborMasterGo != null)
			{
				// Closes with the white-out, then selects and centers the market house once the
				// same delay has passed.
				closeIslandScreen(false);
				RalroTix.E.startCoroutine(selectHarborMaster(CROSSFADE_TIME, harborMasterGo));
			}
		}

		IEnumerator selectHarborMaster(float waitTime, Building harborMaster)
		{
			yield return E.waitForSeconds(waitTime);

			harborMaster.selectAndCenter();
		}
		
		private IslandGVO getFirstFreeUnlockedSlotOrDefault()
		{
			// Free slots are the unlocked ones in list order. Those already promised in
			// mColonizingInfos are skipped, so that list must be current.
			var emptyUnlockedSlots = mZoneProxy.getIslandList().getInternalList().OfType<IslandGVO>().where(
				island => (IslandScreenDefines.SlotState.UNLOCKED == island.slotState)
			);
			
			var colonizingIslands = mColonizingInfos.Select(info => info.slot).toArray();

			return emptyUnlockedSlots.firstOrDefault(island => System.Array.IndexOf(colonizingIslands, island) < 0);
		}

		private void onExplorationConfirmed()
		{
			if (mShipSelection != null)
			{
				// Sends only when a ship is stored, then clears the stored ship either way.
				mShipProxy.sendExpeditionButtonPressed(mShipSelection);
			}

			mShipSelection = null;
		}

		internal void abandonOrRejectIsland(IslandGVO islandGVO)
		{
			// Colonized islands are abandoned and explored pending islands are rejected; any other
			// state does nothing.
			switch (islandGVO.islandState)
			{
				case IslandScreenDefines.IslandState.COLONIZED:
					abandonIsland(islandGVO);
				break;
				
				case IslandScreenDefines.IslandState.EXPLORED:
					rejectIsland(islandGVO);
				break;
			}
		}

		public void onSelectEmptySlotAndColonizeClicked(IslandGVO island)
		{
			view.onSelectEmptySlotAndColonize(island);
		}
		
		private void abandonIsland(IslandGVO islandGVO)
		{
			mZoneProxy.abandonIslandButtonPressed(islandGVO.id);
		}
		
		private void rejectIsland(IslandGVO islandGVO)
		{
			mZoneProxy.rejectPendingIsland(islandGVO.id);
		}

		internal void onDestroyShipClicked(ShipInfo shipInfo)
		{
			// Confirms the live Ship exists before asking. Deletion is only issued when the
			// alert's OK callback runs, and nothing happens if the ship is not found.
			Ship ship = mShipProxy.findShip(shipInfo.ship.id);
			if (ship != null)
			{
				var title = LocaExtensions.asLocalizedLabel(LocaIds.SinkShipWarning_Title);
				// The warning text is formatted with the ship's localized type name.
				var body = LocaManager.instance.getText(LocaCategories.LAB, LocaIds.SinkShipWarning_Message, new flash.Array(shipInfo.ship.localizedType));
				
				var data = new AlertScreenQuestionData(title, body, AlertBaseMediator.ok, AlertBaseMediator.cancel, null, 
				                                               delegate(string s, GameObject go) { ui.mShipController.deleteShipCommand(ship.mShipVO); });
				requestShow<AlertScreenQuestionView>(data);
			}
			else
			{
			}
		}

		internal void onDeleteRouteClicked(RouteGVO routeGVO)
		{
			if (routeGVO != null)
			{
				mShipProxy.stopTransferRoute(routeGVO.id);
			}
			else
			{
			}
		}

		internal void onDeleteTaskClicked(ShipInfo shipInfo)
		{
			if (shipInfo != null)
			{
				// Removes the task by the ship's taskId, not by ship id.
				mShipProxy.removeShipTask(shipInfo.ship.taskId);
			}
		}

		public bool tryGetOptionalColonizerTaskString(ShipGVO ship, out string taskDescription)
		{
			// Returns true with the localized label and the pending island's name when the ship
			// appears in mColonizingInfos; otherwise returns false with an empty string.
			var colonizationInfo = getColonizationInfo(ship);
			if (colonizationInfo != null)
			{
				taskDescription = string.Format("{0} {1}", LocaExtensions.asLocalizedLabel(LocaIds.IslandsKolonizationTimeLeft), LocaManager.instance.getOptionalLocalizedIslandName(colonizationInfo.Value.pending.name));
			}
			else
			{
				taskDescription = string.Empty;
			}
			return colonizationInfo != null;
		}

		public void launchShipBuilder(ShipBuilderView.ShipType shipType)
		{
			var builderLaunched = false;

			// The loop continues after a launch, so each idle shipyard with a building is centered
			// and starts its own deferred builder launch.
			foreach (var buildingVo in localShipYards)
			{
				var itemProduction = ItemProductionProxy.getInstance().getItemProduction(buildingVo.entityNr);
				if (itemProduction == null)
				{
					Building building = BuildingController.getBuildingFromEntityId(buildingVo.entityNr);

					if (building != null)
					{
						closeIslandScreen(false);
						building.center();

                        var launchData = new ShipBuilderLaunchData
				        {
				            building = building,
				            shipType = shipType
				        };
                        
                        RalroTix.E.startCoroutine(launchShipBuilderDeferred(CROSSFADE_TIME, launchData));

						builderLaunched = true;
					}
					else
					{
						
					}
				}
				else
				{
					Log.xinfo("GAME", "Skipping shipyard with id {0} as it's currently producing.", buildingVo.entityNr);
				}
			}

			if (builderLaunched == false)
			{
				
			}
		}

	    private IEnumerator launchShipBuilderDeferred(float waitTime, ShipBuilderLaunchData launchData)
	    {
            // Waits for the close crossfade before showing the ship builder with the chosen
            // building and ship type.
            yield return E.waitForSeconds(waitTime);

            requestShow<ShipBuilderView>(launchData);
	    }
	}
}
