/*
 * Drives one row of the item producer list. update stores the ProductionItemVO and fills the name,
 * icon, effect text or needed-level text, and the inventory count. The row holds an order amount
 * from 0 to 99, changed by clicks, long presses and double clicks. Each change is sent to the
 * parent ItemProducerScreenView through updateCosts, which calls itemSelected or itemUnselected.
 * itemSelected prices the amount and resets the other rows. itemController must be assigned before
 * update, because setName and calculateSortKey read it, and every other member reads description
 * set by update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RalroTix;
using RalroTix.Resources;
using RalroTix.Gui;
using AOT.Gui;

using Math = flash.Math;
using Array = flash.Array;
using com.alvoria.anno.cost;
using com.alvoria.anno.itemproduction;
using com.alvoria.util;
using com.alvoria.anno.population;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.item;

public class ItemProducerItemView : UnityEngine.MonoBehaviour, AOT.Views.IItemView<ProductionItemVO> {
    public UILabel nameLabel;
    public UILabel descriptionLabel;
    public UILabel amountLabel;
    public UILabel amountInInventoryLabel;
    public AOT.Views.Util.IconHolder shopIcon;
    public AOT.Views.Util.IconHolder inventoryIcon;
    public UnityEngine.Color availableColor, notAvailableColor;
    public UnityEngine.GameObject increaseButton;
    public UnityEngine.GameObject decreaseButton;

    private const int LARGE_INCREMENT_FACTOR = 1;
    private const int LARGE_DECREMENT_FACTOR = 1;
    /// <summary>
    /// Handed to the input reader one frame after each long-press step, when the recognizer state
    /// is reset.
    /// </summary>
    private const float REPEAT_LONG_PRESS_INTERVAL = 0.05f;
    /// <summary>
    /// A long-press handler sets this flag. The next increaseAmount or decreaseAmount call then
    /// only clears it and leaves the amount alone.
    /// </summary>
    private bool interactionWasLongPress;
    private int mAmount;
    private int mAmountInInventory;
    private GeneralInputReader mInputReader;

    public List<CostEntryVO> productionCosts { get; private set; }
    /// <summary>
    /// Hard-currency cost for finishing at once. The object itself is kept, and setCosts only
    /// overwrites its amount.
    /// </summary>
    private CostEntryVO mBuyCosts = new CostEntryVO { type = CostType.HARDCURRENCY };
    public CostEntryVO buyCosts {
        get {
            return mBuyCosts;
        }
    }
    public ProductionItemVO description { get; private set; }
    public AOT.Views.Util.ItemController itemController { get; set; }

    public ExpanderCollapser expanderCollapser;
    public ExpanderCollapserInternal accessExpanderCollapser() {
        return expanderCollapser.expanderCollapser;
    }

    public void Start() {
        mInputReader = AotGlobals.generalInputReader;
    }

    public void setup() {}

    private const string NEEDEDINTERMEDIATELEVEL = "NeededIntermediateLevel";

    /// <summary>
    /// The item counts as unlocked when civLevel is empty or when the zone has an achievement
    /// component with that name.
    /// </summary>
    public bool isAvailable() {
        return description.civLevel == string.Empty || com.alvoria.anno.@global.ui.mComponentController_Zone.getComponentDataForName(com.alvoria.anno.components.ComponentTypes.ACHIEVEMENT, description.civLevel) != null;
    }

    public void update(ProductionItemVO aDescription) {
        description = aDescription;

        // Falls back to the internal name when there is no display name. The chosen text is used
        // both for the name label and as the effect fallback.
        string text = E.isNullOrEmpty(this.description.displayName) ? this.description.name : this.description.displayName;

        setName(text);
        setIcons(StringUtil.camelCaseToLowerCase(description.displayIcon));

        // productionCosts is set only on this branch. A row that has never been available keeps it
        // null, and updateCosts then unselects instead of pricing.
        if(isAvailable()) {
            setCosts();
            setEffectText(text);
            descriptionLabel.color = UnityEngine.Color.black;
        } else {
            IntermediateDefinitionVO intermediateData = GameSettingsVO.getIntermediateDefinition(description.civLevel);
            // citizenLevels is indexed from zero while baseCivLevel counts from one, so
            // baseCivLevel 2 picks citizenLevels[1].
            descriptionLabel.setLocalizedLabelText(NEEDEDINTERMEDIATELEVEL, new Array(intermediateData.amount, BuildingListView.citizenLevels[intermediateData.baseCivLevel - 1]));
            descriptionLabel.color = UnityEngine.Color.red;
        }
        refreshAmountFromInventory();
    }

    private void setCosts() {
        productionCosts = description.costs.getList().getInternalList();
        mBuyCosts.amount = description.instantFinishCost;
    }

    private void setName(string identifier) {

        // The holder GameObject is renamed to the number from calculateSortKey.
        itemController.holder.name = calculateSortKey().toString();
        nameLabel.setLocalizedItemText(identifier);
    }

    private void setEffectText(string identifier) {
        List<string> effects = ItemEffectGatherer.getLocalizedEffectTextsFrom(description);
        if (effects.Count > 0) {
            // Only the first character is uppercased, so 'increases ...' becomes 'Increases ...'.
            // The first gathered effect is shown as plain text; without effects, the identifier is
            // looked up as a localized description.
            char[] chars = effects[0].ToCharArray();
            chars[0] = char.ToUpperInvariant(chars[0]);
            descriptionLabel.text = new string (chars);
        } else {
            char[] chars = identifier.ToCharArray();
            chars[0] = char.ToUpperInvariant(chars[0]);
            descriptionLabel.setLocalizedItemDescriptionText(new string(chars));
        }
    }

    /// <summary>
    /// Keeps the hundreds digit of the id, scales it back to hundreds, then adds 101 and the row
    /// index. For id 1345 at index 2: 345 / 100 = 3, and 300 + 101 + 2 = 403.
    /// </summary>
    private int calculateSortKey() {
        int sortOrderPiece1, sortOrderPiece2, sortOrder;

        int hundredsDigit = (description.id % 1000) / 100;
        sortOrderPiece1 = hundredsDigit * 100;
        sortOrderPiece2 = 101;
        sortOrder = sortOrderPiece1 + sortOrderPiece2 + itemController.itemIndex;
        return sortOrder;
    }

    public int amount {
        get {
            return mAmount;
        }
        // A value at or below zero is stored as 0 and collapses the row's expander. A positive
        // value expands it. The label is refreshed in both cases.
        private set {
            mAmount = value;
            if (mAmount <= 0) {
                mAmount = 0;
                accessExpanderCollapser().collapse();
            } else {
                accessExpanderCollapser().expand();
            }
            amountLabel.setIntText(mAmount);
        }
    }

    public void resetAmount() {
        amount = 0;
    }

    public void increaseAmount() {
        if (interactionWasLongPress) {
            interactionWasLongPress = false;
        } else if (isAvailable()) {
            // Increments first, then caps. From 99 the amount becomes 100 and is set back to 99,
            // so the setter runs twice per click.
            amount++;
            amount = (int)Math.min(99, amount);
            // The screen prices the new amount. At zero it unselects instead, which resets every
            // row.
            updateCosts(amount);
        }
    }

    public void decreaseAmount() {
        if (interactionWasLongPress) {
            interactionWasLongPress = false;
        } else {
            amount--;
            amount = (int)Math.max(0, amount);
            updateCosts(amount);
        }
    }

    public void increaseLongPress() {
        interactionWasLongPress = true;
        // Unlike increaseAmount, this path does not check isAvailable before incrementing.
        amount++;
        amount = (int)Math.min(99, amount);
        updateCosts(amount);
        E.startCoroutine(resetLongPressNextFrame());
    }

    public void decreaseLongPress() {
        interactionWasLongPress = true;
        amount--;
        amount = (int)Math.max(0, amount);
        updateCosts(amount);
        E.startCoroutine(resetLongPressNextFrame());
    }

    /// <summary>
    /// yield null delays the recognizer reset by one frame, so it runs after the frame that
    /// delivered the long press.
    /// </summary>
    private IEnumerator resetLongPressNextFrame() {
        yield return null;
        mInputReader.resetLongPressRecognizerState(REPEAT_LONG_PRESS_INTERVAL);
    }

    public void increaseDoubleClick() {
        // A double click is forwarded as an OnPress(true) message to the button GameObject's
        // components.
        increaseButton.SendMessage("OnPress", true);
    }

    public void decreaseDoubleClick() {
        decreaseButton.SendMessage("OnPress", true);
    }

    public void refreshAmountFromInventory() {
        // The inventory count is looked up by item name, not by id.
        int newCount = ViewBehaviour.zoneProxy.getInventoryItemCountOf(description.name);
        mAmountInInventory = newCount;
        amountInInventoryLabel.setIntText(mAmountInInventory);
    }

    public void setIcons(string newIcon) {
        setIcons(new Prefab(newIcon));
    }

    public void setIcons(Prefab newIcon) {
        shopIcon.setIcon(newIcon, null);
        inventoryIcon.setIcon(newIcon, null);

        // After every icon change, both icons get x and y scale 1 and z scale 0.
        shopIcon.icon.transform.localScale = new UnityEngine.Vector3(1.0f, 1.0f, 0);
        inventoryIcon.icon.transform.localScale = new UnityEngine.Vector3(1.0f, 1.0f, 0);
    }

    public void displayInfo() {
        UiView.ItemDetailsViewDescription.requestShow(description);
    }

    private void updateCosts(int numberOfItems) {
        // itemController must have an ItemProducerScreenView parent. With amount 0 or no loaded
        // costs, itemUnselected resets every row, this one included.
        ItemProducerScreenView view = itemController.getParent<ItemProducerScreenView>();
        if (numberOfItems > 0 && productionCosts != null) {
            bool canAfford = view.itemSelected(this, productionCosts, buyCosts, numberOfItems);
            amountLabel.color = canAfford ? availableColor : notAvailableColor;
        } else {
            view.itemUnselected();
        }
    }
}
