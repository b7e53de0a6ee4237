/*
 * Runs the production panel of one building. setProductionInfo filters the building's producible
 * items, adjusts a duplicate of each for the building's speed and for quality, and fills the item
 * rows and section separators. Each row reports amount changes through itemSelected or
 * itemUnselected. The screen then keeps at most the latest row's amount, rebuilds the cost list,
 * and shows the wizard and produce button only when the order is affordable and unlocked.
 * produceItem turns the selected row into an ItemProductionOrderVO and places it, and buyItem
 * sends that same order on to buyProductionOrder.
 */
using System.Collections.Generic;
using RalroTix;
using RalroTix.Resources;
using RalroTix.Gui;
using AOT.Gui;

using Array = flash.Array;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.cost;
using com.alvoria.anno.components;
using com.alvoria.anno.building;
using com.alvoria.anno.cheat;
using com.alvoria.anno.itemproduction;
using com.alvoria.anno.item;

using MonoDic = System.Collections.Generic.Dictionary<object, object>;
using ItemDictionary = System.Collections.Generic.Dictionary<string, object>;
using ProductionMetaDataDictionary = System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, object>>;

public class ItemProducerScreenView : UiAnchorViewBehaviour {
    private ProductionInfo mProductionInfo;
    /// <summary>
    /// The row whose amount will be ordered. While it is null, produceItem places nothing and
    /// returns null.
    /// </summary>
    private ItemProducerItemView mSelectedItem;
    public ItemProducerItemSeparatorHolder separators;
    public UILabel titleLabel;
    public AOT.Views.Util.IconHolder icon;
    public ItemProducerItemHolder items;
    public CostItemHolder costHolder;
    public UILabel rubyLabel;
    public ExpanderCollapser expander;
    public ExpanderCollapser wizardExpanderCollapser;
    public ExpanderCollapser produceButton;

    /// <summary>
    /// Passes only producible items whose id lies outside 2200 to 2299.
    /// </summary>
    public static readonly System.Func<ProductionItemVO, bool> IS_NO_CAPTAIN = item => (item.id < 2200 || item.id >= 2300) && item.producible;
    /// <summary>
    /// Drops the separator whose sortKey is exactly "300"; setProductionInfo uses this when filling
    /// the separators.
    /// </summary>
    private static readonly System.Func<ItemProducerItemSeparatorDescription, bool> IS_NO_CAPTAIN_SEP = sep => sep.sortKey != "300";

    [System.Serializable]
    public class ItemProducerItemSeparatorDescription {
        public string headerCaption;
        public string sortKey;
        public Prefab icon;
        public ItemProducerItemSeparatorDescription(string caption, string sortKey, string iconName) {
            headerCaption = caption;
            this.sortKey = sortKey;
            this.icon = new Prefab(iconName);
        }
    }

    [System.Serializable]
    public class ItemProducerItemSeparatorHolder : AOT.Views.Util.ItemHolder<ItemProducerItemSeparatorView, ItemProducerItemSeparatorDescription> {}
    [System.Serializable]
    public class ItemProducerItemHolder : AOT.Views.Util.ItemHolder<ItemProducerItemView, ProductionItemVO> {}
    [System.Serializable]
    public class CostItemHolder : AOT.Views.Util.ItemHolder<CostItemView, CostEntryVO> {}

    private ExpanderCollapserInternal accessWizardExpanderCollapser() {
        return wizardExpanderCollapser.expanderCollapser;
    }

    public override void show() {
        expander.expand();
    }
    public override void hide() {
        expander.collapse();
    }

