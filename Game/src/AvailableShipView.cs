/*
 * Drives one entry in a ship list: it shows the ship's name and icons, its state colors, its
 * voyage progress, its upkeep and the islands, fertilities and deposits an explorer could find.
 * Its action buttons either go to a parent ShipTableView or RouteWizardView, or go straight to the
 * ship proxy. setup must run before any update, because the drag panel and the proxies are fetched
 * there. update feeds updateWithoutDeactivating, which refreshes the flags, buttons, icons,
 * colors, text lines and find lists in a fixed order. Selection goes through delayed Invoke calls:
 * onSelect schedules the expansion, and onDeselect or destroy cancels any pending calls. The drag
 * panel's restrictWithinPanel flag is shared by press, release, onExpand and the delayed restore.
 */
using System;
using System.Collections.Generic;
using flash;
using String = System.String;
using UnityEngine;
using com.alvoria.anno;
using com.alvoria.anno.cost;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.clientlogic;
using com.alvoria.util;

using com.alvoria.anno.island;
using com.alvoria.anno.item;
using com.alvoria.anno.ship;
using AOT.Views.Util;

/// <summary>
/// Ship list entry: state colors, voyage progress, upkeep, possible exploration finds and the
/// ship's action buttons.
/// </summary>
public class AvailableShipView : ShipView
{
	#region Constants

	/// <summary>
	/// Keys into IslandGenerationConfigVO.getLoottable; the fertilities and deposits names also
	/// pick the target holder in the switch of addPossibleLootItemResources.
	/// </summary>
	private const string ISLAND_SIZE_LOOT_NAME = "Size";
	private const string FERTILITIES_LOOT_NAME = "Fertilities";
	private const string DEPOSITS_LOOT_NAME = "DepositTypes";

	/// <summary>
	/// Keys of islandSizeToIconPrefab; addPossibleIslandSizes also appends the same loot content
	/// strings to "IslandSize" to build localization keys.
	/// </summary>
	private const string ISLAND_SIZE_SMALL  = "Small";
	private const string ISLAND_SIZE_MEDIUM = "Medium";
	private const string ISLAND_SIZE_LARGE  = "Large";

	private const string POSSIBLE_RESOURCES_ID = "PossibleResources";
	private const string POSSIBLE_DEPOSIT_ID   = "PossibleDeposits";

	/// <summary>
	/// The same delay is used for the deferred expansion in highlight and for restoring the drag
	/// restriction after press, so both happen at about the same time.
	/// </summary>
	public const float HIGHLIGHT_DELAY_SECONDS = 0.25f;

	#endregion

	#region Private fields

	/// <summary>
	/// Found in the parents during setup and null before it; press, release, onExpand and the
	/// delayed restore write its restrictWithinPanel flag, and deferredHighLight reads its
	/// isPressed state.
	/// </summary>
	private UIDraggablePanel mDragPanel;
	/// <summary>
	/// ZoneProxy resolves the ship's island for the start icon, ShipProxy sends treasure hunts and
	/// expeditions and looks ships up by id, and ShipConstructionProxy supplies the explorer task
	/// definitions.
	/// </summary>
	private ZoneProxy mZoneProxy;
	private ShipProxy mShipProxy;
	private ShipConstructionProxy mShipConstructionProxy;

	/// <summary>
	/// Shared by every instance and filled once in the static constructor; getSafeIslandPrefab
	/// falls back to the Small entry.
	/// </summary>
	private static Dictionary<string, Prefab> islandSizeToIconPrefab = new Dictionary<string, Prefab>();

	#endregion

	#region Inspector fields

	/// <summary>
	/// Every button is null-checked before use, so a prefab can leave any of them unassigned;
	/// costsLabel and costsInfo are used without a check.
	/// </summary>
	public GameObject treasureHuntButton;
	public GameObject colonizeButton;
	public GameObject exploreInfo;
	public GameObject exploreButton;
	public GameObject addRouteButton;
	public GameObject tradeButtton;
	public GameObject costsInfo;
	public UILabel costsLabel;
	public GameObject explorerFertilitiesBackground;
	public GameObject explorerResourcesBackground;
	public GameObject explorerSpacer;
	public UITable shipListTable;
	public UILabel shipNameLabel;
	public global::AOT.Views.Util.IconHolder shipSizeIcon;
	public global::AOT.Views.Util.IconHolder shipTypeIcon;

