/*
 * Keeps the shop's client-side content for the UI, sends purchase requests, and picks which
 * catalogue items to feature as "showcase" offers. Content arrives through updateShopContent,
 * which fills the shared ShopContentGVO; the instance lookups, affordability updates and open-shop
 * helpers all read from that object. The static showcase methods work instead on the catalogue in
 * GameSettingsVO. They score each item as 1000 times a level factor, a configured percentage, an
 * amount factor based on what the player already holds, and an overlay modifier. Opening the shop
 * is done only through notifications: a selection notification is sent first, then the "ViewPanel"
 * request.
 */
namespace com.alvoria.anno.gui.model {
        using com.alvoria.anno.communication;
        using com.alvoria.anno.component;
        using com.alvoria.anno.components;
        using com.alvoria.anno.cost;
        using com.alvoria.anno.gameobjects;
        using com.alvoria.anno.good;
        using com.alvoria.anno.gui.model.vo;
        using com.alvoria.anno.gui.view;
        using com.alvoria.anno.gui.view.game.vo;
        using com.alvoria.anno.item;
        using com.alvoria.anno.shop;
        using flash;
        using global::PureMVC.Patterns;
        using mx.collections;
        using mx.core;
        using mx.events;
        using System.Collections.Generic;

        public class ShopProxy : Proxy, IShopProxy {

                public const string NAME = "ShopProxy";
                /// <summary>
                /// Holds whatever list setIAPShopItems last stored; getIAPShopItems returns null
                /// until it has been called.
                /// </summary>
                private List<ShopItemGVO> mAIPShopItems;
                /// <summary>
                /// Set by the constructor, so getInstance returns null before any ShopProxy exists
                /// and returns the newest instance if more than one is constructed.
                /// </summary>
                private static ShopProxy mInstance;
                private ShopContentGVO _shopContentGvo;

                /// <summary>
                /// The content object is created empty here, so shopContent and shopItems never
                /// return null, even before updateShopContent has run.
                /// </summary>
                public ShopProxy() : base("ShopProxy", new AssociativeArray()) {
                        mInstance = this;
                        this._shopContentGvo = new ShopContentGVO();
                }

                public System.Collections.IList shopItems {
                        get { return this._shopContentGvo.shopItems.getInternalList(); }
                }

                public List<ShopItemGVO> getIAPShopItems() {
                        return this.mAIPShopItems;
                }

                public void setIAPShopItems(List<ShopItemGVO> shopItems) {
                        this.mAIPShopItems = shopItems;
                }

                public static ShopProxy getInstance() {
                        return mInstance;
                }

                /// <summary>
                /// Only sends the item id and quantity as an ANNO_BUY_ITEM message; no local goods,
                /// currency or shop state is changed here.
                /// </summary>
                public virtual void placeOrder(ShopOrder shopOrder) {
                        PurchaseShopItemMessageVO vo;
                        vo = null;
                        vo = new PurchaseShopItemMessageVO();
                        vo.shopItemId = shopOrder.item.itemId;
                        vo.quantity = shopOrder.quantity;
                        @global.ui.mClientMessages.sendMessage(COMMAND.ANNO_BUY_ITEM, vo);
                }

                public IShopContent shopContent {
                        get { return this._shopContentGvo; }
                }

                /// <summary>
                /// initFromVO must run before the notification, so that listeners of
                /// "shopContentLoaded" read the new items and categories rather than the old ones.
                /// </summary>
                public virtual void updateShopContent(ShopContentVO shopContent) {
                        this._shopContentGvo.initFromVO(shopContent);
                        base.sendNotification("shopContentLoaded");
                        AssetManager.loadShopOverlays(shopContent);
                        shopContent = null;
                }

                public virtual ListCollectionView findShopItemsByCategory(ShopCategoryGVO selectedCategory) {
                        return this._shopContentGvo.findShopItemsByCategory(selectedCategory);
                }

                /// <summary>
                /// Affordability is checked against the goods container and player held in the
                /// current shop content; by default it is checked for a single unit.
                /// </summary>
                public virtual void updateAffordabilityForItem(ShopItemGVO item, int quantity = 1) {
                        item.updateAffordability(this._shopContentGvo.goodsContainerVO, this._shopContentGvo.playerVO, quantity);
                }

