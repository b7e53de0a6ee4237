/*
 * A resource row for the route wizard. It forwards clicks and long presses to the parent
 * RouteWizardView, which it finds through its item controller. After each update it builds a fresh
 * MarketHouseItemGVO from the good.
 */
using com.alvoria.anno.good;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;

using UnityEngine;

public class RouteWizardResourcesItemView : ResourcesItemView
{
    public BoxCollider itemCollider;

    private MarketHouseItemGVO mMarketHouseItem;

    private RouteWizardView parent
    {
        get
        {
            // Resolved on every access through itemController, which must be set before any click
            // arrives.
            return itemController.getParent<RouteWizardView>();
        }
    }

    public MarketHouseItemGVO marketHouseItem
    {
        get { return mMarketHouseItem; }
    }

    public double maxItemAmount
    {
        get;
        private set;
    }

    public void OnClick()
    {
        parent.onClickedResource(this);
    }

    public void OnLongPress()
    {
        parent.onLongPressedResource(this);
    }

    /// <summary>
    /// The base refresh runs first, then the market house item is rebuilt.
    /// </summary>
    public override void update(GoodVO good)
    {
        base.update(good);

        updateMarketHouseItem(good);
    }

    /// <summary>
    /// Copies the id, the name and the good's incoming and outgoing stats, using 0 when stats are
    /// missing. The item starts hidden and disabled with amount 0, and maxItemAmount records the
    /// good's full amount.
    /// </summary>
    private void updateMarketHouseItem(GoodVO good)
    {
        double maxAmount = 0;
        double statisticIntervalDurationInSeconds = 0;

        double incoming      = 0;
        double outgoing      = 0;
        double amount        = good.amount;

        GoodStatsVO goodStats = good.goodStatsVO;
        if (goodStats != null)
        {
            incoming     = goodStats.incoming;
            outgoing     = goodStats.outgoing;
        }

        maxItemAmount = good.amount;

        mMarketHouseItem = new MarketHouseItemGVO();

        mMarketHouseItem.id                    = good.id;
        mMarketHouseItem.resource              = good.goodDefinition.name;
        mMarketHouseItem.amount                = 0;
        mMarketHouseItem.filledRatio           = maxAmount > 0 ? (amount / maxAmount) : 0;
        mMarketHouseItem.visible               = false;
        mMarketHouseItem.enabled               = false;
        mMarketHouseItem.statisticDuration     = statisticIntervalDurationInSeconds * 1000; // sec -> millisec
        mMarketHouseItem.consumptionStatistic  = outgoing;
        mMarketHouseItem.productionStatistic   = incoming;
    }
}