	/// <summary>
	/// updateColors picks from these pairs by two conditions: idle or active (the anchored flag),
	/// and plain or selected (the expander state, for the background only).
	/// </summary>
	public Color colorBackgroundIdle;
	public Color colorFertilitiesIdle;
	public Color colorBackgroundIdleSelected;
	public Color colorBackgroundActive;
	public Color colorFertilitiesActive;
	public Color colorBackgroundActiveSelected;
	public Color colorHeaderIdle;
	public Color colorHeaderActive;
	public Color colorFooterIdle;
	public Color colorFooterActive;

	public UILabel remainingTimeLabel;
	public GameObject islandStartIconRoot;
	public GameObject islandEndIconRoot;
	public global::AOT.Views.Util.IconHolder islandStartIcon;
	public global::AOT.Views.Util.IconHolder islandEndIcon;
	public global::AOT.Views.Util.IconHolder islandShipIcon;
	/// <summary>
	/// Local positions of the voyage icon; updateShipIconPosition interpolates linearly between
	/// them using task progress.
	/// </summary>
	public Vector3 islandShipIconStartPosition;
	public Vector3 islandShipIconEndPosition;

	public UISprite backgroundSprite;
	public UISprite headerSprite;
	public UISprite footerSprite;
	public UISprite fertilitiesBackgroundSprite;
	public UISprite resourcesBackgroundSprite;

	public UITableAligned shipExpandedTable;

	public ExpanderCollapser expanderCollapser;

	public ButtonDragPanelContentFocus focus;

	public UILabel infoLabel;
	public ShipListInfoItemHolder fertilitiesItemHolder;
	public ShipListInfoItemHolder depositsItemHolder;

	public ClippedMeshBase shipSizeClippedMesh;
	public ClippedMeshBase shipTypeClippedMesh;
	public ClippedMeshBase islandIconClippedMesh;

	public GameObject voyageDisplay;
	public ClippedMeshBase routeIslandStart;
	public ClippedMeshBase routeIslandDestination;

	#endregion

	#region Nested classes

	/// <summary>
	/// Marked Serializable so Unity can show and store the concrete generic holder as an inspector
	/// field.
	/// </summary>
	[Serializable]
	public class ShipListInfoItemHolder : global::AOT.Views.Util.ItemHolder<ShipListInfoItemView, ShipListInfoItemDescription> { }
	
	#endregion

	#region Unity callbacks

	/// <summary>
	/// Runs once before the class is first used, so the shared size-to-icon table is filled before
	/// any instance looks it up.
	/// </summary>
	static AvailableShipView()
	{
		islandSizeToIconPrefab[ISLAND_SIZE_SMALL] = new Prefab("islandsize01");
		islandSizeToIconPrefab[ISLAND_SIZE_MEDIUM] = new Prefab("islandsize02");
		islandSizeToIconPrefab[ISLAND_SIZE_LARGE] = new Prefab("islandsize03");
	}

	#endregion

	#region Private properties

	/// <summary>
	/// Looked up through the facade on each access rather than cached; the as-cast yields null when
	/// the registered mediator is of another type.
	/// </summary>
	private global::AOT.Mediators.IslandScreenMediator islandScreenMediator
	{
		get { return ApplicationFacade.getInstance().retrieveMediator("IslandScreenMediator") as global::AOT.Mediators.IslandScreenMediator; }
	}

	private IslandScreenView islandScreenView
	{
		get { return islandScreenMediator.viewComponent as IslandScreenView; }
	}

	#endregion

	public override void destroy()
	{
		base.destroy();

		// Pending Invoke calls are cancelled so no delayed callback runs on a destroyed entry.
		CancelInvoke("restrictWithinPanelAfterDelay");
		CancelInvoke("deferredHighLight");
	}
	
	/// <summary>
	/// Reads the live expander state, so updateColors picks the selected background only while the
	/// entry is actually expanded.
	/// </summary>
	protected override bool isExpanded
	{
		get
		{
			return expanderCollapser.isExpanded();
		}
	}

	public bool hasRouteAssigned
	{
		get
		{
			return null != shipInfo && null != shipInfo.route;
		}
	}

