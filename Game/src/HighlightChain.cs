/*
 * Walks a UI tutorial-style sequence of highlights arranged as an array of sub-chains. Only
 * sub-chains whose index is pending, plus an optional trailing finish list, are visited, and items
 * with no highlight are skipped. mArrayIndex and mItemIndex hold the current position. start, next
 * and previous move it and call UiHighlight.start, while stop and finish reset it and stop every
 * highlight.
 */
using RalroTix;
using System;
using System.Collections.Generic;

public class HighlightChain
{
    public const string FINISH = "finish";
    public const string PLACE = "place";

    public readonly string name;

    public bool active;
    public int id;

    /// <summary>
    /// The params array itself is kept; each element is one sub-chain, in order.
    /// </summary>
    private readonly List<HighlightItem>[] mHighlights;
    /// <summary>
    /// Sub-chain indices eligible for visiting; setPendingIndices fills it.
    /// </summary>
    private readonly List<int> mPendingIndices = new List<int>();
    private int mArrayIndex;
    private int mItemIndex;
    /// <summary>
    /// Index of the last sub-chain when it is exactly one item named "finish", else -1. Example:
    /// lists [a,b], [c], [finish] give 2.
    /// </summary>
    private readonly int mFinishIndex;

    public HighlightChain(string chainName, params List<HighlightItem>[] highlights)
    {
        name = chainName;
        mHighlights = highlights;
        mFinishIndex = computeFinishIndex();
    }

    private int computeFinishIndex()
    {
        return isFinishingList(mHighlights.last()) ? mHighlights.Length - 1 : -1;
    }

    private static bool isFinishingList(List<HighlightItem> items)
    {
        return items.Count == 1 && items[0].itemName == FINISH;
    }

    public bool containsHighlightItem(string itemName)
    {
        foreach (List<HighlightItem> list in mHighlights)
        {
            foreach (HighlightItem item in list)
            {
                if (item.itemName == itemName)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool containsMediator(string mediatorName)
    {
        foreach (List<HighlightItem> list in mHighlights)
        {
            foreach (HighlightItem item in list)
            {
                if (item.isForMediator(mediatorName))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void setParameters(int anId, List<int> pendingIndices)
    {
        id = anId;
        setPendingIndices(pendingIndices);
    }

    public void setPendingIndices(List<int> pendingIndices)
    {
        // Clear then AddRange copies the values, so later edits to the caller's list have no
        // effect here.
        mPendingIndices.Clear();
        mPendingIndices.AddRange(pendingIndices);
    }

    public HighlightItem currentItem
    {
        get
        {
            // Any exception, such as an index into an empty sub-chain, yields null instead of
            // throwing.
            try
            {
                return mHighlights[mArrayIndex][mItemIndex];
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public HighlightItem stop()
    {
        log("stop");
        activate(false);
        stopHighlights();
        return null;
    }

    public HighlightItem start()
    {
        log("start");
        stopHighlights();
        activate(true);
        return startHighlight(0, 0);
    }

    /// <summary>
    /// Unlike previous, existing highlights are not stopped first. When nothing later qualifies, it
    /// returns null and the position is unchanged.
    /// </summary>
    public HighlightItem next()
    {
        log("next");
        return startHighlight(mArrayIndex, mItemIndex + 1);
    }

    public HighlightItem previous()
    {
        log("previous");
        stopHighlights();
        // mItemIndex - 1 may be -1; the inner loop then does not run and the search continues at
        // the end of the sub-chain before.
        return startPreviousHighlight(mArrayIndex, mItemIndex - 1);
    }

    public HighlightItem finish()
    {
        log(FINISH);
        // The finish item is started and returned, but stop() then resets the position and stops
        // all highlights.
        HighlightItem highlightItem = mFinishIndex >= 0
            ? startHighlight(mFinishIndex, 0)
            : null;
        stop();
        return highlightItem;
    }

    /// <summary>
    /// Both start and stop reset the position to the first item of the first sub-chain.
    /// </summary>
    private void activate(bool isActive)
    {
        active = isActive;
        mArrayIndex = 0;
        mItemIndex = 0;
    }

    private void stopHighlights()
    {
        foreach (List<HighlightItem> items in mHighlights)
        {
            foreach (HighlightItem item in items)
            {
                if (item.hasHighlight())
                {
                    UiHighlight.stop(item.highlight, item.itemName);
                }
            }
        }
    }

    /// <summary>
    /// Forward scan that applies itemIndex only to the first sub-chain checked. Example: with
    /// pending {0,2} at (0, last), next scans the rest of 0, skips 1 and begins 2 at item 0.
    /// </summary>
    private HighlightItem startHighlight(int arrayIndex, int itemIndex)
    {
        for (int a = arrayIndex; a < mHighlights.Length; a++)
        {
            if (isActiveSubChain(a))
            {
                List<HighlightItem> items = mHighlights[a];
                for (int i = itemIndex; i < items.Count; i++)
                {
                    HighlightItem item = items[i];
                    if (item.hasHighlight())
                    {
                        mArrayIndex = a;
                        mItemIndex = i;
                        log("startHighlight", item);
                        UiHighlight.start(this, item.highlight, item.itemName);
                        return item;
                    }
                }
            }
            // Every later sub-chain, including skipped inactive ones, is scanned from its first
            // item.
            itemIndex = 0;
        }
        return null;
    }

    private HighlightItem startPreviousHighlight(int arrayIndex, int itemIndex)
    {
        for (int a = arrayIndex; a >= 0; a--)
        {
            if (isActiveSubChain(a))
            {
                List<HighlightItem> items = mHighlights[a];
                for (int i = itemIndex; i >= 0; i--)
                {
                    HighlightItem item = items[i];
                    if (item.hasHighlight())
                    {
                        mArrayIndex = a;
                        mItemIndex = i;
                        log("startHighlight", item);
                        UiHighlight.start(this, item.highlight, item.itemName);
                        return item;
                    }
                }
            }
            // Moves to the last item of the previous sub-chain. Example: at (1,0), previous scans
            // list 1 from -1 (nothing), then list 0 from Count-1 down.
            itemIndex = a > 0 ? mHighlights[a - 1].Count - 1 : -1;
        }
        return null;
    }

    private bool isActiveSubChain(int arrayIndex)
    {
        // The finish list counts as active whether or not it is pending.
        return arrayIndex == mFinishIndex || mPendingIndices.contains(arrayIndex, Comparers.INT);
    }

    public override string ToString()
    {
        return string.Format("{0} a:{1} id:{2} p:{3} current[{4}]", name, flag(active), id, mPendingIndices.toString(), currentItem);
    }

    private static string flag(bool b)
    {
        return b ? "1" : "0";
    }

    private void log(string funcname, object arg = null)
    {
    }
}
