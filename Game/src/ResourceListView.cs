/*
 * Lists the island's goods in tabs, pairing each configured goods group with a ResourceItemHolder
 * at the same index, and gathers their highlights into one UiHighlight. Start sets category state
 * 0 and, when an island container exists, runs onGoodsChanged. For each tab that method keeps the
 * goods whose chain root the expanding-interface proxy reports with a positive state, rebuilds or
 * refreshes the tab's views, and toggles its button group. It then rebuilds the highlights. Only
 * one detail expander is opened at a time, tracked in activeDetail. show and hide also drive the
 * have button's state.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using RalroTix;
using RalroTix.Gui;
using AOT.Views.Util;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.good;
using AOT.Gui;
using RalroTix.Util;
using RalroTix.Ui;

public class ResourceListView : UiAnchorViewBehaviour, IUiHighlight
{
    private const string WOOD_IDENTIFIER_STRING = "Wood";
    private const string STONE_IDENTIFIER_STRING = "Stone";
    private const string TOOLS_IDENTIFIER_STRING = "Tools";
    private const string GLASS_IDENTIFIER_STRING = "Glass";
    public const string COINS_IDENTIFIER_STRING = "Coins";

    private const int WOOD_ID = 44;
    private const int STONE_ID = 40;
    private const int TOOLS_ID = 41;
    private const int GLASS_ID = 20;
    /// <summary>
    /// Group good lists are read in blocks of this size, and each block's first slot is the chain
    /// root whose name decides visibility.
    /// </summary>
    private const int MAX_CHAIN_GOODS_SIZE = 5;

    /// <summary>
    /// Removes goods listed more than once in a group before they fill a tab.
    /// </summary>
    private static readonly IEqualityComparer<GoodVO> GOOD_COMPARER = new DefaultClassEquality<GoodVO>();

    /// <summary>
    /// GLASS_POSITION shares value 0 with ALL_POSITION; the values are ordered for comparison in
    /// isHigherResourceThanCurrentResource.
    /// </summary>
    private enum SpringPositionIds
    {
        ALL_POSITION = 0,
        WOOD_POSITION = 1,
        STONE_POSITION = 2,
        TOOLS_POSITION = 3,
        GLASS_POSITION = 0,
        INVALID_POSITION = -1
    }

    /// <summary>
    /// Exposed through uiHighlight; updateHighlights clears it and fills it again after every goods
    /// update.
    /// </summary>
    private readonly RalroTix.Ui.UiHighlight mHighlight = new RalroTix.Ui.UiHighlight();
    private SpringPositionIds mAvailableResources = SpringPositionIds.WOOD_POSITION;

    /// <summary>
    /// The detail expander last opened through toggleResourceDetail. It is null until the first
    /// toggle and stays assigned after it collapses.
    /// </summary>
    private ExpanderCollapser activeDetail;

    public UIPanel resourcePanel;
    public ResourceItemHolder[] resourceTabs;
    public GameObject[] resourceTabButtonGroups;
    public RalroTix.Ui.UiHighlight[] resourceTabHighlights;
    public StateMachine selectedResourceCategoryManager;
    public ExpanderCollapser expander;
    public bool displayGoodsAsInteger;

    /// <summary>
    /// Kept so item views created when a tab is rebuilt get the same capacity; 1.0 is used until a
    /// container supplies maxAmount.
    /// </summary>
    private double mResourceCapacity = 1.0;

    public RalroTix.Ui.UiHighlight uiHighlight { get { return mHighlight; } }

    [System.Serializable]
    public class ResourceItemDescription
    {
        public AOT.ResourceType.AsEnum type = AOT.ResourceType.AsEnum.PLACEHOLDER;
    }

    [System.Serializable]
    public class ResourceItemHolder : ItemHolder<ResourcesItemView, GoodVO>
    {
    }

    public override void Awake()
    {
        base.Awake();
        // Subscribing in Awake, which Unity runs before Start, lets the state set in
        // initResourceUI refresh the panel.
        selectedResourceCategoryManager.onStateChanged += onStateChanged;
    }

    public override void Start()
    {
        base.Start();
        initResourceUI();
    }

    public override void show()
    {
        setHaveButtonState(UiInteractionState.ACTIVE);
        expander.expand();
    }

    /// <summary>
    /// Any open detail collapses before the list itself does.
    /// </summary>
    public override void hide()
    {
        setHaveButtonState(UiInteractionState.ENABLED);
        collapseActiveDetail();
        expander.collapse();
    }

    private void onStateChanged(int currentState, int previousState)
    {
        resourcePanel.Refresh();
    }

    protected void initResourceUI(GoodsContainerVO goodsConainer)
    {
        // Starts the category state machine at 0 with clampCategories, then sets state 0
        // explicitly before any goods are shown.
        selectedResourceCategoryManager.start(0, clampCategories);
        selectedResourceCategoryManager.currentState = 0;
        if (goodsConainer != null)
        {
            onGoodsChanged(goodsConainer, goodsConainer.maxAmount);
            setResourceCapacity(goodsConainer.maxAmount);
        }
    }

    protected void initResourceUI()
    {
        GoodsContainerVO islandGoodsContainer = null;
        if (zoneProxy != null)
        {
            islandGoodsContainer = com.alvoria.anno.gui.model.ZoneProxy.getIslandGoodsContainer();
        }
        initResourceUI(islandGoodsContainer);
    }

    public static int clampCategories(int category)
    {
        return Mathf.Clamp(category, 0, 5);
    }

    /// <summary>
    /// Switches category through the state machine, so the onStateChanged handler refreshes
    /// resourcePanel.
    /// </summary>
    public void setState(int nextState)
    {
        selectedResourceCategoryManager.currentState = nextState;
    }

    /// <summary>
    /// Stores the capacity for later rebuilds and applies it, with the integer display flag, to
    /// every view in each tab's itemViews.
    /// </summary>
    public void setResourceCapacity(double capacity)
    {
        mResourceCapacity = capacity;
        foreach (var tab in resourceTabs)
        {
            foreach (ResourcesItemView item in tab.itemViews)
            {
                item.displayGoodsAsInteger = displayGoodsAsInteger;
                item.setCapacity(capacity);
            }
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
    /// Three cases: nothing tracked yet opens the given expander; the same expander toggles; a
    /// different one collapses the old one before opening and tracking the new one.
    /// </summary>
    public void toggleResourceDetail(ExpanderCollapser expander)
    {
        if (ReferenceEquals(activeDetail, null))
        {
            assignAndExpand(expander);
        }
        else if (ReferenceEquals(activeDetail, expander))
        {
            activeDetail.toggle();
        }
        else
        {
            activeDetail.collapse();
            assignAndExpand(expander);
        }
    }

    private void assignAndExpand(ExpanderCollapser expander)
    {
        activeDetail = expander;
        activeDetail.expand();
    }

    /// <summary>
    /// Keeps the reference, so a later toggle of the same expander reopens it through toggle.
    /// </summary>
    public void collapseActiveDetail()
    {
        if (!ReferenceEquals(activeDetail, null))
        {
            activeDetail.collapse();
        }
    }

    public com.alvoria.anno.gui.model.ExpandingInterfaceProxy expandingInterfaceProxy { get { return com.alvoria.anno.gui.ApplicationFacade.getInstance().retrieveProxy("ExpandingInterfaceProxy") as com.alvoria.anno.gui.model.ExpandingInterfaceProxy; } }
    public static com.alvoria.anno.gui.model.BuildMenuProxy buildMenuProxy { get { return com.alvoria.anno.gui.ApplicationFacade.getInstance().retrieveProxy("BuildMenuProxy") as com.alvoria.anno.gui.model.BuildMenuProxy; } }

    private void onGoodsChanged(List<GoodVO> goods, double islandGoodsCapacity)
    {
        setResourceCapacity(islandGoodsCapacity);
        // Runs only up to the shorter of the group list and the tab array, so surplus groups or
        // tabs are left as they are.
        for (int tabIndex = 0, iendTabs = Math.Min(com.alvoria.anno.@global.goodsGroups.Length, resourceTabs.Length); tabIndex < iendTabs; ++tabIndex)
        {
            updateTab(goods, tabIndex);
        }

        // Runs after all tabs because item highlights come from each tab's current views.
        updateHighlights();
    }

    /// <summary>
    /// Group i fills tab i. Visibility uses the chain root's name: for goodsIndex 7 the root slot
    /// is 7 - 7 % 5 = 5. If the root slot's good is not in the list, the good's own name is used.
    /// </summary>
    private void updateTab(List<GoodVO> goods, int i)
    {
        ResourceItemHolder tab = resourceTabs[i];
        GoodsGroupInfo groupInfo = com.alvoria.anno.@global.goodsGroups[i];
        List<GoodVO> goodsToDisplay = new List<GoodVO>();
        for (int goodsIndex = 0, iendGoodsIndex = groupInfo.goods.Length; goodsIndex < iendGoodsIndex; ++goodsIndex)
        {
            int goodId = groupInfo.goods[goodsIndex];
            if (goodId < 0) continue;
            GoodVO good = getGoodFromContainer(goodId, goods);
            if (good == null) continue;
            string resourceName = good.name;
            GoodVO chainRoot = getGoodFromContainer(groupInfo.goods[goodsIndex - goodsIndex % MAX_CHAIN_GOODS_SIZE], goods);
            if (chainRoot != null) resourceName = chainRoot.name;
            if (expandingInterfaceProxy.getStateForResource(resourceName) <= 0) continue;

            goodsToDisplay.Add(good);
            updateQuickView(good.id, good.amount);
        }

        List<GoodVO> itemsToDisplay = goodsToDisplay.distinct(GOOD_COMPARER).toList();
        // When the count of active items differs from the new list, the tab is rebuilt and
        // capacity re-applied to the new views. Otherwise the views are updated in place by
        // position, which pairs views and goods in list order.
        if (tab.getNumActiveItems() != itemsToDisplay.Count)
        {
            tab.setParent(this);
            tab.deactivateAllItems();
            tab.addItems(itemsToDisplay);
            setResourceCapacity(mResourceCapacity);
        }
        else
        {
            for (int itemsIndex = 0, iendItems = itemsToDisplay.Count; itemsIndex < iendItems; ++itemsIndex)
            {
                GoodVO goodVO = itemsToDisplay[itemsIndex];
                ResourcesItemView itemView = tab.itemViews[itemsIndex];
                itemView.updateWithoutDeactivating(goodVO);
            }
        }
        // A tab's button group stays visible only while the tab has active items.
        resourceTabButtonGroups[i].SetActive(isActiveResource(i));
    }

    #region Highlights
    /// <summary>
    /// Tab highlights go in first, then the item highlights of tabs whose own highlight has
    /// objects.
    /// </summary>
    private void updateHighlights()
    {
        uiHighlight.clear();
        resourceTabHighlights.applyToAll(addHighlight);
        addResourceItemHighlights();
    }

    private void addResourceItemHighlights()
    {
        for (int i = 0, iend = Math.Min(resourceTabs.Length, resourceTabHighlights.Length); i < iend; ++i)
        {
            addResourceTabItemHighlights(i);
        }
    }

    private void addResourceTabItemHighlights(int i)
    {
        RalroTix.Ui.UiHighlight highlight = resourceTabHighlights[i];
        if (highlight.hasObjects())
        {
            // The tab highlight's name0 becomes the prefix for every item view before the item
            // highlights are gathered.
            string highlightPrefix = highlight.name0;
            List<ResourcesItemView> itemViews = resourceTabs[i].itemViews;
            foreach (ResourcesItemView view in itemViews)
            {
                view.updateHighlightPrefix(highlightPrefix);
            }
            itemViews.applyToAll(addResourceHighlight);
        }
    }

    private void addResourceHighlight(ResourcesItemView view)
    {
        addHighlight(view.highlight);
    }

    /// <summary>
    /// Only the first object of each highlight is added; null or empty highlights are skipped.
    /// </summary>
    private void addHighlight(RalroTix.Ui.UiHighlight hl)
    {
        if (hl != null && hl.hasObjects())
        {
            uiHighlight.add(hl.objects[0]);
        }
    }
    #endregion

    /// <summary>
    /// Matches by name; entries that are not strings become null through the as cast and never
    /// match.
    /// </summary>
    private bool containedInWarehouseChain(GoodVO good, flash.Array wareHouseChain)
    {
        for (int i = 0; i < wareHouseChain.length; ++i)
        {
            if (good.name == wareHouseChain[i] as string)
            {
                return true;
            }
        }
        return false;
    }

    private bool isActiveResource(int i)
    {
        return resourceTabs[i].getNumActiveItems() > 0;
    }

    /// <summary>
    /// Uses the same name-to-index mapping as the gauge view, glass going to 0; any other name
    /// returns false with -1.
    /// </summary>
    private bool tryGetVisualizerIndex(com.alvoria.anno.gui.view.game.vo.CostGVO cost, out int index)
    {
        index = -1;
        switch (cost.name)
        {
            case WOOD_IDENTIFIER_STRING: index = 1; break;
            case STONE_IDENTIFIER_STRING: index = 2; break;
            case TOOLS_IDENTIFIER_STRING: index = 3; break;
            case GLASS_IDENTIFIER_STRING: index = 0; break;
        }
        return (-1 != index);
    }

    /// <summary>
    /// Only a positive normalized amount for a mapped good can raise mAvailableResources.
    /// </summary>
    private void updateQuickView(int goodId, double goodAmount)
    {
        long goodAmountLong = ResourcesItemView.normalizeAmount(goodAmount);
        SpringPositionIds positionId = springPositiondIdFromGoodId(goodId);
        if (positionId != SpringPositionIds.INVALID_POSITION && goodAmountLong > 0)
        {
            displayResource(positionId);
        }
    }

    private void displayResource(SpringPositionIds springPositionIndex)
    {
        if (isHigherResourceThanCurrentResource(springPositionIndex, mAvailableResources))
        {
            mAvailableResources = springPositionIndex;
        }
    }

    /// <summary>
    /// True when resource is at or above a current position other than ALL, or when resource is
    /// ALL; once current is ALL only ALL passes.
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

    private static void clearResourceTabs(ResourceItemHolder[] holders)
    {
        foreach (ResourceItemHolder holder in holders)
        {
            holder.deactivateAllItems();
        }
    }

    /// <summary>
    /// Returns the tabId of the first group listing the good, or -1.
    /// </summary>
    private static int categoryIdFromGoodId(int goodId)
    {
        var goodsGroups = com.alvoria.anno.@global.goodsGroups.getInternalList();
        foreach (var group in goodsGroups)
        {
            if (group.goods.contains(goodId)) return group.tabId;
        }
        return -1;
    }

    /// <summary>
    /// Tab ids are 1-based; a result outside 0..5 after subtracting 1, e.g. tabId 0 or 7, falls
    /// back to MATERIAL.
    /// </summary>
    private static CargoCategory resourceCategoryFromCategoryId(int categoryId)
    {
        int categoryIndex = categoryId - 1;
        if (ResourceListView.clampCategories(categoryIndex) != categoryIndex) return CargoCategory.MATERIAL;
        return (CargoCategory)categoryIndex;
    }

    /// <summary>
    /// Collects one category per listing group for each good, skipping -1 slots; the first sight
    /// creates the list.
    /// </summary>
    private static void generateResourceCategoryMapping(Dictionary<int, List<CargoCategory>> goodIdToCategoryId, List<GoodsGroupInfo> mapping)
    {
        foreach (var groupInfo in mapping)
        {
            var goods = groupInfo.goods.getInternalList();
            foreach (var goodId in goods)
            {
                if (goodId == -1) continue;
                List<CargoCategory> categoryIds;
                if (!goodIdToCategoryId.TryGetValue(goodId, out categoryIds))
                {
                    var resourceCategoryIds = new List<CargoCategory>(3) { resourceCategoryFromCategoryId(groupInfo.tabId) };
                    goodIdToCategoryId.Add(goodId, resourceCategoryIds);
                    continue;
                }
                categoryIds.Add(resourceCategoryFromCategoryId(groupInfo.tabId));
            }
        }
    }

    private static void setHaveButtonState(UiInteractionState state)
    {
        // Leaves the have button alone while its interaction state is below ENABLED, so only an
        // enabled or active button gets overruled.
        if (UiStateController.getInteractionState(UiButton.BUTTON_HAVE) < UiInteractionState.ENABLED) return;
        UiStateController.setOverruleState(UiButton.BUTTON_HAVE, state);
    }
}