	/// <summary>
	/// The base setup runs first; the lookups below must come before any update, because nearly
	/// every refresh method reads the drag panel or a proxy.
	/// </summary>
	public override void setup()
	{
		base.setup();

		mDragPanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		mZoneProxy = ApplicationFacade.getInstance().retrieveProxy("ZoneProxy") as ZoneProxy;
		mShipProxy = (ShipProxy) ApplicationFacade.instance.retrieveProxy("ShipProxy");
		mShipConstructionProxy = (ShipConstructionProxy)ApplicationFacade.instance.retrieveProxy("ShipConstructionProxy");
    }

	/// <summary>
	/// A null shipInfo is ignored and the entry keeps showing its previous ship.
	/// </summary>
	public override void update(global::AOT.Mediators.ShipInfo shipInfo)
	{
		if (shipInfo == null)
		{
			return;
		}

		// Remembered before updating, because updateWithoutDeactivating replaces shipInfo; a
		// different ship id means the entry is collapsed at once with no animation.
		var newShip = this.shipInfo == null || this.shipInfo.ship.id != shipInfo.ship.id;
		updateWithoutDeactivating(shipInfo);

		// The entry is activated before any collapse, so collapseNow acts on a live object when
		// the view is reused for another ship.
		this.activate();

		if (newShip)
		{
			unhighlightNow();
		}
	}

	/// <summary>
	/// The order matters: updateAllowedFlags sets allowDestroyShip before updateCosts uses it to
	/// show or hide the costs info, and updateColors runs after the icons are set.
	/// </summary>
	public override void updateWithoutDeactivating(global::AOT.Mediators.ShipInfo shipInfo)
	{
		this.shipInfo = shipInfo;

		setShipName(ship.name);
		shipSizeIcon.setIcon(Ship.getShipIconPrefab(ship.size));
		Prefab typeIconPrefab = ship.typeIconPrefab();
		if (typeIconPrefab != null)
		{
			shipTypeIcon.setIcon(typeIconPrefab);
		}
		if (shipSizeClippedMesh != null)
		{
			shipSizeClippedMesh.refreshState();
		}
		if (shipTypeClippedMesh != null)
		{
			shipTypeClippedMesh.refreshState();
		}

		updateAllowedFlags();
		updateActionButtons();
		updateExplorerBackgroundVisibility();
		updateCosts();
		updateIslandStartIcon();
		updateIslandDestinationIcon();
		updateShipIconPosition();
		updateColors();
		updateLines();
		updateShipListInfoItem(shipInfo);
	}

	private void updateColors()
	{
		// Each missing sprite is logged, and no color is applied unless all five are assigned.
		var hasNullBackground = false;

		if (fertilitiesBackgroundSprite == null)
		{
			RalroTix.Logging.Log.LogAll("AOT-2281 fertilitiesBackgroundSprite is null \n");
			hasNullBackground = true;
		}

		if (resourcesBackgroundSprite == null)
		{
			RalroTix.Logging.Log.LogAll("AOT-2281 resourcesBackgroundSprite is null \n");
			hasNullBackground = true;
		}

		if (backgroundSprite == null)
		{
			RalroTix.Logging.Log.LogAll("AOT-2281 backgroundSprite is null \n");
			hasNullBackground = true;
		}

		if (headerSprite == null)
		{
			RalroTix.Logging.Log.LogAll("AOT-2281 headerSprite is null \n");
			hasNullBackground = true;
		}

		if (footerSprite == null)
		{
			RalroTix.Logging.Log.LogAll("AOT-2281 footerSprite is null \n");
			hasNullBackground = true;
		}

		if (hasNullBackground)
		{
			return;
		}

		// A ship that is not anchored counts as active; a null ship gets the idle colors.
		if (ship != null && !ship.anchored)
		{
			fertilitiesBackgroundSprite.color = colorFertilitiesActive;
			resourcesBackgroundSprite.color = colorFertilitiesActive;
			backgroundSprite.color = isExpanded ? colorBackgroundActiveSelected : colorBackgroundActive;
			headerSprite.color = colorHeaderActive;
			footerSprite.color = colorFooterActive;
		}
		else
		{
			fertilitiesBackgroundSprite.color = colorFertilitiesIdle;
			resourcesBackgroundSprite.color = colorFertilitiesIdle;
			backgroundSprite.color = isExpanded ? colorBackgroundIdleSelected : colorBackgroundIdle;
			headerSprite.color = colorHeaderIdle;
			footerSprite.color = colorFooterIdle;
		}
	}

