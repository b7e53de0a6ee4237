/*
 * Displays one cost entry (an icon, the required amount, how much the player has, an optional
 * name) and colours it by whether the player can afford it. Each `update` overload takes a
 * different value object and maps it onto a shared cache of unit cost, item count, cost type, name
 * and id. It compares the new values with that cache so labels and icons are only rebuilt when
 * something changed. Every path that ends in `commonUpdate` then recomputes affordability from the
 * island goods container and the player, which also drives the add buttons. `updateAmount` changes
 * only the multiplier and reuses the cached unit cost.
 */
using System;
using AOT.Views;
using AOT.Views.Util;
using UnityEngine;

using com.alvoria.anno;
using com.alvoria.anno.cost;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.good;
using com.alvoria.util;

using RalroTix.Resources;
using RalroTix.Util;

public class CostItemView : MonoBehaviour,
        IItemView<IslandResourceGVO>,
        IItemView<GoodVO>,
        IItemView<CostGVO>,
        IItemView<string>,
        IItemView<MarketHouseItemGVO>,
        IItemView<ItemInputResourceGVO>,
        IItemView<CostEntryVO>
{
    public UILabel costLabel;
    public UILabel haveLabel;
    public UILabel nameLabel;
    public UILabel populationNeededLabel;

    public IconHolder iconHolder;
    public GameObject premiumDecorator;
    public GameObject addButton;
    public GameObject busyAddButton;

    public ClippedMeshBase iconClippedMesh;

    public bool changeCostLabelColor = true;
    public bool changeHaveLabelColor = true;

    public Color availableColor;
    public Color notAvailableColor;

    /// <summary>
    /// Cached description of the cost being shown. `mType` holds a `CostType` ordinal, and `mId`
    /// starts at -1, which means there is no id, as on the `ItemInputResourceGVO` path.
    /// </summary>
    private double mUnitCost;
    private int mNumItems;
    private int mType;
    private string mName;
    private int mId = -1;
    /// <summary>
    /// Kept only by the `ItemInputResourceGVO` path, and passed to the parent ship builder for the
    /// add button and the `canAcquire` check.
    /// </summary>
    private ItemInputResourceGVO mItemProducerGoodBackLink;
    /// <summary>
    /// Last value written to `haveLabel`. Because it starts at 0, a first have of 0 is not written
    /// unless the update is forced.
    /// </summary>
    private double mOldHave = 0;

    private const string REQUIRED_STRING = "populationRequired";
    
    public ItemController itemController { get; set; }
    public bool isAffordable { get; private set; }

    private static LocaManager locaManager { get { return LocaManager.getInstance(); }}

    /// <summary>
    /// Null when the controller's parent is not a `ShipBuilderView`. In that case the add button
    /// press does nothing and `canAcquire` is false. `itemController` must be assigned before this
    /// is read.
    /// </summary>
    private ShipBuilderView parentView { get { return itemController.getParent<object>() as ShipBuilderView; }}

    /// <summary>
    /// Replaces any colours set in the inspector with the global tint colours. Call it before the
    /// affordability colouring runs.
    /// </summary>
    public void setup() {
        availableColor = AotGlobals.tintColors.availableColor;
        notAvailableColor = AotGlobals.tintColors.notAvailableColor;
    }

    /// <summary>
    /// Sets only the amount text and icon. It leaves the cost cache, affordability and buttons
    /// unchanged.
    /// </summary>
    public void update(GoodVO good) {
        if (costLabel != null) {
            costLabel.setGoodsText(good.amount);
        }
        iconHolder.setIcon(StringUtil.camelCaseToLowerCase(good.name));

        if (iconClippedMesh != null) {
            iconClippedMesh.refreshState();
        }
    }

    public void update(IslandResourceGVO resource) {
        setName(resource.iconName);
        setHave(resource.numDeposits);
        iconHolder.setIcon(StringUtil.camelCaseToLowerCase(resource.iconName));
        setPremiumStatus(false);
    }

    public void update(CostGVO cost) {
        // The labels are rebuilt if any cached field differs, including a count other than 1 left
        // over from `updateAmount`. A new cost therefore always resets the multiplier to 1.
        bool needsUpdateLabel = (mNumItems != 1 || mUnitCost != cost.amount || mType != cost.type || mName != cost.name || mId != cost.id);
        // A type change forces the have label to be rewritten even when the have value is the
        // same, because the text format depends on `mType`.
        bool typeChanged = mType != cost.type;

        if (needsUpdateLabel) {
            mNumItems = 1;
            mUnitCost = cost.amount;
            mType = cost.type;
            mName = cost.name;
            mId = cost.id;
            iconHolder.setIcon(StringUtil.camelCaseToLowerCase(mName));
        }
        
        commonUpdate(needsUpdateLabel, typeChanged);
    }

    /// <summary>
    /// Writes the total as a population requirement. This overrides the text `setCosts` wrote, and
    /// a later `commonUpdate` with changes hides `populationNeededLabel` again.
    /// </summary>
    public void updatePopulationCosts() {
        string formattedCost = locaManager.formatAndScaleAbbreviatedNumberEx(calculateTotalCost(),0);
        string populationCostString = String.Empty;
        if (PlatformIndicator.isPhone()) {
            populationCostString = formattedCost;
        } else {
            // On non-phone platforms the number is followed by the singular or plural form of the
            // name and the localized "required" text. Phones show the number alone.
            populationCostString = formattedCost + " " + locaManager.getSingularPluralString("LAB", mName, calculateTotalCost()) + " " + locaManager.getText("LAB", REQUIRED_STRING, null);
        }
        
        // When the dedicated label exists it takes the text and is always tinted as not available,
        // and the cost label is blanked so the amount is not shown twice.
        if (populationNeededLabel != null) {
            populationNeededLabel.gameObject.SetActive(true);
            populationNeededLabel.text = populationCostString;
            populationNeededLabel.color = notAvailableColor;
            if (costLabel != null) {
                costLabel.text = String.Empty;
            }
        } else if (costLabel != null) {
            costLabel.text = populationCostString;
        }
    }

    public void update(CostEntryVO cost) {
        var name = cost.type.XMLName;

        // Goods take their name from the good definition looked up by id, and items use the
        // entry's own name. Every other type keeps the type's XML name.
        if (cost.type.ordinal == CostType.GOODS.ordinal) {
            name = GameSettingsVO.getGoodDefinitionUsingId(cost.id).name;
        }
        if(cost.type.ordinal == CostType.ITEM.ordinal) {
            name = cost.name;
        }
        var needsUpdateLabel = (mNumItems != 1 || mUnitCost != cost.amount || mType != cost.type.ordinal || mName != name || mId != cost.id);
        var typeChanged = mType != cost.type.ordinal;

        if (needsUpdateLabel) {
            mNumItems = 1;
            mUnitCost = cost.amount;
            mType = cost.type.ordinal;
            mName = name;
            mId = cost.id;
            var displayIconName = mName;
            // Items may use a separate display icon. If the name is still null, the icon comes
            // from the item definition for `mId`, and "question_mark" is used when no definition
            // is found.
            if (mType == CostType.ITEM.ordinal && !string.IsNullOrEmpty(cost.diplayIcon)){
                displayIconName = cost.diplayIcon;
            }
            if (displayIconName == null) {
                var itemDefinition = GameSettingsVO.getItemDefinitionVOFromId(mId);
                displayIconName =  itemDefinition != null ? itemDefinition.getDisplayIcon() : "question_mark";
            }
            iconHolder.setIcon(StringUtil.camelCaseToLowerCase(displayIconName));
        }

        commonUpdate(needsUpdateLabel, typeChanged);
    }

    public void update(ItemInputResourceGVO cost) {
        // The `good` flag chooses GOODS or ITEM, but the resource "Coins" overrides both. Its
        // value is multiplied by `UNIT_SCALE_FACTOR`, so the cached unit cost is in the same units
        // as the other coin costs.
        var type = cost.good ? CostType.GOODS.ordinal : CostType.ITEM.ordinal;
        var value = cost.value;

        if (cost.resource == "Coins") {
            type = CostType.COINS.ordinal;
            value *= defines.UNIT_SCALE_FACTOR;
        }

        // The id is not compared here because this path always stores -1.
        var needsUpdateLabel = (mNumItems != 1 || mUnitCost != value || mType != type || mName != cost.resource);
        var typeChanged = mType != type;

        if (needsUpdateLabel) {
            mNumItems = 1;
            mUnitCost = value;
            mName = cost.resource;
            mItemProducerGoodBackLink = cost;
            mType = type;
            mId = -1;
            iconHolder.setIcon(StringUtil.camelCaseToLowerCase(cost.icon));
        }

        commonUpdate(needsUpdateLabel, typeChanged);
    }

    public void update(string fertilityName) {
        iconHolder.setIcon(StringUtil.camelCaseToLowerCase(fertilityName));
    }

    public void update(MarketHouseItemGVO description) {
        if (nameLabel != null) {
            nameLabel.setGoodsText(description.amount);
        }
        iconHolder.setIcon (new Prefab (StringUtil.camelCaseToLowerCase(description.resource)));
        // Unlike the other overloads, this one also activates the view.
        this.activate<MarketHouseItemGVO>();
    }

    /// <summary>
    /// Only the multiplier changes here. For example, a cached unit cost of 50 and `numItems` 3
    /// give a total of 150 in the cost label, and affordability is checked against 150.
    /// </summary>
    public void updateAmount(int numItems) {
        mNumItems = numItems;
        setCosts(calculateTotalCost());
        updateAffordability(ZoneProxy.getIslandGoodsContainer(), com.alvoria.anno.@global.ui.mPlayerVO, false);
    }

    public void onAddButtonPressed() {
        if (null != parentView) {
            parentView.onAddButtonPressed(mItemProducerGoodBackLink);
        }
    }

    /// <summary>
    /// Without changes, only the have value, colours and buttons are refreshed. This is how player
    /// resources that change over time are reflected.
    /// </summary>
    public void commonUpdate(bool needsUpdateLabel, bool typeChanged = false)
    {
        if (needsUpdateLabel)
        {
            setCosts(calculateTotalCost());
            setName(mName);
            setPremiumStatus(mType == CostType.HARDCURRENCY.ordinal);
        }
        updateAffordability(ZoneProxy.getIslandGoodsContainer(), com.alvoria.anno.@global.ui.mPlayerVO, typeChanged);
    }

    private double calculateTotalCost()
    {
        return mUnitCost * mNumItems;
    }

    private void updateAffordability(GoodsContainerVO goodsContainer, com.alvoria.anno.player.PlayerVO player, bool typeChanged)
    {
        // Nothing is updated when there is no island goods container, so the previous colours and
        // buttons stay.
        if (goodsContainer == null)
        {
            return;
        }
        var totalCost = calculateTotalCost();
        var have = 0d;

        if (mType == CostType.HARDCURRENCY.ordinal)
        {
            have = player.hardCurrency;
        }
        else if (mType == CostType.COINS.ordinal)
        {
            have = player.coins;
        }
        else if (mType == CostType.ITEM.ordinal)
        {
            have = ViewBehaviour.zoneProxy.getInventoryItemCountOf (mName);
        }
        else if (mType == CostType.BUILDINGITEM.ordinal) {
            // Building items show their unit cost in the have label. The total is set to the
            // lowest double, and the item is then forced to be unaffordable further down.
            have = mUnitCost;
            totalCost = double.MinValue;
        }
        else if (mType == CostType.RIGHTS.ordinal) {
            // Ascension rights are looked up in the population component keyed by `mId` as a
            // string. If none is found, have stays 0.
            var rights = com.alvoria.anno.@global.ui.mComponentController.getComponentDataForName(com.alvoria.anno.components.ComponentTypes.POPULATION, string.Empty + mId) as com.alvoria.anno.population.PopulationVO;
            if (rights != null) {
                have = rights.getFreeAscensionRights();
            }
        }
        else
        {
            // A good that is missing from the container ends the update early, leaving labels,
            // colours and buttons as they were.
            var good = goodsContainer.getGoodVO(mName);
            if (good == null)
            {
                return;
            }
            else
            {
                have = good.amount;
            }
        }

        // For example, have 120 against a total of 150 is not affordable, and have 150 is
        // affordable.
        isAffordable = have >= totalCost;
        if (mType == CostType.BUILDINGITEM.ordinal) {
            isAffordable = false;
        }

        setHave(have, typeChanged);

        if (haveLabel != null && changeHaveLabelColor)
        {
            if (isAffordable)
            {
                haveLabel.setColorRef(ref availableColor);
            }
            else
            {
                haveLabel.setColorRef(ref notAvailableColor);
            }
        }

        if (costLabel != null && changeCostLabelColor)
        {
            if (isAffordable)
            {
                costLabel.setColorRef(ref availableColor);
            }
            else
            {
                costLabel.setColorRef(ref notAvailableColor);
            }
        }

        // When the cost is unaffordable, exactly one of the two buttons is shown: add if the
        // parent can acquire the linked input, busy otherwise. When the cost is affordable, both
        // are hidden.
        var canAcquire = null != parentView && parentView.canAcquire(mItemProducerGoodBackLink);

        if (addButton != null)
        {
            addButton.SetActive(!isAffordable && canAcquire);
        }
        if (busyAddButton != null)
        {
            busyAddButton.SetActive(!isAffordable && !canAcquire);
        }
    }

    private void setCosts(double costs)
    {
        if (costLabel != null)
        {
            costLabel.setCostText(costs, mType);
        }
        if (populationNeededLabel != null)
        {
            populationNeededLabel.gameObject.SetActive(false);
        }
    }

    private void setHave(double have, bool forceUpdate = false)
    {
        if (haveLabel != null)
        {
            // Skips rewriting the label when the value is the same as last time, unless the cost
            // type changed.
            if (forceUpdate || mOldHave != have)
            {
                mOldHave = have;
                haveLabel.setCostText(have, mType);
            }
        }
    }

    private void setName(String name)
    {
        if (nameLabel != null && name != null)
        {
            nameLabel.setLocalizedResourceText(name);
        }
    }

    private void setPremiumStatus(bool isPremium)
    {
        if (isPremium)
        {
            if (premiumDecorator != null)
            {
                premiumDecorator.activate();
            }
            // Renames this component's GameObject, so premium entries get a name that sorts after
            // the plain "CostItem(Clone)" entries.
            name = "z_PremiumCostItem(Clone)";
        }
        else
        {
            if (premiumDecorator != null)
            {
                premiumDecorator.deactivate();
            }
            name = "CostItem(Clone)";
        }
    }
}
