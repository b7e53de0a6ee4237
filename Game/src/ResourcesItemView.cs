/*
 * Renders one good as a resource row: a localized type label, an icon, a fill bar showing stock
 * against capacity, production and consumption labels with current and predicted rates, and a
 * coloured signed balance with up and down arrows. updateWithoutDeactivating drives everything
 * from a GoodVO, pulling rate statistics through StatisticProxy and scaling them by the unit scale
 * factor. The last shown values are cached, so labels and the bar are redrawn only when a value
 * changes. The exception is the first pass: hasBeenInitialized is still false, so every setter
 * writes unconditionally. update does the same work and then calls activate on the view.
 */
using System;

using AOT.Views;
using AOT.Views.Util;

using com.alvoria.anno;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.good;

using com.alvoria.util;

using RalroTix;
using RalroTix.Ui;

using UnityEngine;

public class ResourcesItemView : ViewBehaviour, IUiHighlight, IItemView<GoodVO>
{
    public UILabel typeLabel;
    public IconHolder iconHolder;
    public UILabel productionAmountLabel;
    public UILabel consumptionAmountLabel;
    public ExpanderCollapser expanderCollapser;
    public ResourceVisualizer fillVisualizer;
    public FillVisualizerColorRange[] fillVisualizerColors;
    public UILabel balanceLabel;
    public UISpriteBase indicatorUp;
    public UISpriteBase indicatorDown;
    public bool displayGoodsAsInteger;
    public RalroTix.Ui.UiHighlight highlight;

    /// <summary>
    /// Formatter handed to the fill visualizer when displayGoodsAsInteger is set; otherwise
    /// updateVisualizer uses the goods formatter below.
    /// </summary>
    public static readonly Action<UILabel, double> LABEL_INTEGER_FORMAT_FUNCTION = AnnoNGUIExtensions.setIntegerText;
    public static readonly Action<UILabel, double> LABEL_GOODS_FORMAT_FUNCTION = AnnoNGUIExtensions.setGoodsText;

    private string mType;
    private bool hasBeenInitialized = false;

    /// <summary>
    /// Cached rates are stored as floats and compared with freshly cast values; a NaN start value
    /// never equals anything, so the first comparison always counts as a change.
    /// </summary>
    private float mIncoming = float.NaN;
    private float mOutgoing = float.NaN;
    private float mIncomingFuture = float.NaN;
    private float mOutgoingFuture = float.NaN;

    /// <summary>
    /// Last balance shown; setBalance compares against it to skip redrawing the label and the
    /// arrows.
    /// </summary>
    private float mBalance = float.NaN;

    public ItemController itemController
    {
        get;
        set;
    }

    public RalroTix.Ui.UiHighlight uiHighlight
    {
        get { return highlight; }
    }

    protected override string prepareViewNotificationName
    {
        get
        {
            return "PREPARE_RESOURCES_ITEM_VIEW";
        }
    }

    public void setup() { }

    /// <summary>
    /// Collapses any expanded detail section at once when the row is disabled, so it does not come
    /// back expanded when enabled again.
    /// </summary>
    void OnDisable()
    {
        if (expanderCollapser != null)
        {
            expanderCollapser.collapseNow();
        }
    }

    /// <summary>
    /// Same refresh as updateWithoutDeactivating, followed by this.activate(false, false);
    /// subclasses override this entry point to add work after the base refresh.
    /// </summary>
    public virtual void update(GoodVO good)
    {
        updateWithoutDeactivating(good);
        this.activate(false, false);
    }

    public virtual void updateWithoutDeactivating(GoodVO good)
    {
        GoodDefinitionVO definition = good.goodDefinition;
        setType(definition.name);

        // good icon
        iconHolder.setIcon(StringUtil.camelCaseToLowerCase(definition.name), null, null);

        updateGoodStats(good);

        // Keeps the visualizer's own capacity but never below 1; a capacity of 0 becomes 1 while
        // 250 stays 250.
        setCapacity(Math.Max(fillVisualizer.capacity, 1d));
        setAmount(good.amount);

        // Set last so every setter above still takes its forced first-pass branch; later calls
        // redraw only what changed.
        hasBeenInitialized = true;
    }

