/// <summary>
/// Runs the shop screen. setShopItems stores the shop content and fills the category list, banners,
/// currency labels and event currency display. show then opens the starting category chosen by
/// mType. A category switch goes through handleCategorySwitch, updateSelection, tryExpandCategory,
/// updateCategoyItems and changeCategory, and ends by filling either the in-app holder or the
/// regular item holder. mCurrentSelectedCategory and mCurrentExpandedCategory track the highlighted
/// and expanded rows across calls. show indexes into the category holder's views, so setShopItems
/// has to have filled them first.
/// </summary>
public class ShopScreenView : UiAnchorViewBehaviour
{
    /// <summary>
    /// Looked up from the application facade by the name "ShopProxy" on every access; the cast
    /// throws if another type is registered under that name.
    /// </summary>
    private static com.alvoria.anno.gui.model.ShopProxy shopProxy
    {
        get
        {
            return (com.alvoria.anno.gui.model.ShopProxy)com.alvoria.anno.gui.ApplicationFacade.instance.retrieveProxy("ShopProxy");
        }
    }

    public enum Type
    {
        SHOP,
        HARD_CURRENCY_SHOP,
        TAVERN,
        COINS_SHOP,
    }

    public ExpanderCollapser expander;

    public UILabel rubyLabel;

    public UILabel coinsLabel;

    public UnityEngine.GameObject eventCurrencyRoot;

    public AOT.Views.Util.IconHolder eventCurrencyIcon;

    public UILabel eventCurrencyLabel;

    public ShopScreenView.ShopItemHolder shopItemHolder;

    public ShopScreenView.ShopItemHolder inAppItemHolder;

    public ShopScreenView.CategoryItemHolder categoryItemHolder;

    public ShopScreenView.BannerItemHolder bannerItemHolder;

    public UIDraggablePanel draggablePanel;

    public UnityEngine.GameObject shopBannerPanel;

    /// <summary>
    /// Set by setShopItems and read by the setup methods that build the category, banner and event
    /// currency displays.
    /// </summary>
    private com.alvoria.anno.shop.IShopContent mShopContent;

    /// <summary>
    /// The highlighted category row. It is null until the first selection; showItemIds checks for
    /// null before clearing it.
    /// </summary>
    private ShopCategoryItemView mCurrentSelectedCategory;

    /// <summary>
    /// The top-level row whose subcategories are open. tryExpandCategory stores only rows that are
    /// not subcategories here.
    /// </summary>
    private ShopCategoryItemView mCurrentExpandedCategory;

    private ShopScreenView.Type mType;

    /// <summary>
    /// The first GOODS cost found among the shop items. A null value hides the event currency
    /// display.
    /// </summary>
    private com.alvoria.anno.gui.view.game.vo.CostGVO mEventCurrency;

    /// <summary>
    /// show branches on this value. If setType is never called, mType keeps the enum's default
    /// value, SHOP.
    /// </summary>
    public void setType(ShopScreenView.Type type)
    {
        mType = type;
    }

    public override void show()
    {
        // SHOP and both fallbacks open itemViews[1]. The hard currency shop opens itemViews[0],
        // and setupCategoryList adds the IAP category before any other.
        switch (mType)
        {
            case ShopScreenView.Type.SHOP:
                doShow("ViewShop", itemViews[1]);
                break;
            case ShopScreenView.Type.HARD_CURRENCY_SHOP:
                doShow("SHOW_HARDCURRENCY_SHOP", itemViews[0]);
                break;
            case ShopScreenView.Type.COINS_SHOP:
                ShopCategoryItemView coinsView = null;
                try
                {
                    // Looks for the "Goods" top-level row and then its "Coins" subcategory. Any
                    // exception thrown during this search falls back to itemViews[1].
                    ShopCategoryItemView goodsView = RalroTix.F.first<ShopCategoryItemView>(itemViews, view => view.description.name == "Goods");
                    coinsView = RalroTix.F.first<ShopCategoryItemView>(goodsView.categoryItemHolder.itemViews, view => view.description.name == "Coins");
                }
                catch (System.Exception)
                {
                    coinsView = itemViews[1];
                }
                doShow("SHOW_COINS_SHOP", coinsView);
                break;
            case ShopScreenView.Type.TAVERN:
                ShopCategoryItemView tavernView = null;
                try
                {
                    // Any exception thrown while looking for the "Tavern" row falls back to
                    // itemViews[1].
                    tavernView = RalroTix.F.first<ShopCategoryItemView>(itemViews, view => view.description.name == "Tavern");
                }
                catch (System.Exception)
                {
                    tavernView = itemViews[1];
                }
                doShow("ENTER_TAVERN", tavernView);
                break;
            default:
                // Reached only by a Type value outside the four named members, such as an integer
                // cast to the enum.
                throw new System.ArgumentOutOfRangeException();
        }
    }

