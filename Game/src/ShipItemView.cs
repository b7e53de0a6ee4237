/*
 * Shows one ship item slot: an icon with its effect text, or an empty-slot label when no icon is
 * given.
 */
using System;

using AOT.Views;
using AOT.Views.Util;

using com.alvoria.util;

using RalroTix.Util;

using UnityEngine;

using Object = System.Object;

public class ShipItemDescription
{
    public Prefab icon;
    public string effect;
    public bool isCrew;
}

public class ShipItemView : MonoBehaviour, IItemView<ShipItemDescription> {
    public UILabel effectLabel;
    public IconHolder iconHolder;

    #region IItemView Implementation

    public ItemController itemController { get; set; }

    /// <summary>
    /// Nothing to prepare; present only to satisfy IItemView.
    /// </summary>
    public void setup(){
    }
    /// <summary>
    /// Crew descriptions rename the GameObject to a fixed name. The view is activated in both
    /// branches, so an empty slot still appears with its placeholder text.
    /// </summary>
    public void update(ShipItemDescription description){
        if (description.isCrew)
        {
            name = "z_CrewItem(Clone)";
        }
        if (description.icon != null)
        {
            iconHolder.icon.SetActive(true);
            iconHolder.setIcon(description.icon);
            setEffect(description.effect);
        }
        else
        {
            showNoIcon();
        }
        this.activate();
    }

    public void showNoIcon()
    {
        iconHolder.icon.SetActive(false);
        effectLabel.setLocalizedLabelText("emptyShipItemSlot");
    }

    private void setEffect(string effect)
    {
        effectLabel.text = effect;
    }

    #endregion
}