    /// <summary>
    /// Missing statistics give 0 for all four rates. Values are scaled by normalizeStats, then cast
    /// to float for comparison with the cache, so differences below float precision do not trigger
    /// a redraw.
    /// </summary>
    private void updateGoodStats(GoodVO good)
    {
        GoodStatisticGVO goodStats = StatisticProxy.getGoodsStatistic(good);

        double incoming       = goodStats != null ? normalizeStats(goodStats.lastProduction)  : 0d;
        double outgoing       = goodStats != null ? normalizeStats(goodStats.consumedAmount)  : 0d;
        double incomingFuture = goodStats != null ? normalizeStats(goodStats.maxProduction)   : 0d;
        double outgoingFuture = goodStats != null ? normalizeStats(goodStats.expectedAmount)  : 0d;

        float incomingF       = (float)incoming;
        float outgoingF       = (float)outgoing;
        float incomingFutureF = (float)incomingFuture;
        float outgoingFutureF = (float)outgoingFuture;

        //Redraw Ingo and Outgoing Label and refresh balance
        if (!hasBeenInitialized || incomingF != mIncoming || outgoingF != mOutgoing || incomingFutureF != mIncomingFuture || outgoingFutureF != mOutgoingFuture)
        {
            // Balance uses only current production minus current consumption, never the predicted
            // values; incoming 12 and outgoing 15 give -3, shown with the negative colour and the
            // down arrow.
            setBalance(incoming - outgoing);

            // Each label is rewritten only when its own current/predicted pair changed; on the
            // first pass the NaN caches make both conditions true.
            if (incomingF != mIncoming || incomingFutureF != mIncomingFuture)
            {
                setLabel(productionAmountLabel, incoming, incomingFuture);
            }

            if (outgoingF != mOutgoing || outgoingFutureF != mOutgoingFuture)
            {
                setLabel(consumptionAmountLabel, outgoing, outgoingFuture);
            }

            mIncoming = incomingF;
            mOutgoing = outgoingF;
            mIncomingFuture = incomingFutureF;
            mOutgoingFuture = outgoingFutureF;
        }

        // Runs on every update and replaces any prefix added by updateHighlightPrefix, so a prefix
        // has to be applied again after each update.
        updateHighlight(good.name);
    }

    private void setLabel(UILabel label, double currentValue, double predictedValue)
    {
        if (label == null)
        {
            return;
        }

        // The text is the current value and the predicted value, each formatted by the same call,
        // joined by a vertical bar.
        string labelText = string.Format("{0}|{1}", RalroTix.E.toThreeRoundedRelevantDigits(currentValue, false), RalroTix.E.toThreeRoundedRelevantDigits(predictedValue, false));
        label.text = labelText;
    }

    public void updateHighlightPrefix(string prefix)
    {
        // Turns a name into prefix_name unless it already starts with the prefix, so repeated
        // calls do not stack; prefix "route" turns "wood" into "route_wood" once.
        if (hasHighlight() && !highlight.name0.StartsWith(prefix, StringComparison.Ordinal))
        {
            highlight.name0 = prefix + "_" + highlight.name0;
        }
    }

    private void updateHighlight(string highlightName)
    {
        if (hasHighlight())
        {
            highlight.name0 = highlightName;
        }
    }

    /// <summary>
    /// A highlight only counts when it is assigned and has objects; otherwise name changes are
    /// skipped.
    /// </summary>
    private bool hasHighlight()
    {
        return ((highlight != null) && highlight.hasObjects());
    }

