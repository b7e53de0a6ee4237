/// <summary>
/// Resource row on the player trading screen. On each update it runs the base update and builds a
/// new MarketHouseItemGVO from the good, its stats and the parent screen's goods container. In buy
/// mode it then deactivates itself. The parent is looked up through itemController on every access,
/// and clicks are passed to it.
/// </summary>
public class TradeResourcesItemView : ResourcesItemView
{
    private PlayerTradingScreenView parent
    {
        get
        {
            return itemController.getParent<PlayerTradingScreenView>();
        }
    }

    public bool isBuyItem
    {
        get
        {
            return AOT.Views.TradeMode.Buy == this.parent.tradeMode;
        }
    }

    public com.alvoria.anno.gui.model.vo.MarketHouseItemGVO marketHouseItem
    {
        get;

        private set;
    }

    public void OnClick()
    {
        parent.onClicked(this);
    }

    public override void update(com.alvoria.anno.good.GoodVO good)
    {
        base.update(good);
        updateMarketHouseItem(good);
        // The market house item is built before this check, so it exists even for rows deactivated
        // in buy mode.
        if (!isBuyItem)
        {
            return;
        }
        AOT.Views.Util.IItemViewExtensions.activate<com.alvoria.anno.good.GoodVO>(this, false, false);
    }

    private void updateMarketHouseItem(com.alvoria.anno.good.GoodVO good)
    {
        // Values stay zero when the container or the stats are missing. filledRatio is 0 when
        // maxAmount is 0; for example, 250 of a maximum of 1000 gives 0.25.
        double maxAmount = 0;
        double statsTimeInterval = 0;
        double incoming = 0;
        double outgoing = 0;
        double amount = good.amount;
        com.alvoria.anno.good.GoodsContainerVO goodsContainer = parent.goodsContainer;
        if (goodsContainer != null)
        {
            maxAmount = goodsContainer.maxAmount;
            statsTimeInterval = goodsContainer.goodStatsTimeInterval;
        }
        com.alvoria.anno.good.GoodStatsVO goodStats = good.goodStatsVO;
        if (goodStats != null)
        {
            incoming = goodStats.incoming;
            outgoing = goodStats.outgoing;
        }
        marketHouseItem = new com.alvoria.anno.gui.model.vo.MarketHouseItemGVO();
        marketHouseItem.id = good.id;
        marketHouseItem.resource = good.goodDefinition.name;
        marketHouseItem.amount = good.amount;
        marketHouseItem.filledRatio = maxAmount > 0 ? amount / maxAmount : 0;
        marketHouseItem.visible = false;
        marketHouseItem.enabled = false;
        marketHouseItem.statisticDuration = statsTimeInterval * 1000;
        marketHouseItem.consumptionStatistic = outgoing;
        marketHouseItem.productionStatistic = incoming;
    }
}