	/// <summary>
	/// The task is looked up by ship id each call; with no task, the icon rests at the start
	/// position and the countdown label is cleared.
	/// </summary>
	private void updateShipIconPosition()
	{
		var task = ShipController.getTaskForShip(ship.id);

		if (task != null)
		{
			// Progress is 1 - remaining / total, e.g. 30 s left of 120 s puts the icon 75% of the
			// way from start to end.
			var remainingTime = SharedShipListItemFunctionality.getLoopedTaskTime(task, SharedShipListItemFunctionality.getCurrentTime());
			var totalTime = ship.taskTime;
			var progress = (float)(1d - remainingTime / totalTime);
			var position = (islandShipIconEndPosition - islandShipIconStartPosition) * progress + islandShipIconStartPosition;

			// A zero task time gives NaN or infinity here, so the icon is put back at the start
			// position.
			if (float.IsNaN(position.x) || float.IsInfinity(position.x) ||
			    float.IsNaN(position.y) || float.IsInfinity(position.y) ||
			    float.IsNaN(position.z) || float.IsInfinity(position.z))
			{
				position = islandShipIconStartPosition;
			}

			islandShipIcon.icon.transform.localPosition = position;
			remainingTimeLabel.text = (remainingTime * 1000d).asDurationFromMs(0);
		}
		else
		{
			islandShipIcon.icon.transform.localPosition = islandShipIconStartPosition;
			remainingTimeLabel.text = string.Empty;
		}
	}

	/// <summary>
	/// Each timer tick advances the voyage icon and the countdown without running a full update.
	/// </summary>
	protected override void onTimerEvent()
	{
		base.onTimerEvent();
		updateShipIconPosition();
	}

	/// <summary>
	/// Both permission flags are recomputed together; the overrides below force them from taskId
	/// before the base logic is asked.
	/// </summary>
	private void updateAllowedFlags()
	{
		updateAllowDestroyShip();

		updateAllowDeleteRoute();
	}

	private void startColonization()
	{
		if (islandScreenView != null)
		{
			islandScreenView.startColonization();			
		}
	}

	/// <summary>
	/// The visibility rules all combine the ship's abilities with showActions, so a ship with a
	/// running task shows no action button except the explore info.
	/// </summary>
	public void updateActionButtons()
	{
		// Actions are offered only while the ship has no task, i.e. taskId is zero or below.
		var showActions = ship.taskId <= 0;

		if (treasureHuntButton != null)
		{
			treasureHuntButton.SetActive(showActions && ship.canTreasureHunt);
		}

		if (colonizeButton != null)
		{
			colonizeButton.SetActive(false);
		}

		if (exploreInfo != null)
		{
			exploreInfo.SetActive(ship.canExplore);
		}

		if (exploreButton != null)
		{
			exploreButton.SetActive(showActions && ship.canExplore);
		}

		// Route and trade buttons also need the parent table to allow adding a route; with no
		// ShipTableView parent they stay hidden.
		var shipTableView = this.getSafeParent<ShipTableView>();
		var shipTableViewCanAddRoute = shipTableView != null && shipTableView.canAddRoute;
		if (addRouteButton != null)
		{
			addRouteButton.SetActive(showActions && ship.canTransport && shipTableViewCanAddRoute);
		}

		if (tradeButtton != null)
		{
			tradeButtton.SetActive(showActions && ship.canTrade && shipTableViewCanAddRoute);
		}
	}

	private void updateExplorerBackgroundVisibility()
	{
		if(explorerFertilitiesBackground != null)
		{
			explorerFertilitiesBackground.SetActive(ship.canExplore);
		}
		if(explorerResourcesBackground != null)
		{
			explorerResourcesBackground.SetActive(ship.canExplore);
		}
		// The spacer is changed only while a task runs; when idle it keeps its last state.
		if(explorerSpacer != null && ship.taskId > 0)
		{
			explorerSpacer.SetActive(ship.canExplore);
		}
	}

	/// <summary>
	/// costsInfo visibility relies on allowDestroyShip, so updateAllowedFlags must have run first,
	/// as updateWithoutDeactivating ensures.
	/// </summary>
	private void updateCosts()
	{
		var upkeepAmount = ship.upkeep;

		costsLabel.setCostText(upkeepAmount, CostType.COINS.ordinal);
		costsInfo.SetActive(allowDestroyShip);
	}

