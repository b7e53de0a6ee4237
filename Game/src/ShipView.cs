/*
 * Abstract base for ship list items that holds the shown ShipInfo and shared behaviour. setup
 * starts a 1000 ms timer whose ticks rebuild the two text lines, but only while the object is
 * active in the hierarchy. destroy stops that timer, so setup must have run first. Destroy and
 * delete-route permission live in the active state of optional button objects. fillShipItems turns
 * the ship's slots and captain into icon-and-effect entries. setNameAndSortItem prefixes the name
 * so items order as route, active, harbour. Subclasses supply updating, selection and label
 * drawing.
 */
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.util;
using flash.events;
using RalroTix;
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class ShipView : MonoBehaviour, IItemView<ShipInfo>
{
    #region Public members

    /// <summary>
    /// Set by the holder; getSafeParent and setNameAndSortItem depend on it.
    /// </summary>
    public ItemController itemController { get; set; }

    public ShipInfo shipInfo { get; protected set; }

    protected ShipGVO ship
    {
        get { return this.shipInfo.ship; }
    }

    /// <summary>
    /// The value is the destroy button's active flag; without a button it reads false and writes
    /// are ignored.
    /// </summary>
    public virtual bool allowDestroyShip
    {
        get
        {
            if (null == this.destroyButton)
            {
                return false;
            }
            return this.destroyButton.activeSelf;
        }
        set
        {
            if (value != this.allowDestroyShip && null != this.destroyButton)
            {
                this.destroyButton.SetActive(value);
            }
        }
    }

    public virtual bool allowDeleteRoute
    {
        get
        {
            if (null == this.deleteRouteButton)
            {
                return false;
            }
            return this.deleteRouteButton.activeSelf;
        }
        set
        {
            if (value != this.allowDeleteRoute && null != this.deleteRouteButton)
            {
                this.deleteRouteButton.SetActive(value);
            }
        }
    }
    #endregion // Public members

    #region MonoBehaviour interface

    /// <summary>
    /// Starts the tick timer; destroy stops it, so setup must run before destroy.
    /// </summary>
    public virtual void setup()
    {
        this.setupTaskTimer();
    }

    /// <summary>
    /// Stops the timer before destroying the object, so no further ticks reach it.
    /// </summary>
    public virtual void destroy()
    {
        this.mTickTimer.stop();
        GameObject.Destroy(this.gameObject);
    }
    #endregion // MonoBehaviour interface

    #region Abstract members

    protected abstract bool isExpanded { get; }

    #endregion // Abstract members

    #region Private members

    private flash.utils.Timer mTickTimer;

    #endregion // Private members

    #region View interface

    public abstract void update(ShipInfo description);
    public abstract void updateWithoutDeactivating(ShipInfo description);

    public abstract void onSelect();
    public abstract void onDeselect();
    public abstract void onDeselectNow();

    #endregion // View interface


    private void setupTaskTimer()
    {
        this.mTickTimer = new flash.utils.Timer(1000, 0);
        this.mTickTimer.addEventListener("timer", this.onTimer, false, 0, false);
        this.mTickTimer.start();
    }

    private void onTimer(TimerEvent _event)
    {
        // Inactive views skip the refresh while the timer keeps running.
        if (this.gameObject.activeInHierarchy == false)
        {
            return;
        }
        this.onTimerEvent();
    }

    protected virtual void onTimerEvent()
    {
        this.updateLines();
    }

    /// <summary>
    /// Nothing is drawn until a subclass has set shipInfo.
    /// </summary>
    protected virtual void updateLines()
    {
        if (this.shipInfo != null)
        {
            this.setLine1(SharedShipListItemFunctionality.getFirstLine(this.shipInfo));
            this.setLine2(SharedShipListItemFunctionality.getSecondLine(this.shipInfo));
        }
    }

    protected string mLine1 = string.Empty;
    protected string mLine2 = string.Empty;

    /// <summary>
    /// Each setter redraws the label, so setting both lines draws twice.
    /// </summary>
    public void setLine1(string name)
    {
        this.mLine1 = name;
        this.updateLabelText();
    }

    public void setLine2(string text)
    {
        this.mLine2 = text;
        this.updateLabelText();
    }

    protected abstract void updateLabelText();

    /// <summary>
    /// Mirrors the table's allowDestroyShip, which is true in DEFAULT mode only; without a
    /// ShipTableView parent the button is hidden.
    /// </summary>
    protected virtual void updateAllowDestroyShip()
    {
        var shipTableView = this.getSafeParent<ShipTableView>();
        if (null != shipTableView)
        {
            this.allowDestroyShip = shipTableView.allowDestroyShip;
        }
        else
        {
            this.allowDestroyShip = false;
        }
    }

    /// <summary>
    /// The delete-route button shows whenever the ship has a route and the parent is a
    /// ShipTableView.
    /// </summary>
    protected virtual void updateAllowDeleteRoute()
    {
        var shipTableView = this.getSafeParent<ShipTableView>();
        if (null != shipTableView)
        {
            this.allowDeleteRoute = !(this.shipInfo.route == null);
        }
        else
        {
            this.allowDeleteRoute = false;
        }
    }

    /// <summary>
    /// Returns null when the parent is not a T, as the as-cast does.
    /// </summary>
    protected T getSafeParent<T>() where T : class
    {
        return this.itemController.getParent<System.Object>() as T;
    }

    /// <summary>
    /// Writes the prefixed name to this object and to the holder, returning false when both already
    /// carry it so callers can skip re-sorting. Example: a transport on a route named Nina becomes
    /// 20_Route_Nina.
    /// </summary>
    protected bool setNameAndSortItem(string name)
    {
        var sortableName = this.getSortingPrefix() + name;
        if (this.name == sortableName
            && this.itemController.holder.name == sortableName)
        {
            return false;
        }

        this.name = sortableName;
        this.itemController.holder.name = sortableName;
        return true;
    }

    /// <summary>
    /// A route wins over an active task, which wins over harbour: a transport with a route and task
    /// id 4 still gets the route prefix.
    /// </summary>
    protected string getSortingPrefix()
    {
        if (this.ship.canTransport && this.shipInfo.route != null)
        {
            return SORT_PREFIX_ROUTE;
        }
        if (this.ship.taskId > 0)
        {
            return SORT_PREFIX_ACTIVE;
        }
        return SORT_PREFIX_HARBOR;
    }

    #region Item list

    [Serializable]
    public class ShipItemHolder : ItemHolder<ShipItemView, ShipItemDescription> { }

    public ShipItemHolder buffHolder;
    public GameObject buffDisplay;
    public GameObject destroyButton;
    public GameObject deleteRouteButton;

    public List<ShipItemDescription> shipItems;

    /// <summary>
    /// Rebuilds shipItems from scratch in slot order skill, epic, general, then the captain icon.
    /// General items without a display name are dropped before the usual checks.
    /// </summary>
    protected void fillShipItems(ShipGVO gvo)
    {
        this.shipItems = new List<ShipItemDescription>();
        if (gvo.numSkillSlots > 0)
        {
            this.generateSlotItems(gvo.skillSlots.getInternalList());
        }

        if (gvo.numEpicSlots > 0)
        {
            this.generateSlotItems(gvo.epicSlots.getInternalList());
        }

        if (gvo.numGeneralSlots > 0)
        {
            this.generateSlotItems(gvo.generalSlots.getInternalList().where(
                (object item) => { return (((ItemGVO)item).displayName != null); })
            );
        }

        var captainIconName = SharedShipListItemFunctionality.getCaptainIconName(this.shipInfo);
        if (captainIconName != string.Empty)
        {
            var shipItem = new ShipItemDescription();
            shipItem.effect = string.Empty;
            shipItem.icon = new Prefab(captainIconName);
            this.shipItems.Add(shipItem);
        }
    }

    /// <summary>
    /// count is used for the side effect of generateShipItems on each item; the result is the
    /// number of entries added.
    /// </summary>
    private int generateSlotItems(System.Collections.Generic.IEnumerable<object> list)
    {
        return list.cast<com.alvoria.anno.gui.view.game.vo.ItemGVO>().count(generateShipItems);
    }

    /// <summary>
    /// Items lacking a display name or a display icon are left out; icon names are converted from
    /// camel case.
    /// </summary>
    private bool generateShipItems(com.alvoria.anno.gui.view.game.vo.ItemGVO item)
    {
        if (!item.displayName.isNullOrEmpty() && !item.displayIcon.isNullOrEmpty())
        {
            var comment = this.generateCommentString(item);
            this.shipItems.Add(new ShipItemDescription() { icon = new Prefab(StringUtil.camelCaseToLowerCase(item.displayIcon)), effect = comment });
            return true;
        }
        return false;
    }

    /// <summary>
    /// Joins the localized effect texts with no separator.
    /// </summary>
    private string generateCommentString(com.alvoria.anno.gui.view.game.vo.ItemGVO item)
    {
        var effects = ItemEffectGatherer.getLocalizedEffectTextsFrom(item);
        return effects.toStringWithSeperator(string.Empty);
    }

    #endregion // Item list

    /// <summary>
    /// The numeric prefixes put names in the order route, active, harbour when compared as text.
    /// </summary>
    private const string SORT_PREFIX_ROUTE = "20_Route_";
    private const string SORT_PREFIX_ACTIVE = "30_Active_";
    private const string SORT_PREFIX_HARBOR = "50_Harbor_";
}
