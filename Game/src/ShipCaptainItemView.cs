/*
 * Fills one captain view from that captain's chosen size entry, or from its first size entry while
 * none is chosen: title, travel time, quality tint, icon, and then either the explorer lists or a
 * task description. Most widgets are optional and null-checked, so list rows, summaries and info
 * panels can each wire only the parts they show. setup must run once before update. select passes
 * the stored description up to the parent ShipBuilderView, so the item controller must have that
 * view as its parent.
 */
using System;

using AOT.Views;
using AOT.Views.Util;

using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.task;
using com.alvoria.util;

using RalroTix.Util;

using UnityEngine;

using Object = UnityEngine.Object;
using Color = UnityEngine.Color;
using com.alvoria.anno.item;
using com.alvoria.anno.gui.view.game.vo;

/// <summary>
/// Captain list entry, also used for the summary and info panels. Explorer ships show fertilities,
/// deposits and islands; all others show a task description.
/// </summary>
public class ShipCaptainItemView : MonoBehaviour, IItemView<ShipConstructionCategoryGVO> {

    [System.Serializable]
    public class FertilityItemHolder : ItemHolder<CostItemView, string>
    {
    }

    public IconHolder iconHolder;
    public UILabel titleLabel;
    public UILabel travelTimeLabel;
    public UILabel descriptionLabel;
    public UISpriteBase qualityIndicator;
    public ExpanderCollapser popup;
    public FertilityItemHolder fertilities;
    public GameObject fertilitiesLabel;
    public FertilityItemHolder deposits;
    public GameObject depositsLabel;
    public FertilityItemHolder islands;
    public GameObject islandsLabel;

    /// <summary>
    /// Stays null until setup runs; holds the shared palette array rather than a copy.
    /// </summary>
    private Color[] mQualityColors;

    #region IItemView Implementation

    public AOT.Views.Util.ItemController itemController { get; set; }
    public ShipConstructionCategoryGVO description { get; private set; }

    public void setup()
    {
        // setup must run before update, because the quality tint lookup needs these colors.
        mQualityColors = AotGlobals.tintColors.tintColors;
    }

    public void update(ShipConstructionCategoryGVO description)
    {
        this.description = description;
        
        // safeShipData returns the captain's currentEntry or else entries[0], so a captain with no
        // size picked yet previews its first size.
        ShipConstructionEntryGVO shipDefinition = description.safeShipData();
        if(titleLabel != null){
            titleLabel.setLocalizedItemText(getItemNameLocalizationKey(shipDefinition));
        }
        if(travelTimeLabel != null){
            // The speed value is scaled by 1000 before being formatted as a time, e.g. 45 becomes
            // 45000.
            travelTimeLabel.setLocalizedTimeText(shipDefinition.shipDefinitionVO.speed * 1000);
        }
        flash.Vector<ItemDescriptionVO> itemDescriptions = shipDefinition.productionItemVO.itemDescriptions;
        // Only the first item description sets the tint; with an empty list the indicator keeps
        // whatever color it had before.
        if(qualityIndicator != null && itemDescriptions.Length > 0){
            // The quality ordinal indexes the shared tint palette, so that palette needs an entry
            // for every quality.
            qualityIndicator.color = mQualityColors[itemDescriptions[0].itemQuality.ordinal];
        }
        // The icon object is only checked for presence; the name comes from the first cost entry.
        if(iconHolder.icon != null){
            iconHolder.setIcon(getIconName(shipDefinition));
        }

        // The task type of the shown size decides the layout, so two sizes of one captain could
        // show different layouts.
        if (isExplorer(shipDefinition.shipDefinitionVO.taskType))
        {
            showExplorerProperties(shipDefinition);
        }
        else
        {
            hideExplorerProperties(shipDefinition);
        }
    }

    public void select()
    {
        // Summary views get a controller with a null parent in ShipBuilderView.Awake, so this is
        // meant for list rows whose holder had setParent called.
        itemController.getParent<ShipBuilderView>().selectCaptain(description);
    }

    #endregion

    private void showExplorerProperties(ShipConstructionEntryGVO shipDefinition)
    {
        // A list is filled only when its table exists; if the table is missing, its label is left
        // untouched even when it is assigned.
        if (fertilities.itemTable != null)
        {
            fertilities.setItems(shipDefinition.fertilities.getInternalList());
            fertilities.itemTable.gameObject.activate();
            if (fertilitiesLabel != null)
            {
                fertilitiesLabel.activate();
            }
        }
        if (deposits.itemTable != null)
        {
            deposits.setItems(shipDefinition.deposits.getInternalList());
            deposits.itemTable.gameObject.activate();
            if (depositsLabel != null)
            {
                depositsLabel.activate();
            }
        }
        if (islands.itemTable != null)
        {
            islands.setItems(shipDefinition.islands.getInternalList());
            islands.itemTable.gameObject.activate();
            if (islandsLabel != null)
            {
                islandsLabel.activate();
            }
        }
        if (descriptionLabel != null)
        {
            // The description label is disabled, not cleared, so its old text returns when a
            // non-explorer is shown.
            descriptionLabel.enabled = false;
        }
    }

    private void hideExplorerProperties(ShipConstructionEntryGVO shipDefinition)
    {
        // Hiding only deactivates the tables; items from an earlier explorer stay in the holders
        // until the next explorer update replaces them.
        if (fertilities.itemTable != null)
        {
            fertilities.itemTable.gameObject.deactivate();
            if (fertilitiesLabel != null) fertilitiesLabel.deactivate();
        }
        if (deposits.itemTable != null)
        {
            deposits.itemTable.gameObject.deactivate();
            if (depositsLabel != null) depositsLabel.deactivate();
        }
        if (islands.itemTable != null)
        {
            islands.itemTable.gameObject.deactivate();
            if (islandsLabel != null) islandsLabel.deactivate();
        }
        if (descriptionLabel != null)
        {
            // The task type's name is the key for the item description text.
            descriptionLabel.setLocalizedItemDescriptionText(shipDefinition.shipDefinitionVO.taskType.name);
            descriptionLabel.enabled = true;
        }
    }

    private static bool isExplorer(TaskType taskType)
    {
        // Any task type outside these six values is treated as a non-explorer.
        return taskType == TaskType.EXPLORE_SMALL_SHOP ||
            taskType == TaskType.EXPLORE_SMALL ||
            taskType == TaskType.EXPLORE_MEDIUM_SHOP ||
            taskType == TaskType.EXPLORE_MEDIUM ||
            taskType == TaskType.EXPLORE_LARGE_SHOP ||
            taskType == TaskType.EXPLORE_LARGE;
    }

    private static string getIconName(ShipConstructionEntryGVO shipDefinition)
    {
        // Icon and name both come from the first cost resource, so every entry needs at least one
        // cost.
        return StringUtil.camelCaseToLowerCase(((ItemInputResourceGVO) shipDefinition.costs.getInternalList()[0]).icon);
    }

    private static string getItemNameLocalizationKey(ShipConstructionEntryGVO shipDefinition)
    {
        // The title key is the resource of the same first cost entry that supplies the icon.
        return ((ItemInputResourceGVO) shipDefinition.costs.getInternalList()[0]).resource;
    }
}
