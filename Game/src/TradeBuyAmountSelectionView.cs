/// <summary>
/// Lets the player choose how much of a trade offer to buy. update fills the fixed labels from the
/// trade item, resets the slider to zero and recomputes everything else. A slider move or a typed
/// amount goes through onSliderChanged. That method changes amountToTrade and the total price on
/// parentView.currentTradeItem in place, then refreshes the amount text, summary and buy button.
/// The trade item is shared with the parent view, so the parent sees every change.
/// </summary>
public class TradeBuyAmountSelectionView : PureMVCBehaviour
{
    public PlayerTradingScreenView parentView;

    public UILabel vendorName;

    public UILabel available;

    public UILabel price;

    public UILabel remaining;

    public UISlider amount;

    public UIInput amountInput;

    public UILabel amountLabel;

    public UILabel sum;

    public UILabel duration;

    public AOT.Views.Util.IconHolder item;

    public UnityEngine.GameObject buyButtonEnabled;

    public UnityEngine.GameObject buyButtonDisabled;

    public UnityEngine.Color affordablePriceColor;

    public UnityEngine.Color unaffordablePriceColor;

    public PlayerAvatarPortrait avatarPortrait;

    /// <summary>
    /// Shows exactly one of the two button objects. The sum label uses the matching affordable or
    /// unaffordable color.
    /// </summary>
    public void allowTradeConfirmation(bool allow)
    {
        if (allow)
        {
            buyButtonDisabled.SetActive(false);
            buyButtonEnabled.SetActive(true);
        }
        else
        {
            buyButtonEnabled.SetActive(false);
            buyButtonDisabled.SetActive(true);
        }
        sum.color = allow ? affordablePriceColor : unaffordablePriceColor;
    }

    public void Start()
    {
        amount.onValueChange += onSliderChanged;
    }

    /// <summary>
    /// Removes the slider handler that Start adds.
    /// </summary>
    public void Destroy()
    {
        amount.onValueChange -= onSliderChanged;
    }

    private void onSliderChanged(float factor)
    {
        com.alvoria.anno.gui.model.vo.TradeItemGVO tradeItem = updateCurrentTradeItem(factor);
        setAmountText(tradeItem);
        updateSummaryUI(tradeItem);
        updateTradeConfirmButton(tradeItem);
    }

    private void updateTradeConfirmButton(com.alvoria.anno.gui.model.vo.TradeItemGVO currentTradeItem)
    {
        allowTradeConfirmation(canConfirmTrade(currentTradeItem));
    }

    /// <summary>
    /// A zero amount gives a zero total, so the button stays disabled even when the player could
    /// pay.
    /// </summary>
    private bool canConfirmTrade(com.alvoria.anno.gui.model.vo.TradeItemGVO currentTradeItem)
    {
        return currentTradeItem.totalPrice > 0 && canPlayerAfford(currentTradeItem.totalPrice);
    }

    /// <summary>
    /// Rounds down to whole units. With a scale factor F, an available amount of 2.7F and a factor
    /// of 0.5 give floor(1.35) * F = 1F.
    /// </summary>
    private com.alvoria.anno.gui.model.vo.TradeItemGVO updateCurrentTradeItem(float amountFactor)
    {
        com.alvoria.anno.gui.model.vo.TradeItemGVO tradeItem = parentView.currentTradeItem;
        tradeItem.amountToTrade = System.Math.Floor(tradeItem.good.amount * amountFactor / com.alvoria.anno.defines.UNIT_SCALE_FACTOR) * com.alvoria.anno.defines.UNIT_SCALE_FACTOR;
        tradeItem.setTotalPrice();
        return tradeItem;
    }

    private void updateSummaryUI(com.alvoria.anno.gui.model.vo.TradeItemGVO currentTradeItem)
    {
        com.alvoria.anno.gui.view.LocaManager lm = com.alvoria.anno.gui.view.LocaManager.getInstance();
        amountLabel.text = lm.formatAndScaleAbbreviatedNumber(currentTradeItem.amountToTrade, 2);
        updateCompletionTime(currentTradeItem, lm);
        updateTotalPrice(currentTradeItem, lm);
    }