	/// <summary>
	/// For example, taskId 5 forces allowDestroyShip to false; taskId 0 or below leaves the
	/// decision to the base class.
	/// </summary>
	protected override void updateAllowDestroyShip()
	{
		// A ship on a task can never be destroyed, whatever the base class allows.
		if (ship.taskId > 0) 
		{
			allowDestroyShip = false;
			return;
		}
		base.updateAllowDestroyShip();
	}

	/// <summary>
	/// This is the opposite split to updateAllowDestroyShip: deleting a route is only considered
	/// while taskId is above zero.
	/// </summary>
	protected override void updateAllowDeleteRoute()
	{
		// Without a running task there is no route to delete.
		if (ship.taskId <= 0)
		{
			allowDeleteRoute = false;
			return;
		}
		base.updateAllowDeleteRoute();
	}

	/// <summary>
	/// The checks run in a fixed priority order (explore, then colonize, then treasure hunt), so a
	/// ship with several abilities shows only the first matching destination.
	/// </summary>
	private void updateIslandDestinationIcon()
	{
		if (ship == null || islandStartIcon == null || islandStartIcon.icon == null)
		{
			return;
		}

		if (ship.canExplore)
		{
			islandEndIcon.setIcon(IslandScreenDefines.islandIconPrefabs[3]);
			islandEndIconRoot.SetActive(true);
		}
		else if (ship.canColonize)
		{
			islandEndIcon.setIcon("decoration_buildings");
			islandEndIconRoot.SetActive(true);
		}
		else if (ship.canTreasureHunt)
		{
			islandEndIcon.setIcon("treasure_box_prefab");
			islandEndIconRoot.SetActive(true);
		}
		else
		{
			islandEndIconRoot.SetActive(false);
		}
	}

	private void updateIslandStartIcon()
	{
		if (ship == null || islandStartIcon == null || islandStartIcon.icon == null)
		{
			return;
		}

		// Ships with an expedition ability always start from the pier icon, and the root is shown
		// whatever the task state.
		if (ship.canExplore || ship.canColonize || ship.canTreasureHunt)
		{
			islandStartIcon.setIcon("pier");
			islandStartIconRoot.SetActive(true);
			return;
		}

		// For other ships, the start island is shown only while the ship is idle.
		var hasStartIcon = ship.taskId <= 0;

		if (islandStartIconRoot != null)
		{
			islandStartIconRoot.SetActive(hasStartIcon);
		}

		// The ship's island comes from the zone's component data by entity number; the island's
		// size then indexes the icon array, e.g. size 1 picks islandIconPrefabs[1].
		var shipVO = com.alvoria.anno.@global.ui.mComponentController_Zone.getComponentDataForEntityNr(ship.id) as ShipVO;
		var islandGVO = mZoneProxy.findIslandGVO(shipVO.islandId);

		var numIconPrefabs = IslandScreenDefines.islandIconPrefabs.Length;

		// Sizes outside the icon array are skipped, leaving the previous start icon in place.
		if (islandGVO == null || (islandGVO.size < 0 || islandGVO.size >= numIconPrefabs))
		{
			return;
		}

		islandStartIcon.setIcon(IslandScreenDefines.islandIconPrefabs[islandGVO.size]);

		if (islandIconClippedMesh != null)
		{
			islandIconClippedMesh.refreshState();
		}
	}

	protected override void updateLines()
	{
		// Colonizing lines are used only while shipInfo is set, the ship can colonize and taskId
		// is not negative.
		if (shipInfo == null || !ship.canColonize || ship.taskId < 0)
		{
			base.updateLines();
		}
		else
		{
			var changedLine1 = updateFirstLineForColonizingShip();

			if (!changedLine1)
			{
				setLine1(SharedShipListItemFunctionality.getFirstLine(shipInfo));
			}

			setLine2(SharedShipListItemFunctionality.getSecondLine(shipInfo));
		}
	}

	private bool updateFirstLineForColonizingShip()
	{
		if (shipInfo != null && ship.canColonize && ship.taskId != -1)
		{
			var shipTableView = this.getSafeParent<ShipTableView>();

			if (null != shipTableView)
			{
				var pendingIslandOfColonizer = shipTableView.getPendingIslandOfColonizer(shipInfo);

				if (!RalroTix.E.isNullOrEmpty(pendingIslandOfColonizer))
				{
					var line1 = string.Format("{0} {1}", "IslandsKolonizationTimeLeft".asLocalizedLabel(), LocaManager.instance.getOptionalLocalizedIslandName(pendingIslandOfColonizer));

					setLine1(line1);
					return true;
				}				
			}
		}

		return false;
	}

