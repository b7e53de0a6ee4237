/// <summary>
/// Last step of selling: the player picks how much of the good to offer and at which unit price
/// (between the offer's minimum and maximum), and sees the sum and how long the offer stands.
/// </summary>
public class TradeSellAmountSelectionView : PureMVCBehaviour
{
    public PlayerTradingScreenView parentView;

    public UILabel available;

    public UILabel price;

    public UILabel remaining;

    public UISlider amount;

    public UISlider priceSlider;

    public UILabel amountLabel;

    public UILabel sum;

    public AOT.Views.Util.IconHolder item;

    public UnityEngine.GameObject sellButtonEnabled;

    public UnityEngine.GameObject sellButtonDisabled;

    public void allowTradeConfirmation(bool allow)
    {
        sellButtonEnabled.SetActive(allow);
        sellButtonDisabled.SetActive(!allow);
    }

    public void Start()
    {
        amount.onValueChange += onSliderChanged;
        priceSlider.onValueChange += onSliderChanged;
    }

    public void Destroy()
    {
        amount.onValueChange -= onSliderChanged;
        priceSlider.onValueChange -= onSliderChanged;
    }

    /// <summary>
    /// Both sliders run from 0 to 1: the amount one over the goods the island holds, the price one
    /// from the minimum to the maximum unit price.
    /// </summary>
    private void onSliderChanged(float ignored)
    {
        com.alvoria.anno.gui.model.vo.TradeItemGVO tradeItem = updateCurrentTradeItem(amount.sliderValue, priceSlider.sliderValue);
        updateSummaryUI(tradeItem);
        // An offer of nothing cannot be made.
        allowTradeConfirmation(tradeItem.amountToTrade > 0);
    }

    private com.alvoria.anno.gui.model.vo.TradeItemGVO updateCurrentTradeItem(float amountFactor, float priceFactor)
    {
        com.alvoria.anno.gui.model.vo.TradeItemGVO tradeItem = parentView.currentTradeItem;
        double unit = com.alvoria.anno.defines.UNIT_SCALE_FACTOR;
        // Amount and price are both whole units, rounded down.
        tradeItem.amountToTrade = System.Math.Floor(tradeItem.good.amount * amountFactor / unit) * unit;
        tradeItem.price = System.Math.Floor((tradeItem.minPrice + (tradeItem.maxPrice - tradeItem.minPrice) * priceFactor) / unit) * unit;
        tradeItem.setTotalPrice();
        return tradeItem;
    }

    private void updateSummaryUI(com.alvoria.anno.gui.model.vo.TradeItemGVO currentTradeItem)
    {
        com.alvoria.anno.gui.view.LocaManager lm = com.alvoria.anno.gui.view.LocaManager.getInstance();
        amountLabel.text = lm.formatAndScaleAbbreviatedNumber(currentTradeItem.amountToTrade, 2);
        price.text = lm.formatAndScaleAbbreviatedNumber(currentTradeItem.price, 1);
        sum.text = lm.formatAndScaleAbbreviatedNumber(currentTradeItem.totalPrice, 1);
    }

    public void update(com.alvoria.anno.gui.model.vo.TradeItemGVO currentTradeItem)
    {
        com.alvoria.anno.gui.view.LocaManager lm = com.alvoria.anno.gui.view.LocaManager.getInstance();
        available.text = lm.formatAndScaleAbbreviatedNumber(currentTradeItem.good.amount, 2);
        remaining.text = lm.formatDuration(currentTradeItem.expires, 0);
        item.setIcon(com.alvoria.anno.gui.view.AssetManager.getGoodPrefab(currentTradeItem.good.resource), null);
        // A new good starts with nothing offered at the minimum price.
        amount.sliderValue = 0f;
        priceSlider.sliderValue = 0f;
        onSliderChanged(0f);
    }
}