                /// <summary>
                /// Every item in the given view is recalculated for a quantity of one, whatever
                /// quantity the user may have chosen elsewhere.
                /// </summary>
                public virtual void updateAffordabilityForCategory(ListCollectionView shopItemList) {
                        ShopItemGVO shopItem = null;
                        List<object>.Enumerator enumerator = Object.GetForEachEnumerator(shopItemList);
                        while (Object.GetValueFromEnumerator(ref enumerator, ref shopItem)) {
                                shopItem.updateAffordability(this._shopContentGvo.goodsContainerVO, this._shopContentGvo.playerVO, 1);
                        }
                }

                /// <summary>
                /// Orders by descending mShowcaseValue, so the best-scored item comes first; for
                /// example a=300 and b=200 gives -1, placing a before b, while equal values give 0.
                /// </summary>
                private static int showcaseSort(ShopItemVO a, ShopItemVO b) {
                        if (a.mShowcaseValue > b.mShowcaseValue) {
                                return -1;
                        }
                        if (a.mShowcaseValue == b.mShowcaseValue) {
                                return 0;
                        }
                        return 1;
                }

                /// <summary>
                /// Keeps the _amount best-scoring items in a list sorted from highest to lowest. A
                /// null targetType, an empty targetName or an itemDefinitionId of -1 each turn that
                /// filter off. When the list is full, a new item replaces the last one only if its
                /// score is strictly higher, so on equal scores the earlier item stays. Example
                /// with _amount 2 and scores 500, 300, 400: the list is [500,300], then 400 beats
                /// 300, giving [500,400].
                /// </summary>
                public static Vector<ShopItemVO> getShowcaseItems(ItemTab _currentTab, int _amount = 4, TargetType targetType = null, string targetName = "", int itemDefinitionId = -1) {
                        Vector<ShopItemVO> result;
                        int showcaseValue;
                        int intermediate;
                        ShopItemVO shopItem = null;
                        ShopItemVO lastItem = null;
                        result = new Vector<ShopItemVO>();
                        showcaseValue = 0;
                        // The player's level is read once and used to score every item in the
                        // loop.
                        intermediate = ZoneProxy.getIntermediateLevel();
                        List<ShopItemVO>.Enumerator enumerator = Object.GetForEachEnumerator<ShopItemVO>(GameSettingsVO.mSettings.shopContent.shopItems);
                        while (Object.GetValueFromEnumerator(ref enumerator, ref shopItem)) {
                                if (Object.AreNotEqual(targetType, null) && Object.AreNotEqual(shopItem.itemDescriptions.data.getItemDefinition().targetType, targetType)) {
                                        continue;
                                }
                                if (targetName != string.Empty && shopItem.itemDescriptions.data.getParameter("targetName") != targetName) {
                                        continue;
                                }
                                if (itemDefinitionId != -1 && shopItem.itemDescriptions.data.itemDefinitionId != itemDefinitionId) {
                                        continue;
                                }
                                if (!shopItem.purchaseable) {
                                        continue;
                                }
                                // Items flagged ignoreLimit are shown even when their purchase
                                // limit is used up.
                                if (!shopItem.itemDescriptions.ignoreLimit && !ZoneProxy.isShopItemLimitLeft(shopItem)) {
                                        continue;
                                }
                                // The score is converted to an int, and anything below 1 is
                                // dropped. That includes every item for which any factor is zero,
                                // for example items out of level range, items on the wrong tab or
                                // items the player already has enough of.
                                showcaseValue = Object.@int(calculateShowcaseValue(shopItem, _currentTab, intermediate));
                                if (showcaseValue < 1) {
                                        continue;
                                }
                                // The score is written onto the catalogue object itself, because
                                // showcaseSort reads it from there.
                                shopItem.mShowcaseValue = showcaseValue;
                                if (result.Length < _amount) {
                                        result.push(shopItem);
                                        result.sort(new System.Func<ShopItemVO, ShopItemVO, int>(ShopProxy.showcaseSort));
                                } else {
                                        // The list is kept sorted in descending order, so the last
                                        // slot always holds the lowest score kept so far.
                                        lastItem = result[_amount - 1];
                                        if (lastItem.mShowcaseValue < showcaseValue) {
                                                result[_amount - 1] = shopItem;
                                                result.sort(new System.Func<ShopItemVO, ShopItemVO, int>(ShopProxy.showcaseSort));
                                        }
                                }
                        }
                        return result;
                }

