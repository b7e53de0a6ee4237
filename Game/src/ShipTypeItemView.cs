/*
 * Shows one ship construction task as a list item. update sets the icon from the task name, the
 * optional title from its ship data's task category, and the optional description from a randomly
 * chosen entry of the current category. Selecting the item passes the stored task to the parent
 * ShipBuilderView.
 */
using System;
using AOT.Views;
using UnityEngine;
using AOT.Views.Util;
using com.alvoria.anno.gui.model.vo;
using RalroTix;

public class ShipTypeItemView : MonoBehaviour, IItemView<ShipConstructionTaskGVO>
{
    public IconHolder iconHolder;
    public UILabel titleLabel;
    public UILabel descriptionLabel;

    private ShipConstructionTaskGVO mDescription;


    public ItemController itemController { get; set; }

    public void setup()
    {
    }

    /// <summary>
    /// Labels are optional; the icon holder is required.
    /// </summary>
    public void update(ShipConstructionTaskGVO description)
    {
        this.mDescription = description;

        var entry = description.safeShipData();
        this.iconHolder.setIcon(description.name);

        if (this.titleLabel != null)
        {
            this.titleLabel.text = entry.taskCategory;
        }

        if (this.descriptionLabel != null)
        {
            this.setDescriptionToRandomCategoryMoodText(description);
        }
    }

    private void setDescriptionToRandomCategoryMoodText(ShipConstructionTaskGVO description)
    {
        var category = description.safeCurrentEntry();
        var entryLength = category.entries.Length;
        // Rounding and the modulo keep the index within 0 to length minus 1 with equal odds.
        // Example: with 3 entries, random 0.9 gives 2.7, which rounds to 3 and wraps to 0; random
        // 0.05 gives 0.15, which rounds to 0. Index 0 thus gets the lowest and highest sixth, one
        // third in all.
        int index = (int)flash.Math.round(flash.Math.random() * entryLength) % entryLength;
        var entryData = (ShipConstructionEntryGVO)category.entries.getItemAt(index);
        var moodType = entryData.shipDefinitionVO.taskType.name;
        this.descriptionLabel.text = moodType.asLocalizedMoodItemText();
    }

    public void select()
    {
        this.itemController.getParent<ShipBuilderView>().selectType(this.mDescription);
    }
}