    public void setProductionInfo(ProductionInfo productionInfo) {
        mProductionInfo = productionInfo;
        // Clears any previous selection and all row amounts before the rows are replaced.
        itemUnselected();

        string metaName = productionInfo.productionBuilding.getMetaName();
        titleLabel.setLocalizedBuildingName(metaName);
        setIcon(icon, metaName);
        items.setParent(this);
        separators.setParent(this);
        BuildingVO currentBuildingMetaData = productionInfo.productionBuilding.mBuildingVO;

        List<ProductionItemVO> availableItems = new List<ProductionItemVO>();
        foreach (ProductionItemVO item in productionInfo.availableItems) {
            // Any item whose name contains Monument is left out entirely.
            if(item.name.Contains("Monument"))
                continue;

            // Later edits go to the value returned by duplicate(), not to the entry in
            // productionInfo. Production time is divided by the building's speed multiplier and
            // truncated: 600 with multiplier 2 gives 300.
            ProductionItemVO itemCopy = (ProductionItemVO) item.duplicate();
            itemCopy.productionTime = (int)(item.productionTime / currentBuildingMetaData.itemProductionSpeedMultiplier);

            int maxOwn = ZoneProxy.getMaxItems(item.itemDescription.data.itemDefinitionId, item.itemDescription.data.amount);
            ItemDataVO itemData = itemCopy.itemDescription.data;
            // A quality ordinal outside 0 to 4 is replaced by a quality with the same name and
            // persistId but ordinal 0.
            if (itemData.itemQuality.ordinal < 0 || itemData.itemQuality.ordinal > 4) {
                itemData.itemQuality = new ItemQuality(itemData.itemQuality.name, 0, itemData.itemQuality.persistId);
            }
            bool addItem = false;

            // Items that are not producible are never added, because addItem stays false.
            if(item.producible) {
                // When maxOwn is 0 the else branch runs, and the item is listed only if it has a
                // non-empty visibleLevel whose achievement exists.
                if(maxOwn != 0) {
                    bool civLevelReached = item.civLevel == string.Empty || com.alvoria.anno.@global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, item.civLevel) != null;
                    bool visibleLevelReached = item.visibleLevel == string.Empty || com.alvoria.anno.@global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, item.visibleLevel) != null;
                    // With this cheat active, both level checks count as reached.
                    if(com.alvoria.anno.@global.ui.mPlayerVO.isCheatActive(GameCheats.DISABLE_INTERMEDIATE_LEVEL)) {
                        civLevelReached = visibleLevelReached = true;
                    }
                    // Items whose visible level is not reached are skipped. Items whose visible
                    // level is reached are added whether or not civLevel is reached; the row then
                    // shows the needed-level text through isAvailable.
                    if(!visibleLevelReached) {
                        continue;
                    } else if(!civLevelReached) {
                        addItem = true;
                    } else {
                        addItem = true;
                    }
                } else {
                    // not creatable
                    if(item.visibleLevel == string.Empty || com.alvoria.anno.@global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, item.visibleLevel) == null) {
                        continue;
                    }
                    addItem = true;
                }
            }

            if (addItem) {
                availableItems.Add(itemCopy);
            }
        }
        items.setItems(availableItems);
        // Separators are filtered with IS_NO_CAPTAIN_SEP and the list scrolls back to the top.
        separators.setItems(F.where<ItemProducerItemSeparatorDescription>(productionInfo.separators, IS_NO_CAPTAIN_SEP).toArray(), AOT.Views.Util.ScrollMode.SCROLL_BACK_TO_TOP);
    }

    public void close() {
        expander.expanderCollapser.collapse();
    }

    /// <summary>
    /// Each row calls this on every nonzero amount change. It selects the row, resets the other
    /// rows and rebuilds the cost rows. Affordability is combined over active cost rows only, so an
    /// empty cost list counts as affordable.
    /// </summary>
    public bool itemSelected(ItemProducerItemView item, List<CostEntryVO> productionCosts, CostEntryVO buyCosts, int numItems) {
        selectItem(item);
        costHolder.setItems(productionCosts);
        bool canAfford = true;
        foreach (CostItemView costView in costHolder.itemViews) {
            if (!costView.itemController.holder.activeSelf) continue;

            costView.updateAmount(numItems);
            canAfford = canAfford && costView.isAffordable;
        }
        // The produce button opens only when all costs are affordable and the item's level is
        // unlocked.
        produceButton.expandIf(canAfford && item.isAvailable());
        return canAfford;
    }

    private void selectItem(ItemProducerItemView item) {
        mSelectedItem = item;
        resetAllAmountsBut(item);
        accessWizardExpanderCollapser().expand();
    }

    public void itemUnselected() {
        // Also runs at the start of setProductionInfo. It zeroes every row and closes the wizard
        // and the produce button.
        mSelectedItem = null;
        resetAllAmounts();
        accessWizardExpanderCollapser().collapse();
        produceButton.collapse();
    }

    /// <summary>
    /// produceItem runs first: it places the order, unselects all rows and requests hiding. The
    /// same order object is then passed to buyProductionOrder with amount set to -1.
    /// </summary>
    public void buyItem() {
        ItemProductionOrderVO orderVo = produceItem();
        orderVo.amount = -1;
        ItemProductionProxy.getInstance().buyProductionOrder(orderVo, mProductionInfo.productionBuilding.mEntityNr);
    }

    public ItemProductionOrderVO produceItem() {
        ItemProductionOrderVO order = null;
        if (mSelectedItem != null) {
            // The order carries the building definition name, the selected item's id and the row's
            // current amount.
            order = new ItemProductionOrderVO {
                productionFacilityName = mProductionInfo.productionBuilding.mBuildingDefinition.name,
                productionItemID = mSelectedItem.description.id,
                amount = mSelectedItem.amount
            };
            ItemProductionProxy.getInstance().placeProductionOrder(order, mProductionInfo.productionBuilding.mEntityNr);
            itemUnselected();
            viewDescription.requestHide(null);
        }

        return order;
    }

    public void refreshInventoryAmounts() {
        foreach (ItemProducerItemView item in items.itemViews) {
            item.refreshAmountFromInventory();
        }
    }

    public void setRubies(int amount) {
        rubyLabel.setIntText(amount);
    }

    private void resetAllAmounts() {
        foreach (ItemProducerItemView item in items.itemViews) {
            item.resetAmount();
        }
    }

    private void resetAllAmountsBut(ItemProducerItemView itemNotToCancel) {
        foreach (ItemProducerItemView item in items.itemViews) {
            if (item != itemNotToCancel) {
                item.resetAmount();
            }
        }
    }

    private static void setIcon(AOT.Views.Util.IconHolder iconHolder, string buildingMetaName) {
        // The as cast gives null when the entry is not a BuildingGVO, and the icon is then left
        // unchanged.
        BuildingGVO currentProductionBuilding = com.alvoria.anno.@global.buildingsByName[buildingMetaName] as BuildingGVO;
        if (currentProductionBuilding != null) {
            iconHolder.setIcon(com.alvoria.util.StringUtil.camelCaseToLowerCase(currentProductionBuilding.iconIdentifier), null);
        }
    }
}