                /// <summary>
                /// Example: a level factor of 0.75, a valuePercent of 80 (factor 0.8), an amount
                /// factor of 1 and no overlay give 1000*0.75*0.8*1*1 = 600. Items without a
                /// showCase score 0. When a tab other than NONE is given, items on other tabs score
                /// 0.
                /// </summary>
                public static double calculateShowcaseValue(ShopItemVO shopItemVO, ItemTab _currentTab, int intermediate) {
                        double value;
                        ItemDescriptionVO description;
                        value = 1000.0;
                        if (Object.AreEqual(shopItemVO.showCase, null)) {
                                return 0.0;
                        }
                        if (Object.AreNotEqual(_currentTab, ItemTab.NONE)) {
                                description = shopItemVO.itemDescriptions;
                                if (Object.AreNotEqual(description.data.getItemDefinition().tab, _currentTab)) {
                                        return 0.0;
                                }
                        }
                        value *= getShowcaseFactorLevel(shopItemVO, intermediate);
                        value *= getShowcaseFactor(shopItemVO);
                        value *= getShowcaseFactorAmount(shopItemVO);
                        return (value * getShowcaseFactorOverlays(shopItemVO));
                }

                /// <summary>
                /// Gives 0 outside the range minLevel to maxLevel and 1 at bestLevel. From there it
                /// falls in a straight line to 0.5 at either end of the range. Example with min 10,
                /// best 20 and max 40: level 15 gives 1-0.5*5/10 = 0.75, and level 30 gives
                /// 1-0.5*10/20 = 0.75. The first formula runs only when the level is above minLevel
                /// and below bestLevel, so its divisor is positive.
                /// </summary>
                public static double getShowcaseFactorLevel(ShopItemVO shopItemVO, int intermediate) {
                        if (intermediate < shopItemVO.showCase.minLevel) {
                                return 0.0;
                        }
                        if (intermediate > shopItemVO.showCase.maxLevel) {
                                return 0.0;
                        }
                        if (intermediate < shopItemVO.showCase.bestLevel) {
                                return (1.0 - ((0.5 * (shopItemVO.showCase.bestLevel - intermediate)) / (shopItemVO.showCase.bestLevel - shopItemVO.showCase.minLevel)));
                        }
                        return (1.0 - ((0.5 * (intermediate - shopItemVO.showCase.bestLevel)) / (shopItemVO.showCase.maxLevel - shopItemVO.showCase.bestLevel)));
                }

                /// <summary>
                /// valuePercent is a percentage, so 150 gives a factor of 1.5.
                /// </summary>
                public static double getShowcaseFactor(ShopItemVO shopItemVO) {
                        return (shopItemVO.showCase.valuePercent * 0.01);
                }

