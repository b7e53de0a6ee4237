/*
 * Keeps two lists of ship entries in step with the player's ships and controls which entries are
 * visible. setShips puts each owned ship into exactly one holder, the route list or the available
 * list. It rebuilds a holder's views when the number of matching ships changes, and otherwise
 * rewrites them in place. updateList then shows or hides every view through the static
 * sShipFilter, which the view mode selects, and stores the visible count in mShipsShown. Mode
 * changes also toggle the add-route and build-ship items, the separators and the empty-list
 * placeholders, while clicks from item views come back as selection changes and events. setup must
 * run before the holders are used.
 */
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.shop;
using RalroTix;
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class ShipTableView : MonoBehaviour
{


    #region Inner members

    #region Inner Classes


    /// <summary>
    /// Holder for the cruising section: owned transport ships that have a route or a task id above
    /// zero.
    /// </summary>
    [Serializable]
    public class ShipRouteHolder : ItemHolder<ShipRouteView, ShipInfo> { }

    /// <summary>
    /// Holder for the harbour section: every other owned ship, as chosen by the available filter in
    /// setShips.
    /// </summary>
    [Serializable]
    public class ShipHolder : ItemHolder<AvailableShipView, ShipInfo> { }

    #endregion // Inner Classes

    public ShipRouteHolder routeShips;
    public ShipHolder ships;

    public GameObject addRouteItem;
    public GameObject buildExplorationShipItem;
    public GameObject buildColonizerShipItem;

    public GameObject cruisingSeperator;
    public GameObject harborSeperator;
    public GameObject noColonizerTableEntry;
    public GameObject noExplorerTableEntry;
    public GameObject noColonizerOrSeparator;
    public GameObject noExplorerOrSeparator;

    /// <summary>
    /// Backing field; assign through canAddRoute so the add-route item and the separators are
    /// refreshed.
    /// </summary>
    private bool mCanAddRoute;

    /// <summary>
    /// Only read when the dynamic items are refreshed, so a change shows up on the next canAddRoute
    /// assignment or view mode change.
    /// </summary>
    public bool canBuildShipOnCurrentIsland;

    #endregion // Inner members

    #region Public properties

    /// <summary>
    /// Set by selectItem, which clears it when the current available ship is selected again;
    /// unselectShip also clears it.
    /// </summary>
    public ShipView selectedShip
    {
        get; private set;
    }

    public bool canAddRoute
    {
        get { return this.mCanAddRoute; }
        set
        {
            this.mCanAddRoute = value;
            this.updateDynamicListItemsForShipEditMode();
        }
    }

    public ViewMode viewMode
    {
        get { return this.mViewMode; }
    }

    /// <summary>
    /// Destroy buttons are offered only in DEFAULT mode; ShipView.updateAllowDestroyShip copies
    /// this value.
    /// </summary>
    public bool allowDestroyShip
    {
        get { return (this.viewMode == ViewMode.DEFAULT); }
    }

    /// <summary>
    /// Both delete flags follow whether the route table has been started, not any per-route state.
    /// </summary>
    public bool allowDeleteRoute
    {
        get { return this.routeShips.itemTable.hasBeenStarted; }
    }

    public bool allowDeleteTask
    {
        get { return this.routeShips.itemTable.hasBeenStarted; }
    }


    /// <summary>
    /// True when the last updateList pass left at least one view visible.
    /// </summary>
    public bool hasShipsOfActiveType
    {
        get { return this.mShipsShown > 0; }
    }

    #endregion // Public properties

    #region Private members

    private ViewMode mViewMode;

    /// <summary>
    /// The latest list passed to setShips; filterShips hides any view whose info is no longer in
    /// it.
    /// </summary>
    private List<ShipInfo> mShipInfos = new List<ShipInfo>();
    private List<ColonizationInfo> mColonizationInfos = new List<ColonizationInfo>();

    #endregion // Private members

    #region Public message handling

    /// <summary>
    /// Gives both holders this view as parent, which item views later look up through their item
    /// controller.
    /// </summary>
    public void setup()
    {
        this.ships.setParent(this);
        this.routeShips.setParent(this);
    }

    public void setShips(List<ShipInfo> shipInfos)
    {
        this.mShipInfos = shipInfos;

        // A ship is cruising when it has a route or a task id above zero, can transport and is
        // owned. The available filter is the exact complement among owned ships, so each owned
        // ship lands in one holder and foreign ships in none. Example: an owned transport with a
        // route goes to routeShips; an owned explorer with task 5 that cannot transport goes to
        // ships.
        System.Func<ShipInfo, bool> isRouteShipFilter =
            (ShipInfo info) => { return ((info.route != null || info.ship.taskId > 0) && info.ship.canTransport && info.ship.myOwnShip); };
        System.Func<ShipInfo, bool> isAvailableShipFilter =
            (ShipInfo info) => { return ((info.route != null || info.ship.taskId > 0) == false || info.ship.canTransport == false) && info.ship.myOwnShip; };

        // Both holders must be current before the updateList calls below count their views.
        this.setShipsInHolder(this.mShipInfos, this.ships, isAvailableShipFilter);
        this.setShipsInHolder(this.mShipInfos, this.routeShips, isRouteShipFilter);

        switch (this.viewMode)
        {
            // SINGLE_SHIP keeps its id filter; if that ship no longer shows, the table falls back
            // to DEFAULT.
            case ViewMode.SINGLE_SHIP:
                this.updateShipFilter();
                var numFilteredShips = this.updateList();
                if (numFilteredShips == 0)
                {
                    this.setViewMode(ViewMode.DEFAULT);
                }
                break;
            // Exploration and colonization refilter and refresh the placeholders for an empty
            // result; other modes skip refiltering here.
            case ViewMode.EXPLORATION:
            case ViewMode.COLONIZATION:
                this.updateShipFilter();
                var numAvailableShips = this.updateList();
                this.updateMissingShipResourceTableEntryTexts(this.viewMode, numAvailableShips);
                break;
            default:
                break;
        }
        // Runs in every mode because the holders' active counts may have changed.
        this.updateDynamicListSeperatorsForShipEditMode();
    }

    /// <summary>
    /// Rebuilds the holder when the number of matching infos differs from its active views, and
    /// otherwise updates the existing views in place. Example: 3 matching infos against 2 active
    /// views deactivates all, re-adds the 3 and destroys whatever is still inactive.
    /// </summary>
    private void setShipsInHolder<TView>(List<ShipInfo> shipInfos, ItemHolder<TView, ShipInfo> holder, Func<ShipInfo, bool> filter)
       where TView : ShipView
    {
        if (this.getNumberOfFilteredAvailableShips(shipInfos, filter) != holder.getNumActiveItems())
        {
            this.addShips(shipInfos, holder, filter);
            // Inactive views are collected first and removed afterwards, because removing from
            // itemViews inside the index loop would skip the entry after each removal.
            var removeList = new List<TView>();
            for (int i = 0; i < holder.itemViews.Count; i++)
            {
                if (!holder.itemViews[i].gameObject.activeSelf)
                {
                    removeList.Add(holder.itemViews[i]);
                }
            }
            for (int i = 0; i < removeList.Count; ++i)
            {
                TView item = removeList[i];
                holder.itemViews.Remove(item);
                item.destroy();
            }
        }
        else
        {
            // In-place path: the n-th matching info is written to itemViews[n], so it relies on
            // the holder's first views lining up with the infos in order. mShipInfos was just set
            // from the same list in setShips.
            this.updateShipsWithoutDeactivating(this.mShipInfos, holder, filter);
        }
    }


    private int getNumberOfFilteredAvailableShips(List<ShipInfo> shipInfos, Func<ShipInfo, bool> filter)
    {
        var numberOfFilteredShips = 0;
        foreach (var shipInfo in shipInfos)
        {
            if (filter(shipInfo))
            {
                ++numberOfFilteredShips;
            }
        }

        return numberOfFilteredShips;
    }

    /// <summary>
    /// Deactivates all views first; the caller then removes the views that are still inactive after
    /// the matches have been added.
    /// </summary>
    private void addShips<TView>(List<ShipInfo> shipInfos, ItemHolder<TView, ShipInfo> holder, Func<ShipInfo, bool> filter)
        where TView : Component, IItemView<ShipInfo>
    {
        holder.setParent(this);
        holder.deactivateAllItems();
        foreach (var shipInfo in shipInfos)
        {
            if (filter(shipInfo))
            {
                holder.addItem(shipInfo);
            }
        }
    }


    private void updateShipsWithoutDeactivating<TView>(List<ShipInfo> shipInfos, ItemHolder<TView, ShipInfo> holder, Func<ShipInfo, bool> filter)
        where TView : ShipView
    {
        var index = 0;
        for (int i = 0; i < shipInfos.Count; i++)
        {
            ShipInfo shipInfo = shipInfos[i];
            if (filter(shipInfo))
            {
                holder.itemViews[index].updateWithoutDeactivating(shipInfo);
                ++index;
            }
        }
    }

    #endregion // Public message handling

    #region Display Management


    public void setColonizationInfo(List<ColonizationInfo> colonizingInfos)
    {
        this.mColonizationInfos = colonizingInfos;
    }

    /// <summary>
    /// Returns the pending island name for an owned colonizer whose task id is zero or more,
    /// matched by ship id. Returns null for any other ship, or when no colonization info has that
    /// id.
    /// </summary>
    public string getPendingIslandOfColonizer(ShipInfo shipInfo)
    {
        if (sActiveColonizerShipFilter(shipInfo))
        {
            foreach (var info in this.mColonizationInfos)
            {
                if (info.ship.id == shipInfo.ship.id)
                {
                    return info.pending.name;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// SINGLE_SHIP leaves in place the filter that showColonizingShipInfo installed; DEFAULT shows
    /// every owned ship.
    /// </summary>
    private void updateShipFilter()
    {
        switch (this.viewMode)
        {
            case ViewMode.EXPLORATION:
                sShipFilter = sAvailableExplorerShipFilter;
                break;

            case ViewMode.COLONIZATION:
                sShipFilter = sAvailableColonizerShipFilter;
                break;

            case ViewMode.SINGLE_SHIP:
                break;

            default:
                sShipFilter = sAnyShipButShipsOnRouteFilter;
                break;
        }
    }

    /// <summary>
    /// Order matters: the dynamic items are set before the separators read them, and updateList
    /// must run before the placeholders read mShipsShown.
    /// </summary>
    public void setViewMode(ViewMode mode, bool scrollBackToStart = false)
    {
        this.mViewMode = mode;
        this.updateDynamicListItemsForShipEditMode();
        this.updateShipFilter();
        this.updateList(true, scrollBackToStart);
        this.updateMissingShipResourceTableEntryTexts(this.mViewMode, this.mShipsShown);
    }

    /// <summary>
    /// When scrollBackToStartPosition is true, the scroll happens inside setViewMode; otherwise the
    /// panel is reset here after show, with a false argument.
    /// </summary>
    public void showInViewMode(ViewMode newViewMode, bool scrollBackToStartPosition)
    {
        this.setViewMode(newViewMode, scrollBackToStartPosition);

        this.ships.show();

        if (!scrollBackToStartPosition)
        {
            this.ships.dragPanel.scrollBackToStartPosition(false);
        }
    }

    public void hide()
    {
        this.ships.hide();
    }

    /// <summary>
    /// Add-route appears only in DEFAULT mode while routes can be added; each build item appears
    /// only in its own mode while canBuildShipOnCurrentIsland is set.
    /// </summary>
    private void updateDynamicListItemsForShipEditMode()
    {
        this.addRouteItem.SetActive((this.viewMode == ViewMode.DEFAULT && this.canAddRoute));

        this.buildExplorationShipItem.SetActive((this.viewMode == ViewMode.EXPLORATION && this.canBuildShipOnCurrentIsland));
        this.buildColonizerShipItem.SetActive((this.viewMode == ViewMode.COLONIZATION && this.canBuildShipOnCurrentIsland));

        this.updateDynamicListSeperatorsForShipEditMode();
    }

    /// <summary>
    /// The separators sit above the route ships (cruising) and the idle ships (harbour); each is
    /// shown only while its list has a visible entry, counting the add-route item as one.
    /// </summary>
    private void updateDynamicListSeperatorsForShipEditMode()
    {
        bool hasCruisingEntries = this.routeShips.getNumActiveItems() > 0 || this.addRouteItem.activeSelf;
        bool hasHarborEntries = this.ships.getNumActiveItems() > 0
            || this.buildExplorationShipItem.activeSelf
            || this.buildColonizerShipItem.activeSelf;

        // Separators are optional references and are skipped when unassigned.
        if (this.cruisingSeperator != null)
        {
            this.cruisingSeperator.SetActive(hasCruisingEntries);
        }
        if (this.harborSeperator != null)
        {
            this.harborSeperator.SetActive(hasHarborEntries);
        }
    }

    /// <summary>
    /// Shows a mode's no-ship placeholder only when nothing is shown in that mode, and hides its
    /// separator in that case. Example: EXPLORATION with 0 ships turns noExplorerTableEntry on and
    /// noExplorerOrSeparator off, while the colonizer pair goes off and on.
    /// </summary>
    private void updateMissingShipResourceTableEntryTexts(ViewMode mode, int shipsShown)
    {
        var enableExplorer = (shipsShown == 0 && ViewMode.EXPLORATION == mode);
        var enableColonizer = (shipsShown == 0 && ViewMode.COLONIZATION == mode);

        this.noExplorerTableEntry.SetActive(enableExplorer);
        this.noColonizerTableEntry.SetActive(enableColonizer);

        this.noExplorerOrSeparator.SetActive(!enableExplorer);
        this.noColonizerOrSeparator.SetActive(!enableColonizer);
    }


    /// <summary>
    /// These filters are static, so sShipFilter below is shared by every ShipTableView instance.
    /// </summary>
    private static readonly System.Func<ShipInfo, bool> sAnyShipFilter =
        (ShipInfo _) => true;

    private static readonly System.Func<ShipInfo, bool> sAvailableExplorerShipFilter =
        isMyAvailableExplorerShip;

    private static readonly System.Func<ShipInfo, bool> sAvailableColonizerShipFilter =
        isMyAvailableColonizerShip;

    private static readonly System.Func<ShipInfo, bool> sActiveColonizerShipFilter =
        isMyActiveColonizerShip;

    private static readonly System.Func<ShipInfo, bool> sAnyShipButShipsOnRouteFilter =
        isRouteOrIdleShip;

    private static readonly System.Func<ShipInfo, bool> sShipInHarborFilter =
        isShipInHarbor;

    private static readonly System.Func<ShipInfo, bool> sShipIsCruising =
        isShipCruising;

    /// <summary>
    /// Current visibility filter used by filterShips; replaced by updateShipFilter and
    /// showColonizingShipInfo.
    /// </summary>
    private static System.Func<ShipInfo, bool> sShipFilter = sAnyShipFilter;


    /// <summary>
    /// setViewMode first refreshes with the filter that was already active, because
    /// updateShipFilter keeps it in SINGLE_SHIP. The id filter is installed afterwards, and the
    /// second updateList applies it before both panels return to their start.
    /// </summary>
    public void showColonizingShipInfo(ShipInfo colonizer, ColonizationInfo info)
    {
        this.setViewMode(ViewMode.SINGLE_SHIP);
        sShipFilter = (shipInfo) => { return shipInfo.ship.id == colonizer.ship.id; };
        this.updateList();

        this.ships.show();
        this.ships.dragPanel.scrollBackToStartPosition(false);
        this.routeShips.dragPanel.scrollBackToStartPosition(false);
    }


    private int mShipsShown;

    /// <summary>
    /// Deselects all views without the immediate variant, then filters both holders and returns the
    /// visible total, which is also kept in mShipsShown.
    /// </summary>
    private int updateList(bool repositionNow = true, bool scrollBackToStart = false)
    {
        this.mShipsShown = 0;

        this.unselectListItems(false);
        this.mShipsShown += filterShips(this.ships.itemViews, repositionNow);
        this.mShipsShown += filterShips(this.routeShips.itemViews, repositionNow);

        if (scrollBackToStart)
        {
            this.ships.dragPanel.scrollBackToStartPosition();
        }

        return this.mShipsShown;
    }

    /// <summary>
    /// Shared buffer cleared at the start of each filterShips call, so duplicate ids are detected
    /// only within one list.
    /// </summary>
    private readonly HashSet<int> mUniqueIds = new HashSet<int>();

    /// <summary>
    /// A view is activated only if its ship id is the first occurrence in this list, its info is
    /// still in mShipInfos and sShipFilter accepts it; every other view is deactivated. Example:
    /// two views for ship 7 in one list leave only the first one visible.
    /// </summary>
    private int filterShips<TView>(List<TView> shipList, bool repositionNow)
        where TView : ShipView
    {
        int numberOfFilteredShips = 0;
        this.mUniqueIds.Clear();
        foreach (TView shipView in shipList)
        {
            int shipId = shipView.shipInfo.ship.id;
            bool addShip = this.mUniqueIds.Add(shipId);
            if ((addShip && this.mShipInfos.Contains(shipView.shipInfo) && sShipFilter(shipView.shipInfo)))
            {
                shipView.activate(repositionNow);
                ++numberOfFilteredShips;
            }
            else
            {
                shipView.deactivate(repositionNow);
            }
        }
        return numberOfFilteredShips;
    }

    /// <summary>
    /// now picks onDeselectNow over onDeselect; updateList passes false.
    /// </summary>
    public void unselectListItems(bool now)
    {
        foreach (var item in this.allShipViews)
        {
            if (now)
            {
                item.onDeselectNow();
            }
            else
            {
                item.onDeselect();
            }
        }
    }

    /// <summary>
    /// Selects the first view whose route id matches; nothing happens when none matches.
    /// </summary>
    public void selectShipRoute(RouteGVO route)
    {
        var view = this.allShipViews.firstOrDefault((ShipView candidate) => { return candidate.shipInfo.route != null && candidate.shipInfo.route.id == route.id; });
        nullCheckedOnSelect(view);
    }

    /// <summary>
    /// Matches by ship id; an available view is pressed before onSelect, while a route view only
    /// gets onSelect.
    /// </summary>
    public void selectShipRoute(ShipGVO ship)
    {
        var view = this.allShipViews.firstOrDefault((ShipView candidate) => { return (candidate.shipInfo.ship.id == ship.id); });
        if (view is AvailableShipView)
        {
            var shipView = (AvailableShipView)view;
            shipView.press();
        }
        nullCheckedOnSelect(view);
    }


    /// <summary>
    /// Copies the views into a list first, then refreshes the action buttons of available views
    /// only.
    /// </summary>
    public void updateAvailableShipColonizeButtonVisibility()
    {
        var shipViews = this.allShipViews.toList();
        foreach (var view in shipViews)
        {
            if (view is AvailableShipView)
            {
                var shipView = (AvailableShipView)view;
                shipView.updateActionButtons();
            }
        }
    }

    public bool isShipSelected()
    {
        return null != this.selectedShip;
    }

    public void unselectShip()
    {
        this.selectedShip = null;
    }

    #endregion // Display Management

    #region Event handling


    private static void nullCheckedOnSelect(ShipView view)
    {
        if (null != view)
        {
            view.onSelect();
        }
    }

    /// <summary>
    /// Refreshes visibility, which deselects all views, before the new selection is applied. Route
    /// views are always selected. An available view toggles, so selecting the current one again
    /// clears selectedShip without calling onSelect.
    /// </summary>
    internal void selectItem(ShipView ship)
    {
        this.updateList(true);
        this.ships.show();

        if (ship is ShipRouteView)
        {
            ship.onSelect();
            this.selectedShip = ship;
        }
        else if (!object.ReferenceEquals(ship, this.selectedShip))
        {
            ship.onSelect();
            this.selectedShip = ship;
        }
        else
        {
            this.selectedShip = null;
        }

        // Note: This should only be fired when something has changed, but for lazyness it is now always call.
        this.onShipSelectionChanged.fire();
    }

    #endregion // Event handling

    #region Event dispatching

    public RalroTix.Event onShipSelectionChanged;
    public Event<ShipRouteView> onDeleteRoute;
    public Event<AvailableShipView> onDeleteTask;
    public Event<AvailableShipView> onDestroyShip;
    public Event<AvailableShipView> onAddRoute;
    public RalroTix.Event onStartExploration;
    public Event<AvailableShipView> onStartTrade;

    internal void onDeleteShipTaskClicked(AvailableShipView shipView)
    {
        this.onDeleteTask.fire(shipView);
    }

    internal void onDestroyShipClicked(AvailableShipView shipView)
    {
        // We disable only the delete button.
        shipView.allowDestroyShip = false;

        this.onDestroyShip.fire(shipView);
    }

    internal void onDeleteRouteClicked(ShipRouteView routeView)
    {
        // We disable only the delete button.
        routeView.allowDestroyShip = false;

        this.onDeleteRoute.fire(routeView);
    }

    internal void onAddRouteClicked(AvailableShipView shipView)
    {
        this.onAddRoute.fire(shipView);
    }

    public void onStartExplorationClicked()
    {
        this.onStartExploration.fire();
    }

    public void onStartTradeClicked(AvailableShipView shipView)
    {
        this.onStartTrade.fire(shipView);
    }

    public void scrollBackToStartPosition()
    {
        this.ships.dragPanel.scrollBackToStartPosition();
    }

    #endregion // Event dispatching

    #region Ship filter

    /// <summary>
    /// Available explorers and colonizers need a negative task id, while an active colonizer has
    /// zero or more. A colonizer with task id 0 therefore counts as active here, yet setShips does
    /// not treat it as cruising, since that needs a task id above zero.
    /// </summary>
    private static bool isMyAvailableExplorerShip(ShipInfo shipInfo)
    {
        var ship = shipInfo.ship;
        return ship.myOwnShip && ship.canExplore && ship.taskId < 0;
    }

    private static bool isMyAvailableColonizerShip(ShipInfo shipInfo)
    {
        var ship = shipInfo.ship;
        return ship.myOwnShip && ship.canColonize && ship.taskId < 0;
    }

    private static bool isMyActiveColonizerShip(ShipInfo shipInfo)
    {
        var ship = shipInfo.ship;
        return ship.myOwnShip && ship.canColonize && ship.taskId >= 0;
    }

    /// <summary>
    /// Accepts every owned ship whatever its route or task; DEFAULT mode uses it.
    /// </summary>
    private static bool isRouteOrIdleShip(ShipInfo shipInfo)
    {
        var ship = shipInfo.ship;
        return ship.myOwnShip;
    }

    /// <summary>
    /// Harbour and cruising can both hold: an owned transport with a route and task id 0 passes the
    /// second harbour clause and the first cruising clause.
    /// </summary>
    private static bool isShipInHarbor(ShipInfo shipInfo)
    {
        var ship = shipInfo.ship;
        return ((ship.myOwnShip && ship.canTransport && shipInfo.route == null)
            || (ship.myOwnShip && ship.taskId <= 0));
    }

    private static bool isShipCruising(ShipInfo shipInfo)
    {
        var ship = shipInfo.ship;
        return ((ship.myOwnShip && ship.canTransport && shipInfo.route != null)
            || (ship.myOwnShip && ship.taskId > 0));
    }

    #endregion // Ship filter


    #region Private views

    /// <summary>
    /// Available views come before route views, so firstOrDefault lookups return the available view
    /// when both match.
    /// </summary>
    private IEnumerable<ShipView> allShipViews
    {
        get { return this.ships.itemViews.cast<ShipView>().concat(this.routeShips.itemViews.cast<ShipView>()); }
    }

    /// <summary>
    /// DEFAULT shows all owned ships; EXPLORATION and COLONIZATION show available ships of that
    /// kind; SINGLE_SHIP shows one ship chosen by id.
    /// </summary>
    public enum ViewMode
    {
        DEFAULT,
        EXPLORATION,
        COLONIZATION,
        SINGLE_SHIP
    }
}
#endregion // Private views