    private System.Collections.Generic.List<ShopCategoryItemView> itemViews
    {
        get
        {
            return categoryItemHolder.itemViews;
        }
    }

    /// <summary>
    /// The banner panel is shown only while the BANNER kill switch is not enabled. The category is
    /// selected, and its items are requested, before the screen expands.
    /// </summary>
    private void doShow(string notificationName, ShopCategoryItemView itemView)
    {
        shopBannerPanel.SetActive(!AOT.KillSwitches.isEnabled(AOT.KillSwitch.BANNER));
        sendNotification(notificationName);
        selectedCategory(itemView);
        expander.expand();
    }

    /// <summary>
    /// Only announces the close and collapses the screen; exitShop also asks the UI to hide
    /// SHOP_SCREEN and sends SHOP_EXITED.
    /// </summary>
    public override void hide()
    {
        sendNotification("SHOP_CLOSED");
        expander.collapse();
    }

    public void exitShop()
    {
        AOT.Gui.UiViewExtensions.requestHide(RalroTix.Gui.UiView.SHOP_SCREEN, null);
        sendNotification("SHOP_CLOSED");
        sendNotification("SHOP_EXITED");
        expander.collapse();
    }

    /// <summary>
    /// Each holder gets this view as its parent before setup fills them.
    /// </summary>
    public void setShopItems(com.alvoria.anno.shop.IShopContent shopContent)
    {
        mShopContent = shopContent;
        shopItemHolder.setParent(this);
        inAppItemHolder.setParent(this);
        categoryItemHolder.setParent(this);
        bannerItemHolder.setParent(this);
        setup();
    }

    private void setup()
    {
        setupCategoryList();
        setupBannerList();
        // Both currency labels are filled from the global player value object rather than from the
        // shop content.
        setRubies(com.alvoria.anno.@global.ui.mPlayerVO.hardCurrency);
        setCoins(com.alvoria.anno.@global.ui.mPlayerVO.coins);
        setupEventCurrency();
    }

    private void setupCategoryList()
    {
        System.Collections.Generic.List<object> categories = mShopContent.itemCategories.getInternalList();
        // The IAP category is built here instead of coming from the content, and it is added ahead
        // of every content category.
        com.alvoria.anno.gui.model.vo.ShopCategoryGVO iapCategory = new com.alvoria.anno.gui.model.vo.ShopCategoryGVO { name = "IAP", type = com.alvoria.anno.shop.ShopCategoryType.IAPCATEGORY };
        // Rows of earlier shop content go first, so a reloaded shop lists its categories once.
        categoryItemHolder.deactivateAllItems();
        categoryItemHolder.addItem(iapCategory);
        // Each list entry is cast to ShopCategoryGVO, so an entry of another type throws.
        // Categories without items get no row.
        foreach (com.alvoria.anno.gui.model.vo.ShopCategoryGVO category in categories)
        {
            if (category.hasItems())
            {
                categoryItemHolder.addItem(category);
            }
        }
    }

    private void setupBannerList()
    {
        System.Collections.Generic.List<object> banners = mShopContent.bannerList.getInternalList();
        bannerItemHolder.setItems(banners);
    }

