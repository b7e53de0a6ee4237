/*
 * Keeps one compact gauge per core building good up to date from the island's goods and from
 * pending building costs. Start reads the island goods container when a zone proxy is present and
 * runs it through onGoodsChanged, which pushes capacity and normalized amounts into the
 * ResourceVisualizer array. Good ids map to spring positions, which also serve as indexes into
 * visualizers. mAvailableResources remembers the highest position reached and decides which gauges
 * stay active. A cost preview calls onBuildingCostsDetermined, then onCostsConfirmed or
 * onCostsCancelled, to apply or clear the pending difference on the gauges.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using RalroTix;
using AOT.Gui;
using AOT.Views.Util;
using RalroTix.Util;
using RalroTix.Ui;
using com.alvoria.anno.good;
using com.alvoria.anno.clientlogic;

/// <summary>
/// Serializable so arrays of ranges can be edited in the Unity inspector through the public fields
/// below.
/// </summary>
[System.Serializable]
public class FillVisualizerColorRange
{
    public Color color = new Color(0.44f, 0.75f, 0.27f, 1f);
    public float upToFillRatio = 1f;
}

public class ResourceGaugesView : UiAnchorViewBehaviour
{
    /// <summary>
    /// Compared against the names produced by getCostName to pick a gauge for a cost entry.
    /// </summary>
    private const string WOOD_IDENTIFIER_STRING = "Wood";
    private const string STONE_IDENTIFIER_STRING = "Stone";
    private const string TOOLS_IDENTIFIER_STRING = "Tools";
    private const string GLASS_IDENTIFIER_STRING = "Glass";
    public const string COINS_IDENTIFIER_STRING = "Coins";

    /// <summary>
    /// Good ids that springPositiondIdFromGoodId turns into gauge positions; any other id gets
    /// INVALID_POSITION.
    /// </summary>
    public const int WOOD_ID = 44;
    public const int STONE_ID = 40;
    public const int TOOLS_ID = 41;
    public const int GLASS_ID = 20;

    public ResourceVisualizer[] visualizers;
    public FillVisualizerColorRange[] fillVisualizerColors;
    public FillVisualizerColorRange[] differenceColors;
    public ExpanderCollapser expander;
    public bool displayGoodsAsInteger;
    public SpringPositionTrigger displayResourceTrigger;

    /// <summary>
    /// Values double as indexes into visualizers and are compared by size. GLASS_POSITION has the
    /// same value as ALL_POSITION, so glass uses slot 0 and counts as the all state. NUM_ENTRIES is
    /// how many slots displayResource walks.
    /// </summary>
    private enum SpringPositionIds
    {
        ALL_POSITION = 0,
        WOOD_POSITION = 1,
        STONE_POSITION = 2,
        TOOLS_POSITION = 3,
        GLASS_POSITION = 0,
        NUM_ENTRIES = 4,
        INVALID_POSITION = -1
    }

    /// <summary>
    /// Highest position reached so far; it starts at wood and only displayResource changes it.
    /// </summary>
    private SpringPositionIds mAvailableResources = SpringPositionIds.WOOD_POSITION;

    /// <summary>
    /// Resolved from the application facade on every access; the as cast gives null if the
    /// registered proxy has another type.
    /// </summary>
    public com.alvoria.anno.gui.model.ExpandingInterfaceProxy expandingInterfaceProxy { get { return com.alvoria.anno.gui.ApplicationFacade.getInstance().retrieveProxy("ExpandingInterfaceProxy") as com.alvoria.anno.gui.model.ExpandingInterfaceProxy; } }
    public static com.alvoria.anno.gui.model.BuildMenuProxy buildMenuProxy { get { return com.alvoria.anno.gui.ApplicationFacade.getInstance().retrieveProxy("BuildMenuProxy") as com.alvoria.anno.gui.model.BuildMenuProxy; } }

    public override void Start()
    {
        base.Start();
        initResourceUI();
    }

    protected void initResourceUI(GoodsContainerVO goodsConainer)
    {
        if (goodsConainer != null)
        {
            onGoodsChanged(goodsConainer, goodsConainer.maxAmount);
            setResourceCapacity(goodsConainer.maxAmount);
        }
    }

    protected void initResourceUI()
    {
        GoodsContainerVO islandGoodsContainer = null;
        // zoneProxy is only checked for presence here; the container itself comes from the static
        // ZoneProxy accessor.
        if (zoneProxy != null)
        {
            islandGoodsContainer = com.alvoria.anno.gui.model.ZoneProxy.getIslandGoodsContainer();
        }
        initResourceUI(islandGoodsContainer);
    }

    /// <summary>
    /// Limits a category to 0..5, e.g. 7 becomes 5 and -1 becomes 0; resourceCategoryFromCategoryId
    /// uses a changed result to detect an out-of-range id.
    /// </summary>
    public static int clampCategories(int category)
    {
        return Mathf.Clamp(category, 0, 5);
    }

    public void setResourceCapacity(double capacity)
    {
        // Every gauge gets the same normalized capacity and is redrawn with only the fill colour
        // ranges.
        foreach (ResourceVisualizer visualizer in visualizers)
        {
            visualizer.capacity = ResourcesItemView.normalizeAmount(capacity);
            visualizer.update(fillVisualizerColors, null, null);
        }
    }

    public virtual void onGoodsChanged(GoodsContainerVO goodsContainer, double islandGoodsCapacity)
    {
        onGoodsChanged(goodsContainer.getGoodsList().getInternalList(), islandGoodsCapacity);
    }

    private GoodVO getGoodFromContainer(int goodId, List<GoodVO> goods)
    {
        foreach (GoodVO good in goods)
        {
            if (good != null && good.id == goodId)
            {
                return good;
            }
        }
        return null;
    }

    /// <summary>
    /// Goes through each configured goods group and each good id in it, skipping negative
    /// placeholder ids, goods absent from the list and goods whose expanding-interface state is not
    /// positive. Each lookup is a linear scan of goods.
    /// </summary>
    public void onGoodsChanged(List<GoodVO> goods, double islandGoodsCapacity)
    {
        setResourceCapacity(islandGoodsCapacity);
        for (int groupIndex = 0, iendGroupIndex = com.alvoria.anno.@global.goodsGroups.Length; groupIndex < iendGroupIndex; ++groupIndex)
        {
            GoodsGroupInfo groupInfo = com.alvoria.anno.@global.goodsGroups[groupIndex];
            var goodsToDisplay = new List<GoodVO>();
            for (int goodsIndex = 0, iendGoodsIndex = groupInfo.goods.Length; goodsIndex < iendGoodsIndex; ++goodsIndex)
            {
                int goodId = groupInfo.goods[goodsIndex];
                if (goodId < 0) continue;
                GoodVO good = getGoodFromContainer(goodId, goods);
                if (good != null && expandingInterfaceProxy.getStateForResource(good.name) > 0)
                {
                    goodsToDisplay.Add(good);
                    updateQuickView(good.id, good.amount, false);
                }
            }
        }
    }

    public void onBuildingCostsDetermined(com.alvoria.anno.cost.CostContainerVO costs)
    {
        // Clears any earlier pending difference first so a new preview does not add to the
        // previous one.
        onCostsCancelled();
        foreach (com.alvoria.anno.cost.CostEntryVO cost in costs.list.getInternalList())
        {
            int visualizerIndex;
            // Only goods costs whose name maps to a gauge get a difference; coins and other costs
            // are ignored here.
            if (cost.type == com.alvoria.anno.cost.CostType.GOODS && tryGetVisualizerIndex(cost, out visualizerIndex))
            {
                ResourceVisualizer visualizer = visualizers[visualizerIndex];
                visualizer.difference = ResourcesItemView.normalizeAmount(cost.amount);
                visualizer.update(fillVisualizerColors, differenceColors, null);
            }
        }
    }

    /// <summary>
    /// Gives null for any cost type other than coins, goods or hard currency. A null name matches
    /// no case in tryGetVisualizerIndex.
    /// </summary>
    private string getCostName(com.alvoria.anno.cost.CostEntryVO cost)
    {
        string name = null;
        if (cost.type == com.alvoria.anno.cost.CostType.COINS)
        {
            name = com.alvoria.anno.cost.CostType.COINS.XMLName;
        }
        else if (cost.type == com.alvoria.anno.cost.CostType.GOODS)
        {
            com.alvoria.anno.good.GoodDefinitionVO good = com.alvoria.anno.gameobjects.GameSettingsVO.getGoodDefinitionUsingId(cost.id);
            name = good.name;
        }
        else if (cost.type == com.alvoria.anno.cost.CostType.HARDCURRENCY)
        {
            name = com.alvoria.anno.cost.CostType.HARDCURRENCY.XMLName;
        }
        return name;
    }

    /// <summary>
    /// The indexes mirror SpringPositionIds: wood 1, stone 2, tools 3 and glass 0. Any other name
    /// leaves -1 and returns false.
    /// </summary>
    private bool tryGetVisualizerIndex(com.alvoria.anno.cost.CostEntryVO cost, out int index)
    {
        index = -1;
        string identifier = getCostName(cost);
        switch (identifier)
        {
            case WOOD_IDENTIFIER_STRING: index = 1; break;
            case STONE_IDENTIFIER_STRING: index = 2; break;
            case TOOLS_IDENTIFIER_STRING: index = 3; break;
            case GLASS_IDENTIFIER_STRING: index = 0; break;
        }
        return (-1 != index);
    }

    public void onCostsConfirmed(){foreach(ResourceVisualizer visualizer in visualizers){visualizer.applyDifference(fillVisualizerColors, null);}}
    public void onCostsCancelled(){foreach(ResourceVisualizer visualizer in visualizers){visualizer.clearDifference(fillVisualizerColors, null);}}
    /// <summary>
    /// Normalizes the amount and looks up the gauge by position. The bounds check skips ids whose
    /// position lies beyond the visualizers array. While the expander is open, the change is
    /// animated from the gauge's current amount, and each callback writes and redraws. While
    /// closed, the change is applied at once. A positive amount, or a call from an achievement, may
    /// reveal more gauges.
    /// </summary>
    public void updateQuickView(int goodId, double goodAmount, bool fromAchievement)
    {
        long goodAmountLong = ResourcesItemView.normalizeAmount(goodAmount);
        SpringPositionIds positionId = springPositiondIdFromGoodId(goodId);
        int iPositionId = (int)positionId;
        if (positionId != SpringPositionIds.INVALID_POSITION && iPositionId < visualizers.Length)
        {
            ResourceVisualizer visualizer = visualizers[iPositionId];
            if (expander.isExpanded())
            {
                NumberProgressAnimator.startAnimation(visualizer.amount, goodAmountLong, (double currentValue) => { updateVisualizerAmount(visualizer, fillVisualizerColors, currentValue); }, null, visualizer);
            }
            else
            {
                updateVisualizerAmount(visualizer, fillVisualizerColors, goodAmountLong);
            }
            if (goodAmountLong > 0 || fromAchievement)
            {
                displayResource(positionId);
            }
        }
    }
    private static void updateVisualizerAmount(ResourceVisualizer visualizer, FillVisualizerColorRange[] colors, double amount)
    {
        visualizer.amount = amount;
        visualizer.update(colors, null, null);
    }
    /// <summary>
    /// With mAvailableResources at stone (2), tools (3) passes the check and becomes current. Each
    /// slot i is then active only if 3 &gt;= i and i != 0, so 1..3 show and 0 hides. Glass (0)
    /// always passes and turns every slot on. The loop needs visualizers to hold at least
    /// NUM_ENTRIES entries.
    /// </summary>
    private void displayResource(SpringPositionIds springPositionIndex)
    {
        if (isHigherResourceThanCurrentResource(springPositionIndex, mAvailableResources))
        {
            int positionIndex = (int)springPositionIndex;
            mAvailableResources = springPositionIndex;
            displayResourceTrigger.trigger(positionIndex);
            visualizers[positionIndex].holder.activate();
            for (int visualizerIndex = 0; visualizerIndex < (int)SpringPositionIds.NUM_ENTRIES; ++visualizerIndex)
            {
                visualizers[visualizerIndex].holder.SetActive(isHigherResourceThanCurrentResource(mAvailableResources, (SpringPositionIds)visualizerIndex));
            }
        }
    }
    /// <summary>
    /// True when resource is at or above a current position other than ALL, or when resource is ALL
    /// itself. Once current is ALL, only ALL passes again.
    /// </summary>
    private static bool isHigherResourceThanCurrentResource(SpringPositionIds resource, SpringPositionIds currentResource)
    {
        return resource >= currentResource && currentResource != SpringPositionIds.ALL_POSITION || resource == SpringPositionIds.ALL_POSITION || resource == SpringPositionIds.ALL_POSITION;
    }
    private static SpringPositionIds springPositiondIdFromGoodId(int goodId)
    {
        switch (goodId)
        {
            case WOOD_ID: return SpringPositionIds.WOOD_POSITION;
            case STONE_ID: return SpringPositionIds.STONE_POSITION;
            case TOOLS_ID: return SpringPositionIds.TOOLS_POSITION;
            case GLASS_ID: return SpringPositionIds.ALL_POSITION;
            default: return SpringPositionIds.INVALID_POSITION;
        }
    }

    [System.Serializable]
    public class ResourceItemDescription{public AOT.ResourceType.AsEnum type=AOT.ResourceType.AsEnum.PLACEHOLDER;}
    [System.Serializable]
    public class ResourceItemHolder:ItemHolder<ResourcesItemView,GoodVO>{}
    private static void clearResourceTabs(ResourceItemHolder[] holders){foreach(ResourceItemHolder holder in holders)holder.deactivateAllItems();}
    /// <summary>
    /// Returns the tabId of the first group listing the good, or -1 if no group lists it.
    /// </summary>
    private static int categoryIdFromGoodId(int goodId){var goodsGroups=com.alvoria.anno.@global.goodsGroups.getInternalList();foreach(var group in goodsGroups){if(group.goods.contains(goodId))return group.tabId;}return -1;}
    /// <summary>
    /// Tab ids are 1-based: tabId 3 gives category 2, while tabId 0 or 7 falls outside 0..5 after
    /// subtracting 1 and gives MATERIAL.
    /// </summary>
    private static CargoCategory resourceCategoryFromCategoryId(int categoryId){int categoryIndex=categoryId-1;if(clampCategories(categoryIndex)!=categoryIndex)return CargoCategory.MATERIAL;return (CargoCategory)categoryIndex;}
    /// <summary>
    /// Builds a list per good holding one category for each group that lists it, skipping -1 slots.
    /// A good in two groups ends up with two entries.
    /// </summary>
    private static void generateResourceCategoryMapping(Dictionary<int,List<CargoCategory>> goodIdToCategoryId,List<GoodsGroupInfo> mapping){foreach(var groupInfo in mapping){var goods=groupInfo.goods.getInternalList();foreach(var goodId in goods){if(goodId==-1)continue;List<CargoCategory> categoryIds;if(!goodIdToCategoryId.TryGetValue(goodId,out categoryIds)){var resourceCategoryIds=new List<CargoCategory>(3){resourceCategoryFromCategoryId(groupInfo.tabId)};goodIdToCategoryId.Add(goodId,resourceCategoryIds);continue;}categoryIds.Add(resourceCategoryFromCategoryId(groupInfo.tabId));}}}
    /// <summary>
    /// The expander's state also decides whether updateQuickView animates.
    /// </summary>
    public override void show(){expander.expand();}
    public override void hide(){expander.collapse();}
}
