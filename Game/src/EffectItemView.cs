/*
 * Shows an item's effect text and icon in a list entry; setup does nothing, and update does all
 * the work.
 */
using System;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.util;
using UnityEngine;

public class EffectItemView : MonoBehaviour, IItemView<ItemGVO>
{
    #region Public variables

    public UILabel effectLabel;
    public IconHolder icon;
    #endregion

    #region Properties

    public ItemController itemController { get; set; }

    #endregion

    #region Main methods

    public void setup()
    {

    }

    public void update(ItemGVO description)
    {
        effectLabel.text = ItemEffectGatherer.getEffectText(description);
        // Empty effect text returns before the icon is set, which leaves the previous icon in
        // place.
        if (effectLabel.text == string.Empty)
        {
            return;
        }

        // Capitalizes only the first character, e.g. "adds 5 wood" becomes "Adds 5 wood".
        char[] letters = effectLabel.text.ToCharArray();
        letters[0]= char.ToUpperInvariant(letters[0]);
        effectLabel.text = new string(letters);

        string iconName = null;

        iconName = ItemEffectGatherer.getEffectIconName(description);

        // For AddGood items with content, the effect icon name is converted from camel case to
        // lower case; without an effect icon, the item's own icon is used.
        if ("AddGood" == description.name && description.content != null)
        {
            iconName = StringUtil.camelCaseToLowerCase(iconName);
        }
        if (iconName == null)
        {
            iconName = StringUtil.camelCaseToLowerCase(description.iconName());
        }
        icon.setIcon(iconName, null, setFallbackIcon);
    }

    /// <summary>
    /// Runs when loading the chosen icon fails, and shows the "xp" icon instead.
    /// </summary>
    private void setFallbackIcon(string errorString)
    {
        icon.setIcon("xp", null);
    }
    #endregion
}