    /// <summary>
    /// Scans the shop items in list order and only looks at each item's first cost. For items
    /// costing [coins], [goods "A"] and [goods "B"], "A" is chosen and the loop stops.
    /// </summary>
    private void setupEventCurrency()
    {
        mEventCurrency = null;
        System.Collections.Generic.List<object> shopItems = mShopContent.shopItemList.getInternalList();
        for (int i = 0; i < shopItems.Count; i++)
        {
            com.alvoria.anno.gui.model.vo.ShopItemGVO shopItem = shopItems[i] as com.alvoria.anno.gui.model.vo.ShopItemGVO;
            if (shopItem != null)
            {
                System.Collections.Generic.List<object> costs = shopItem.cost.getInternalList();
                if (costs.Count > 0)
                {
                    com.alvoria.anno.gui.view.game.vo.CostGVO cost = costs[0] as com.alvoria.anno.gui.view.game.vo.CostGVO;
                    if (cost != null && cost.type == com.alvoria.anno.cost.CostType.GOODS.ordinal)
                    {
                        mEventCurrency = cost;
                        break;
                    }
                }
            }
        }
        // The label and icon are filled before the root is activated. When no GOODS cost is found,
        // the root is hidden.
        updateEventCurrency();
        eventCurrencyRoot.SetActive(mEventCurrency != null);
    }

    /// <summary>
    /// Reads the current amount of the event good from the proxy's goods container by the cost's
    /// name. The icon key is that name converted by camelCaseToLowerCase. If the good is not found,
    /// the label and icon keep their previous values.
    /// </summary>
    public void updateEventCurrency()
    {
        if (mEventCurrency == null)
        {
            return;
        }
        com.alvoria.anno.good.GoodVO good = shopProxy.shopContent.goodsContainerVO.getGoodVO(mEventCurrency.name);
        if (good != null)
        {
            AnnoNGUIExtensions.setGoodsText(eventCurrencyLabel, good.amount);
            eventCurrencyIcon.setIcon(com.alvoria.util.StringUtil.camelCaseToLowerCase(mEventCurrency.name), null, null);
        }
    }

    /// <summary>
    /// Asks every top-level row for a subview with this name. Each match switches to the subview
    /// and expands its parent row. The loop has no break, so if several rows match, the last one
    /// wins.
    /// </summary>
    public void selectedBannerCategory(string categoryName)
    {
        foreach (ShopCategoryItemView categoryView in categoryItemHolder.itemViews)
        {
            ShopCategoryItemView subView = categoryView.getView(categoryName);
            if (subView != null)
            {
                handleCategorySwitch(subView, categoryView, false);
            }
        }
    }

    /// <summary>
    /// Clears both holders and the current highlight, then shows only items whose id matches. An
    /// IAP item goes to the in-app holder and any other item to the regular holder.
    /// </summary>
    public void selectedBannerItemId(int itemId)
    {
        mx.collections.ListCollectionView shopItems = shopProxy.shopContent.shopItemList;
        foreach (com.alvoria.anno.gui.model.vo.ShopItemGVO shopItem in shopItems.getInternalList())
        {
            if (shopItem.itemId == itemId)
            {
                shopItemHolder.deactivateAllItems();
                inAppItemHolder.deactivateAllItems();
                shopItemHolder.dragPanel.ResetPosition();
                mCurrentSelectedCategory.setSelection(false);
                if (shopItem.isIAPItem)
                {
                    inAppItemHolder.addItem(shopItem);
                }
                else
                {
                    shopItemHolder.addItem(shopItem);
                }
            }
        }
    }