                /// <summary>
                /// Compares the average amount the player already holds, across the item's
                /// descriptions, with the configured limits. If that average reaches maxAmount the
                /// factor is 0. Above expectedAmount it falls in a straight line from 1 toward 0 at
                /// maxAmount. Example: expected 50, max 150 and average 100 give 1-50/100 = 0.5.
                /// Without either limit, or when no description gives an amount, the factor is 1.
                /// </summary>
                public static double getShowcaseFactorAmount(ShopItemVO shopItemVO) {
                        double average;
                        int count;
                        double expectedAmount;
                        double maxAmount;
                        ItemDescriptionVO description = null;
                        double existingAmount;
                        if (Object.AreEqual(shopItemVO.showCase.maxAmount, null) && Object.AreEqual(shopItemVO.showCase.expectedAmount, null)) {
                                return 1.0;
                        }
                        average = 0.0;
                        count = 0;
                        expectedAmount = 0.0;
                        maxAmount = 0.0;
                        ValuesEnumerator<string> enumerator = Object.GetForEachEnumerator(shopItemVO.itemDescriptions);
                        while (Object.GetValueFromEnumerator(ref enumerator, ref description)) {
                                existingAmount = getExistingAmount(description);
                                if (Object.AreNotEqual(existingAmount, -1.0)) {
                                        average += existingAmount;
                                        count++;
                                }
                        }
                        // The limits apply only when at least one description returned an amount
                        // other than -1.
                        if (count > 0) {
                                average = average / count;
                                if (Object.AreNotEqual(shopItemVO.showCase.maxAmount, null)) {
                                        maxAmount = shopItemVO.showCase.maxAmount.value;
                                }
                                // A maxAmount of 0, whether it is configured that way or missing,
                                // means there is no upper cut-off.
                                if (Object.AreNotEqual(maxAmount, 0.0)) {
                                        if (Object.AreEqual(shopItemVO.showCase.maxAmount.format, ShowCaseValueFormat.RELATIVE)) {
                                                // A RELATIVE limit is a percentage of the item's
                                                // base; for example a base of 100 and a value of 30
                                                // give a limit of 30.
                                                maxAmount = ((getItemRelativeBase(shopItemVO) * maxAmount) * 0.01);
                                        }
                                        if (average >= maxAmount) {
                                                return 0.0;
                                        }
                                }
                                if (Object.AreNotEqual(shopItemVO.showCase.expectedAmount, null)) {
                                        expectedAmount = shopItemVO.showCase.expectedAmount.value;
                                        if (Object.AreEqual(shopItemVO.showCase.expectedAmount.format, ShowCaseValueFormat.RELATIVE)) {
                                                expectedAmount = ((getItemRelativeBase(shopItemVO) * expectedAmount) * 0.01);
                                        }
                                        if (average > expectedAmount) {
                                                return (1.0 - ((average - expectedAmount) / (maxAmount - expectedAmount)));
                                        }
                                }
                        }
                        return 1.0;
                }

                /// <summary>
                /// The base comes only from the first description's tab. For the case matching
                /// RESOURCE, it is the island's storage capacity scaled down by GOODS_MULTIPLIER,
                /// or 100 when there is no island goods container. If the first description is
                /// missing, the base is 0.
                /// </summary>
                private static double getItemRelativeBase(ShopItemVO shopItemVO) {
                        ItemDescriptionVO description;
                        GoodsContainerVO goodsContainer;
                        description = shopItemVO.itemDescriptions[0L] as ItemDescriptionVO;
                        if (Object.AreEqual(description, null)) {
                                return 0.0;
                        }
                        switch (Object.EvaluateSwitch<ItemTab>(description.data.getItemDefinition().tab, ItemTab.RESOURCE)) {
                        case 0:
                                goodsContainer = ZoneProxy.getIslandGoodsContainer();
                                if (Object.AreEqual(goodsContainer, null)) {
                                        return 100.0;
                                }
                                return (goodsContainer.maxAmount / GameSettingsVO.GOODS_MULTIPLIER);

                        case 1:
                                return 100.0;

                        default:
                                return 0.0;
                        }
                }

                /// <summary>
                /// The first overlay whose item list contains this item's id decides the modifier,
                /// given as a percentage (120 gives 1.2); later overlays are not checked. Items in
                /// no overlay get 1.
                /// </summary>
                public static double getShowcaseFactorOverlays(ShopItemVO shopItemVO) {
                        Vector<ShopOverlayDefinitionVO> overlays;
                        ShopOverlayDefinitionVO overlay = null;
                        overlays = GameSettingsVO.mSettings.shopContent.overlays;
                        List<ShopOverlayDefinitionVO>.Enumerator enumerator = Object.GetForEachEnumerator<ShopOverlayDefinitionVO>(overlays);
                        while (Object.GetValueFromEnumerator(ref enumerator, ref overlay)) {
                                if (Object.AreNotEqual(overlay.shopItemList.indexOf(shopItemVO.id), -1)) {
                                        return (overlay.showcaseModifier * 0.01);
                                }
                        }
                        return 1.0;
                }