	/// <summary>
	/// Without setup, mDragPanel is null and this call throws.
	/// </summary>
	public void press()
	{
		// Panel restriction is lifted while pressed so the drag is not snapped back; it is
		// restored after the highlight delay or on release.
		mDragPanel.restrictWithinPanel = false;
		Invoke("restrictWithinPanelAfterDelay", HIGHLIGHT_DELAY_SECONDS);
	}

	private void restrictWithinPanelAfterDelay()
	{
		mDragPanel.restrictWithinPanel = true;
	}

	/// <summary>
	/// Restores the restriction at once; a restore still pending from press will set the same value
	/// again later.
	/// </summary>
	public void release()
	{
		mDragPanel.restrictWithinPanel = true;
	}

	/// <summary>
	/// Outside SMALL mode both parent kinds are tried, and each call does nothing unless that kind
	/// of parent exists.
	/// </summary>
	public void select()
	{
		// A SMALL-mode list cannot stay expanded, so selecting there collapses the entry instead.
		if (expanderCollapser.mode != ExpanderCollapser.Mode.SMALL)
		{
			selectForRouteWizardParent();
			selectForIslandScreenParent();
		}
		else
		{
			// AOT-1367 : in lv:2 you are not able to reduce/collapse the harbour view
			unhighlight();
        }
    }

	/// <summary>
	/// The parent table carries out the deletion; the entry collapses only when such a table is
	/// found.
	/// </summary>
	public void deleteShipTask()
	{
		var shipTableView = this.getSafeParent<ShipTableView>();

		if (null != shipTableView)
		{
			shipTableView.onDeleteShipTaskClicked(this);
			unhighlight();
		}
	}

	public void destroyShip()
	{
		var shipTableView = this.getSafeParent<ShipTableView>();

		if (null != shipTableView)
		{
			shipTableView.onDestroyShipClicked(this);
			unhighlight();
		}
	}

	/// <summary>
	/// The request goes straight to the proxy, and the button is hidden at once; the next
	/// updateActionButtons sets its visibility again from the ship's state.
	/// </summary>
	public void startTreasureHunt()
	{
		mShipProxy.sendTreasureHuntButtonPressed(ship);
		unhighlight();

		if (treasureHuntButton != null)
		{
			treasureHuntButton.SetActive(false);
		}
	}

	/// <summary>
	/// With a table parent, the table handles the start; otherwise the proxy is told directly and
	/// the explore button is hidden. In both cases the entry collapses.
	/// </summary>
	public void startExploration()
	{
		var shipTableView = this.getSafeParent<ShipTableView>();

		if (shipTableView != null)
		{
			shipTableView.onStartExplorationClicked();
		}
		else
		{
			mShipProxy.sendExpeditionButtonPressed(ship);

			if (exploreButton != null)
			{
				exploreButton.SetActive(false);
			}

		}

		unhighlight();
	}

	/// <summary>
	/// canAddRoute is checked again here, which matches the rule that decides the button's
	/// visibility in updateActionButtons.
	/// </summary>
	public void addRoute()
	{
		var shipTableView = this.getSafeParent<ShipTableView>();

		if (shipTableView != null && shipTableView.canAddRoute)
		{
			shipTableView.onAddRouteClicked(this);
		}
	}

	public void startTrade()
	{
		var shipTableView = this.getSafeParent<ShipTableView>();

		if (shipTableView != null && shipTableView.canAddRoute)
		{
			shipTableView.onStartTradeClicked(this);
		}
	}

	private void selectForIslandScreenParent()
	{
		var shipTableView = this.getSafeParent<ShipTableView>();
		if (null != shipTableView)
		{
			shipTableView.nullCheckedSelectItem(this);
		}
	}

	private void selectForRouteWizardParent()
	{
		var routeWizardView = this.getSafeParent<RouteWizardView>();
		if (null != routeWizardView)
		{
			routeWizardView.onShipSelected(this);
		}
	}