    /// <summary>
    /// Expands the screen and clears the highlight without selecting another category. Items appear
    /// in the shop list's order, not in the order of itemIds.
    /// </summary>
    public void showItemIds(System.Collections.Generic.List<int> itemIds)
    {
        expander.expand();
        mx.collections.ListCollectionView shopItems = shopProxy.shopContent.shopItemList;
        shopItemHolder.deactivateAllItems();
        inAppItemHolder.deactivateAllItems();
        shopItemHolder.dragPanel.ResetPosition();
        if (mCurrentSelectedCategory != null)
        {
            mCurrentSelectedCategory.setSelection(false);
        }
        foreach (com.alvoria.anno.gui.model.vo.ShopItemGVO shopItem in shopItems.getInternalList())
        {
            if (itemIds.Contains(shopItem.itemId))
            {
                if (shopItem.isIAPItem)
                {
                    inAppItemHolder.addItem(shopItem);
                }
                else
                {
                    shopItemHolder.addItem(shopItem);
                }
            }
        }
    }

    /// <summary>
    /// Any category whose type reports isIAP goes through the IAP kill switch check first.
    /// </summary>
    private void changeCategory(com.alvoria.anno.gui.model.vo.ShopCategoryGVO category, System.Action finishedAction)
    {
        if (category.type.isIAP())
        {
            handleIAPCategory(category, finishedAction);
        }
        else
        {
            setItemsForCategory(category, finishedAction);
        }
    }

    /// <summary>
    /// When the IAP kill switch was shown, nothing is filled and finishedAction is not called. A
    /// loading dialog opened by selectedCategoryWithAlert then stays up until onCollapse hides it.
    /// </summary>
    private void handleIAPCategory(com.alvoria.anno.gui.model.vo.ShopCategoryGVO category, System.Action finishedAction)
    {
        if (AOT.KillSwitches.wasShown(AOT.KillSwitch.IAP))
        {
            return;
        }
        setItemsForCategory(category, finishedAction);
    }

    /// <summary>
    /// Asynchronous additions still pending in both holders are stopped before the new list is
    /// added.
    /// </summary>
    private void setItemsForCategory(com.alvoria.anno.gui.model.vo.ShopCategoryGVO category, System.Action finishedAction)
    {
        System.Collections.IList items = selectItems(category);
        inAppItemHolder.stopAsyncAddItems();
        shopItemHolder.stopAsyncAddItems();
        // selectItems tests isIAP, but this line tests for IAPCATEGORY exactly. An IAP-type
        // category of another kind therefore gets IAP items in the regular holder.
        if (category.type == com.alvoria.anno.shop.ShopCategoryType.IAPCATEGORY)
        {
            inAppItemHolder.addItems(items, finishedAction);
        }
        else
        {
            shopItemHolder.addItems(items, finishedAction);
        }
    }

    private static System.Collections.IList selectItems(com.alvoria.anno.gui.model.vo.ShopCategoryGVO category)
    {
        if (category.type.isIAP())
        {
            return getIAPShopItems();
        }
        return category.getSortedItems();
    }

    /// <summary>
    /// Removes sold-out items from the list that the proxy returns. Stepping i back keeps the
    /// element that moves into slot i from being skipped. For example, with [A sold out, B], A is
    /// removed at 0, i goes to -1 and then 0, and B is checked.
    /// </summary>
    private static System.Collections.IList getIAPShopItems()
    {
        System.Collections.Generic.List<com.alvoria.anno.gui.model.vo.ShopItemGVO> items = shopProxy.getIAPShopItems();
        for (int i = 0; i < items.Count; i++)
        {
            if (!com.alvoria.anno.gui.model.vo.ShopItemGVO.hasItemsLeft(items[i]))
            {
                items.RemoveAt(i);
                i--;
            }
        }
        return items;
    }

    public void selectedCategory(ShopCategoryItemView view)
    {
        handleCategorySwitch(view, view, false);
    }

    public void selectedCategoryWithAlert(ShopCategoryItemView view)
    {
        handleCategorySwitch(view, view, true);
    }