    /// <summary>
    /// Unlike normalizeAmount, keeps fractions and negative values.
    /// </summary>
    private static double normalizeStats(double amount)
    {
        return amount / defines.UNIT_SCALE_FACTOR;
    }

    /// <summary>
    /// Before the first full update this always writes and redraws; afterwards only a different
    /// capacity does.
    /// </summary>
    public void setCapacity(double capacity)
    {
        if (!hasBeenInitialized || fillVisualizer.capacity != capacity)
        {
            fillVisualizer.capacity = capacity;
            updateVisualizer();
        }
    }

    public void setAmount(double amount)
    {
        if (!hasBeenInitialized || fillVisualizer.amount != amount)
        {
            fillVisualizer.amount = amount;
            updateVisualizer();
        }
    }

    public void setType(string type)
    {
        // Only a changed type relocalizes the label, and typeLabel may be unassigned.
        if (mType != type)
        {
            mType = type;

            if (typeLabel != null)
            {
                typeLabel.setLocalizedResourceText(type);
            }
        }
    }

    private void setBalance(double balance)
    {
        float balanceF = (float)balance;

        if (!hasBeenInitialized || mBalance != balanceF)
        {
            mBalance = balanceF;

            if (balanceLabel != null)
            {
                // Wraps the text in NGUI colour markup closed by [-]; zero counts as non-negative,
                // so it gets the positive colour and a "+" prefix.
                string colorHex = (balance >= 0) ? "[489D2B]" : "[D12710]";
                string valuePrefix = (balance >= 0) ? "+" : string.Empty;
                balanceLabel.text = string.Format("{0}{1}{2}[-]", colorHex, valuePrefix, RalroTix.E.toThreeRoundedRelevantDigits(balance, false));
            }

            refreshIndicators(balance);
        }
    }

    private void showIndicatorUp()
    {
        if (indicatorUp != null)
        {
            indicatorUp.enabled = true;
        }
    }

    private void hideIndicatorUp()
    {
        if (indicatorUp != null)
        {
            indicatorUp.enabled = false;
        }
    }

    private void showIndicatorDown()
    {
        if (indicatorDown != null)
        {
            indicatorDown.enabled = true;
        }
    }

    private void hideIndicatorDown()
    {
        if (indicatorDown != null)
        {
            indicatorDown.enabled = false;
        }
    }

    /// <summary>
    /// Zero hides both arrows even though the label shows "+0"; positive shows only the up arrow,
    /// negative only the down arrow.
    /// </summary>
    private void refreshIndicators(double balance)
    {
        if (balance > 0)
        {
            showIndicatorUp();
            hideIndicatorDown();
        }
        else if (balance < 0)
        {
            showIndicatorDown();
            hideIndicatorUp();
        }
        else
        {
            hideIndicatorDown();
            hideIndicatorUp();
        }
    }

    /// <summary>
    /// Picks the label formatter from displayGoodsAsInteger, then redraws the fill bar with the
    /// configured colour ranges.
    /// </summary>
    private void updateVisualizer()
    {
        Action<UILabel, double> formatFunction = displayGoodsAsInteger ? LABEL_INTEGER_FORMAT_FUNCTION : LABEL_GOODS_FORMAT_FUNCTION;
        fillVisualizer.update(fillVisualizerColors, null, formatFunction);
    }

    /// <summary>
    /// Divides by defines.UNIT_SCALE_FACTOR, truncates toward zero through the long cast, and
    /// clamps negatives to 0; with a factor F, any amount below F yields 0.
    /// </summary>
    public static long normalizeAmount(double amount)
    {
        long normalizedAmount = (long)(amount / defines.UNIT_SCALE_FACTOR);
        return (normalizedAmount > 0) ? normalizedAmount : 0;
    }

    /// <summary>
    /// Sends the expander along with the toggle notification; the row does not expand itself here.
    /// </summary>
    public void toggleItemDetail()
    {
        sendNotification("TOGGLE_RESOURCE_DETAIL", expanderCollapser);
    }
}