	/// <summary>
	/// Selection only schedules the expansion; repositionNow asks the expanded table to lay out its
	/// rows again.
	/// </summary>
	public override void onSelect()
	{
		// Cancelled so the delayed restore does not run after selection has already changed the
		// panel state.
		CancelInvoke("restrictWithinPanelAfterDelay");

		highlight();
		shipExpandedTable.repositionNow = true;
	}

	/// <summary>
	/// Both pending delayed calls are dropped, so a quick select and deselect never expands the
	/// entry afterwards.
	/// </summary>
	public override void onDeselect()
	{
		CancelInvoke("restrictWithinPanelAfterDelay");
		CancelInvoke("deferredHighLight");
		unhighlight();
	}

	/// <summary>
	/// Same as onDeselect, but the collapse skips the animation.
	/// </summary>
	public override void onDeselectNow()
	{
		CancelInvoke("restrictWithinPanelAfterDelay");
		CancelInvoke("deferredHighLight");
		unhighlightNow();
	}

	/// <summary>
	/// A SHIP_INFO_POPUP notification with a null body goes out first, then the entry collapses
	/// with animation and its lines and colors are refreshed.
	/// </summary>
	private void unhighlight()
	{
		ApplicationFacade.sendNotification("SHIP_INFO_POPUP", null);
		expanderCollapser.collapse();
		updateLines();
		updateColors();
	}

	/// <summary>
	/// Same steps as unhighlight, but collapseNow changes the expander state at once.
	/// </summary>
	private void unhighlightNow()
	{
		ApplicationFacade.sendNotification("SHIP_INFO_POPUP", null);
		expanderCollapser.collapseNow();
		updateLines();
		updateColors();
	}

	private void highlight()
	{
		// Expansion is delayed by HIGHLIGHT_DELAY_SECONDS; onDeselect cancels it if selection ends
		// before then.
		Invoke("deferredHighLight", HIGHLIGHT_DELAY_SECONDS);
	}

	/// <summary>
	/// The flags are refreshed because the ship's state may have changed between scheduling and
	/// running, and both find tables are repositioned after the expansion.
	/// </summary>
	private void deferredHighLight()
	{
		updateAllowedFlags();

		expanderCollapser.expand();

		// The panel is not scrolled to this entry while the user is still dragging it.
		if (!mDragPanel.isPressed)
		{
			focus.trigger();
		}

		updateLines();

		fertilitiesItemHolder.itemTable.Reposition();
		depositsItemHolder.itemTable.Reposition();
    }

	/// <summary>
	/// Colors depend on isExpanded, so they are refreshed once expansion is reported, and the drag
	/// restriction lifted by press is restored.
	/// </summary>
	public void onExpand()
	{
		updateColors();
		mDragPanel.restrictWithinPanel = true;
	}

	private void setShipName(String name)
	{
		shipNameLabel.text = name;
	}

	/// <summary>
	/// The two lines written through setLine1 and setLine2 are shown on one label, separated by a
	/// line break.
	/// </summary>
	protected override void updateLabelText()
	{
		infoLabel.text = mLine1 + System.Environment.NewLine + mLine2;
	}

	private void updateShipListInfoItem(global::AOT.Mediators.ShipInfo shipInfo)
	{
		if (shipInfo.ship == null)
		{
			RalroTix.Logging.Log.LogAll("JOE FIXME: AvailableShipView.cs updateShipListInfoItem: shipInfo is NULL!" );
			return;
		}

		// The ship is fetched again from the proxy by id; if it is not found, the holders are not
		// cleared and still show earlier finds.
		var ship = mShipProxy.findShip(shipInfo.ship.id);

		if (ship != null) 
		{
			fertilitiesItemHolder.setParent(this);
			depositsItemHolder.setParent(this);

			// Both holders are cleared first so finds from a previous ship do not stay visible.
			fertilitiesItemHolder.deactivateAllItems();
			depositsItemHolder.deactivateAllItems();

			// Each explorer task definition names a loot table through its AddIsland action; the
			// finds from all definitions are appended in order, so an item listed by two
			// definitions appears twice.
			Vector<ItemDescriptionVO> taskDefinition = mShipConstructionProxy.getExplorerTaskDefinition(ship);

			if(taskDefinition != null)
			{
				for (int i = 0; i < taskDefinition.length; i++) 
				{
					var itemDesVo = taskDefinition[i];
					var actionVo = itemDesVo.findAction("AddIsland");

					var tableName = itemDesVo.data.getValue(actionVo, "table");

					var islandGenerationConfig = GameSettingsVO.getIslandGenerationConfig(tableName);

					this.addPossibleIslandSizes(islandGenerationConfig);
					this.addPossibleLootItemResources(islandGenerationConfig, FERTILITIES_LOOT_NAME, POSSIBLE_RESOURCES_ID);
					this.addPossibleLootItemResources(islandGenerationConfig, DEPOSITS_LOOT_NAME, POSSIBLE_DEPOSIT_ID);
				}

				forceCurrentShipListInfoItemsSorting();
			}
			else 
			{
				fertilitiesItemHolder.itemTable.Reposition ();
				depositsItemHolder.itemTable.Reposition ();
			}
		}
	}