    /// <summary>
    /// The slider is reset to zero for every new trade item, and onSliderChanged is called directly
    /// so the amount, sum, duration and button show that zero state. A positive npcTradeId shows an
    /// NPC portrait by vendor name; otherwise the vendor info is used.
    /// </summary>
    public void update(com.alvoria.anno.gui.model.vo.TradeItemGVO currentTradeItem)
    {
        com.alvoria.anno.gui.view.LocaManager lm = com.alvoria.anno.gui.view.LocaManager.getInstance();
        vendorName.text = currentTradeItem.vendor;
        available.text = lm.formatAndScaleAbbreviatedNumber(currentTradeItem.good.amount, 2);
        price.text = lm.formatAndScaleAbbreviatedNumber(currentTradeItem.price, 1);
        setRemaining(currentTradeItem, lm);
        setItemIcon(currentTradeItem);
        amount.sliderValue = 0f;
        onSliderChanged(amount.sliderValue);
        if (avatarPortrait != null)
        {
            if (currentTradeItem.npcTradeId > 0)
            {
                avatarPortrait.updateNpc(currentTradeItem.vendor);
            }
            else
            {
                avatarPortrait.update(currentTradeItem.vendorInfo);
            }
        }
    }

    private void setItemIcon(com.alvoria.anno.gui.model.vo.TradeItemGVO currentTradeItem)
    {
        Prefab prefab = com.alvoria.anno.gui.view.AssetManager.getGoodPrefab(currentTradeItem.good.resource);
        item.setIcon(prefab, null);
    }

    private void updateCompletionTime(com.alvoria.anno.gui.model.vo.TradeItemGVO currentTradeItem, com.alvoria.anno.gui.view.LocaManager lm)
    {
        // The duration comes from the ship's travel time for the chosen amount.
        duration.text = lm.formatDuration(currentTradeItem.ship.getNonOverflowingTradeTravelTime4Amount(currentTradeItem.amountToTrade), 0);
    }

    private void updateTotalPrice(com.alvoria.anno.gui.model.vo.TradeItemGVO currentTradeItem, com.alvoria.anno.gui.view.LocaManager lm)
    {
        sum.text = lm.formatAndScaleAbbreviatedNumber(currentTradeItem.totalPrice, 1);
    }

    /// <summary>
    /// Typed text is turned into a slider position and then goes through the slider path, so the
    /// result is rounded down to whole units again.
    /// </summary>
    public void onSubmitAmount(string amountAsText)
    {
        float sliderValue = computeAmountSliderValue(amountAsText);
        amount.sliderValue = sliderValue;
        onSliderChanged(sliderValue);
    }

    /// <summary>
    /// The amount is mapped against the range from zero to the good's available amount.
    /// </summary>
    private float computeAmountSliderValue(string amountAsText)
    {
        double unscaledAmount = unscaleUnit(amountAsText);
        com.alvoria.anno.gui.model.vo.TradeItemGVO tradeItem = parentView.currentTradeItem;
        return (float)RalroTix.M.scaleToUnitRange(unscaledAmount, 0, tradeItem.good.amount);
    }

    public void setBuyAmount(string amount)
    {
        amountLabel.text = amount;
    }

    private void setAmountText(com.alvoria.anno.gui.model.vo.TradeItemGVO tradeItem)
    {
        amountInput.text = scaleUnit(tradeItem.amountToTrade).ToString();
    }

    private void setRemaining(com.alvoria.anno.gui.model.vo.TradeItemGVO currentTradeItem, com.alvoria.anno.gui.view.LocaManager lm)
    {
        remaining.text = lm.formatDuration(currentTradeItem.expires, 0);
    }

    private bool canPlayerAfford(double price)
    {
        return parentView.canPlayerAfford(price);
    }

    /// <summary>
    /// Rounds to the nearest whole unit, and NaN gives 0. With factor F, 2.4F gives floor(2.9) = 2
    /// and 2.5F gives 3.
    /// </summary>
    private static int scaleUnit(double value)
    {
        if (double.IsNaN(value))
        {
            return 0;
        }
        return (int)System.Math.Floor(value / com.alvoria.anno.defines.UNIT_SCALE_FACTOR + 0.5);
    }

    /// <summary>
    /// Adds half a unit before scaling, so a typed "3" becomes 3.5F, and flooring in
    /// updateCurrentTradeItem then gives 3F. Text that does not parse under the current culture
    /// gives 0.
    /// </summary>
    private static double unscaleUnit(string text)
    {
        double value;
        if (double.TryParse(text, out value))
        {
            return (value + 0.5) * com.alvoria.anno.defines.UNIT_SCALE_FACTOR;
        }
        return 0;
    }
}