    /// <summary>
    /// The steps run in this order: optional loading dialog, scroll reset, highlight, expand, fill
    /// items. With the alert, hideProgressDialog is passed as finishedAction, so the dialog closes
    /// once the holder finishes adding items.
    /// </summary>
    private void handleCategorySwitch(ShopCategoryItemView selected, ShopCategoryItemView expanded, bool showLoadingMsg)
    {
        if (showLoadingMsg)
        {
            ProgressUtil.showProgressDialog(com.alvoria.anno.gui.ApplicationFacade.MSG_LOADING);
        }
        resetScrollPosition();
        updateSelection(selected);
        tryExpandCategory(expanded);
        if (showLoadingMsg)
        {
            updateCategoyItems(selected, ProgressUtil.hideProgressDialog);
        }
        else
        {
            updateCategoyItems(selected, null);
        }
    }

    /// <summary>
    /// The spring is disabled before the reset, so the regular item panel is placed back at its
    /// start position.
    /// </summary>
    private void resetScrollPosition()
    {
        shopItemHolder.dragPanel.DisableSpring();
        shopItemHolder.dragPanel.ResetPosition();
    }

    private void updateCategoyItems(ShopCategoryItemView view, System.Action finishedAction)
    {
        shopItemHolder.deactivateAllItems();
        inAppItemHolder.deactivateAllItems();
        changeCategory(view.description, finishedAction);
    }

    /// <summary>
    /// Clears the previous highlight and then sets the new one, so only one row stays highlighted.
    /// After that it broadcasts "shopCategorySelected" with the category name.
    /// </summary>
    private void updateSelection(ShopCategoryItemView view)
    {
        if (mCurrentSelectedCategory != null)
        {
            mCurrentSelectedCategory.setSelection(false);
        }
        view.setSelection(true);
        mCurrentSelectedCategory = view;
        com.alvoria.anno.gui.ApplicationFacade.sendNotification("shopCategorySelected", mCurrentSelectedCategory.description.name, null);
    }

    /// <summary>
    /// A subcategory never becomes the expanded row, so selecting one leaves its parent open.
    /// Selecting the row that is already expanded changes nothing.
    /// </summary>
    private void tryExpandCategory(ShopCategoryItemView view)
    {
        if (!view.isSubCategory && view != mCurrentExpandedCategory)
        {
            if (mCurrentExpandedCategory != null)
            {
                mCurrentExpandedCategory.expandCategories(false);
            }
            view.expandCategories(true);
            mCurrentExpandedCategory = view;
        }
    }

    public void updateElements()
    {
        foreach (ShopItemView itemView in shopItemHolder.itemViews)
        {
            itemView.refresh();
        }
        foreach (ShopItemView itemView in inAppItemHolder.itemViews)
        {
            itemView.refresh();
        }
    }

    public void setRubies(int amount)
    {
        rubyLabel.text = RalroTix.E.toString(amount);
    }

    public void setCoins(double amount)
    {
        // Coins are formatted as cost text of type COINS; rubies are written as plain text.
        AnnoNGUIExtensions.setCostText(coinsLabel, amount, com.alvoria.anno.cost.CostType.COINS.ordinal);
    }

    /// <summary>
    /// Whenever the expander collapses, any progress dialog is hidden. Each finished drag of the
    /// panel sends a notification.
    /// </summary>
    public override void Start()
    {
        base.Start();
        expander.expanderCollapser.invokeOnCollapse += onCollapse;
        draggablePanel.onDragFinished += onDragFinished;
    }

    private void onCollapse()
    {
        ProgressUtil.hideProgressDialog();
    }

    public void onDragFinished()
    {
        sendNotification("SHOP_SCREEN_VIEW_DRAGGED");
    }

    /// <summary>
    /// Marked serializable so Unity can store these holder fields as set on the view.
    /// </summary>
    [System.Serializable]
    public class CategoryItemHolder : AOT.Views.Util.ItemHolder<ShopCategoryItemView, com.alvoria.anno.gui.model.vo.ShopCategoryGVO>
    {
    }

    [System.Serializable]
    public class ShopItemHolder : AOT.Views.Util.ItemHolder<ShopItemView, com.alvoria.anno.gui.model.vo.ShopItemGVO>
    {
    }

    [System.Serializable]
    public class BannerItemHolder : AOT.Views.Util.ItemHolder<ShopBannerItemView, com.alvoria.anno.shop.Banner>
    {
    }
}