	/// <summary>
	/// For each possible size, the label key is "IslandSize" plus the loot content, e.g. "Medium"
	/// gives "IslandSizeMedium", and the icon comes from getSafeIslandPrefab.
	/// </summary>
	private void addPossibleIslandSizes(IslandGenerationConfigVO configVO)
	{
		var islandSizes = this.getPossibleIslandSizes(configVO);

		foreach (var islandSize in islandSizes)
		{
			var itemDes = new ShipListInfoItemDescription();

			itemDes.text = ("IslandSize" + islandSize).asLocalizedLabel();
			itemDes.icon = this.getSafeIslandPrefab(islandSize);
		}
	}

	/// <summary>
	/// The icon prefab name is the loot content converted from camel case to lower case, and the
	/// text is its localized resource name.
	/// </summary>
	private void addPossibleLootItemResources(IslandGenerationConfigVO configVO, string lootName, string titleId)
	{
		var fertilities = this.getPossibleLootItems(configVO, lootName);

		foreach (var fertility in fertilities)
		{
			var itemDes = new ShipListInfoItemDescription();

			itemDes.text = fertility.asLocalizedResource();
			itemDes.icon = new Prefab(fertility.camelCaseToLowerCase());

			switch (lootName)
			{
			case FERTILITIES_LOOT_NAME:
				fertilitiesItemHolder.addItem(itemDes);
				break;
			case DEPOSITS_LOOT_NAME:
				depositsItemHolder.addItem(itemDes);
				break;
			}
		}
	}

	private void forceCurrentShipListInfoItemsSorting()
	{
		// Views are renamed with six-digit indexes like 000003_ because the table sorts by name,
		// which keeps insertion order.
		var i = 0;
		foreach (var itemView in fertilitiesItemHolder.itemViews)
		{
			itemView.name = string.Format("{0:D6}_shipListInfoItem(Clone)", i);
			i++;
		}
	}

	/// <summary>
	/// An iterator, so nothing runs until it is enumerated; a null config or a missing table yields
	/// an empty sequence.
	/// </summary>
	private IEnumerable<string> getPossibleLootItems(IslandGenerationConfigVO configVO, string name)
	{
		if (configVO == null)
		{
			yield break;
		}

		var table = configVO.getLoottable(name);

		if (table != null)
		{
			foreach (var item in table.getItems())
			{
				// Loot entries with priority zero or below cannot drop and are left out.
				if (item.prio > 0)
				{
					yield return item.content;
				}
			}
		}
	}

	private IEnumerable<string> getPossibleIslandSizes(IslandGenerationConfigVO configVO)
	{
		return getPossibleLootItems(configVO, ISLAND_SIZE_LOOT_NAME);
	}

	private IEnumerable<string> getPossibleFertilities(IslandGenerationConfigVO configVO)
	{
		return getPossibleLootItems(configVO, FERTILITIES_LOOT_NAME);
	}

	private IEnumerable<string> getPossibleDeposits(IslandGenerationConfigVO configVO)
	{
		return getPossibleLootItems(configVO, DEPOSITS_LOOT_NAME);
	}

	/// <summary>
	/// A size string that is not in the table falls back to the Small icon instead of throwing a
	/// missing-key error.
	/// </summary>
	private Prefab getSafeIslandPrefab(string islandSize)
	{
		if (islandSizeToIconPrefab.ContainsKey(islandSize))
		{
			return islandSizeToIconPrefab[islandSize];
		}

		return islandSizeToIconPrefab[ISLAND_SIZE_SMALL];
	}
}
