/*
 * Fills a purchase confirmation prompt from an item producer view (name, amount, icon and total
 * cost) and shows or hides it through the expander.
 */
using AOT.Views.Util;
using RalroTix;
using UnityEngine;

public class PurchasePromptView : UiViewBehaviour
{
    public UILabel        costLabel;
    public ExpanderCollapser expander;
    public UILabel        purchaseItemAmountLabel;
    public IconHolder     purchaseItemIcon;
    public UILabel        purchaseItemNameLabel;

    public void setItems(ItemProducerItemView item)
    {
        if (item == null || item.buyCosts == null)
            return;

        purchaseItemNameLabel.text = item.nameLabel.text;
        purchaseItemAmountLabel.text = E.toString(item.amount);
        purchaseItemIcon.setIcon(item.shopIcon.icon);
        // The total is unit cost times amount, so 3 items at 20 each show 60.
        costLabel.setCostText(item.buyCosts.amount * item.amount,item.buyCosts.type.ordinal);
    }

    public override void show()
    {
        expander.expand();
    }

    public override void hide()
    {
        expander.collapse();
    }
}