                /// <summary>
                /// Adds up what the player already has of what the item grants. AddGood counts the
                /// island stock of the good named by the "good" parameter, and AddCoins counts the
                /// player's coins; both are divided by GOODS_MULTIPLIER. AddRubies counts
                /// hardCurrency without scaling, and other actions add nothing. Stackable copies of
                /// the item, held in either component controller, are then added.
                /// </summary>
                private static double getExistingAmount(ItemDescriptionVO desc) {
                        double amount;
                        Vector<ActionVO> actions;
                        ActionVO action = null;
                        GoodsContainerVO goodsContainer;
                        GoodDefinitionVO goodDefinition;
                        amount = 0.0;
                        actions = desc.data.getItemDefinition().actions;
                        List<ActionVO>.Enumerator enumerator = Object.GetForEachEnumerator<ActionVO>(actions);
                        while (Object.GetValueFromEnumerator(ref enumerator, ref action)) {
                                // The case numbers follow the order of the names passed here: 0 is
                                // AddGood, 1 is AddCoins and 2 is AddRubies.
                                switch (Object.EvaluateSwitch<string>(action.getActionDefinition().name, "AddGood", "AddCoins", "AddRubies")) {
                                case 0:
                                        goodsContainer = ZoneProxy.getIslandGoodsContainer();
                                        goodDefinition = GameSettingsVO.getGoodDefinitionUsingName(desc.getParameter("good"));
                                        // With no island goods container, goods add nothing to the
                                        // total.
                                        if (Object.AreNotEqual(goodsContainer, null)) {
                                                amount += goodsContainer.getAmount(goodDefinition.id) / GameSettingsVO.GOODS_MULTIPLIER;
                                        }
                                        break;

                                case 1:
                                        amount += @global.ui.mPlayerVO.coins / GameSettingsVO.GOODS_MULTIPLIER;
                                        break;

                                case 2:
                                        amount += @global.ui.mPlayerVO.hardCurrency;
                                        break;
                                }
                        }
                        amount += calculateItemCount(@global.ui.mComponentController.getComponentDataList(ComponentTypes.ITEM), desc.data);
                        amount += calculateItemCount(@global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ITEM), desc.data);
                        return amount;
                }

                /// <summary>
                /// Sums the amount of every ItemVO in the list that can stack with the given item
                /// data; other component types are skipped, and a null list counts as 0.
                /// </summary>
                private static double calculateItemCount(Vector<ComponentVO> dataList, ItemDataVO data) {
                        double count;
                        ComponentVO component = null;
                        ItemVO itemVO;
                        count = 0.0;
                        if (Object.AreEqual(dataList, null)) {
                                return count;
                        }
                        List<ComponentVO>.Enumerator enumerator = Object.GetForEachEnumerator<ComponentVO>(dataList);
                        while (Object.GetValueFromEnumerator(ref enumerator, ref component)) {
                                itemVO = component as ItemVO;
                                if (Object.AreEqual(itemVO, null)) {
                                        continue;
                                }
                                if (!ItemController.canDataBeStacked(data, itemVO.data)) {
                                        continue;
                                }
                                count += itemVO.data.amount;
                        }
                        return count;
                }

                /// <summary>
                /// Linear search of the settings catalogue that returns the first item with a
                /// matching id, or null.
                /// </summary>
                public static ShopItemVO getShopItem(double showItemId) {
                        ShopItemVO shopItem = null;
                        List<ShopItemVO>.Enumerator enumerator = Object.GetForEachEnumerator<ShopItemVO>(GameSettingsVO.mSettings.shopContent.shopItems);
                        while (Object.GetValueFromEnumerator(ref enumerator, ref shopItem)) {
                                if (Object.AreEqual(shopItem.id, showItemId)) {
                                        return shopItem;
                                }
                        }
                        return null;
                }

                /// <summary>
                /// Same linear search as getShopItem, but matching on the item's name.
                /// </summary>
                public static ShopItemVO getShopItemFromName(string showItemName) {
                        ShopItemVO shopItem = null;
                        List<ShopItemVO>.Enumerator enumerator = Object.GetForEachEnumerator<ShopItemVO>(GameSettingsVO.mSettings.shopContent.shopItems);
                        while (Object.GetValueFromEnumerator(ref enumerator, ref shopItem)) {
                                if (shopItem.name == showItemName) {
                                        return shopItem;
                                }
                        }
                        return null;
                }

                public static ShopItemVO getShopItemFromItemDefinition(ItemDefinitionVO itemDefinition) {
                        return getShopItemFromItemDefinitionId(itemDefinition.id);
                }

                /// <summary>
                /// Returns the first catalogue item whose descriptions contain the definition, or
                /// null if none do.
                /// </summary>
                public static ShopItemVO getShopItemFromItemDefinitionId(int itemDefinitionId) {
                        ShopItemVO shopItem = null;
                        List<ShopItemVO>.Enumerator enumerator = Object.GetForEachEnumerator<ShopItemVO>(GameSettingsVO.mSettings.shopContent.shopItems);
                        while (Object.GetValueFromEnumerator(ref enumerator, ref shopItem)) {
                                if (shopItem.itemDescriptions.containsItemDefinition(itemDefinitionId)) {
                                        return shopItem;
                                }
                        }
                        return null;
                }

                /// <summary>
                /// Searches the shop content loaded through updateShopContent rather than the
                /// settings catalogue. The item is selected before the panel is opened, and if no
                /// item matches, no notification is sent.
                /// </summary>
                public virtual void openShopWithItem(int itemId) {
                        ShopItemGVO shopItem = null;
                        List<object>.Enumerator enumerator = Object.GetForEachEnumerator(this.shopContent.shopItemList.toArray());
                        while (Object.GetValueFromEnumerator(ref enumerator, ref shopItem)) {
                                if (shopItem.itemId != itemId) {
                                        continue;
                                }
                                base.sendNotification("shopItemSelected", shopItem);
                                base.sendNotification("ViewPanel", new PanelGVO("ViewShop", null, true, true, false));
                                return;
                        }
                }

                /// <summary>
                /// Returns the first loaded shop item whose itemName equals the argument, or null.
                /// </summary>
                public virtual ShopItemGVO getShopItemByName(string itemName) {
                        ShopItemGVO shopItem = null;
                        List<object>.Enumerator enumerator = Object.GetForEachEnumerator(this.shopContent.shopItemList.toArray());
                        while (Object.GetValueFromEnumerator(ref enumerator, ref shopItem)) {
                                if (shopItem.itemName == itemName) {
                                        return shopItem;
                                }
                        }
                        return null;
                }

                /// <summary>
                /// Matches on itemName in the same way as getShopItemByName, so both return the
                /// same item.
                /// </summary>
                public virtual ShopItemGVO findShopItemWithItemDefinitionName(string itemName) {
                        ShopItemGVO shopItem = null;
                        List<object>.Enumerator enumerator = Object.GetForEachEnumerator(this.shopContent.shopItemList.toArray());
                        while (Object.GetValueFromEnumerator(ref enumerator, ref shopItem)) {
                                if (shopItem.itemName == itemName) {
                                        return shopItem;
                                }
                        }
                        return null;
                }

                /// <summary>
                /// Each top-level category is checked first and then its own subcategories, before
                /// the loop moves on to the next category. A subcategory of an earlier category
                /// therefore wins over a later top-level category with the same name. The first
                /// match selects the category and opens the shop; if nothing matches, nothing is
                /// sent.
                /// </summary>
                public virtual void openShopWithCategory(string categoryName) {
                        ShopCategoryGVO category = null;
                        ShopCategoryGVO subCategory = null;
                        List<object>.Enumerator enumerator = Object.GetForEachEnumerator(this.shopContent.itemCategories.toArray());
                        while (Object.GetValueFromEnumerator(ref enumerator, ref category)) {
                                if (category.name == categoryName) {
                                        base.sendNotification("shopCategorySelected", category);
                                        base.sendNotification("ViewPanel", new PanelGVO("ViewShop", null, true, true, false));
                                        return;
                                }
                                List<object>.Enumerator subEnumerator = Object.GetForEachEnumerator(category.subCategories.toArray());
                                while (Object.GetValueFromEnumerator(ref subEnumerator, ref subCategory)) {
                                        if (subCategory.name != categoryName) {
                                                continue;
                                        }
                                        base.sendNotification("shopCategorySelected", subCategory);
                                        base.sendNotification("ViewPanel", new PanelGVO("ViewShop", null, true, true, false));
                                        return;
                                }
                        }
                }
        }
}
