/*
 * Shows one section header in the item producer list. update names the GameObject after the
 * description's sort key, or after its caption when the key is empty, then sets the caption and
 * icon and activates itself.
 */
using AOT.Views.Util;

public class ItemProducerItemSeparatorView : UnityEngine.MonoBehaviour, AOT.Views.IItemView<ItemProducerScreenView.ItemProducerItemSeparatorDescription> {
    public UILabel captionLabel;
    public AOT.Views.Util.IconHolder iconHolder;
    public AOT.Views.Util.ItemController itemController { get; set; }
    public void setup() {}
    public void update(ItemProducerScreenView.ItemProducerItemSeparatorDescription description) {
        gameObject.name = string.IsNullOrEmpty(description.sortKey) ? description.headerCaption : description.sortKey;
        captionLabel.text = description.headerCaption;
        iconHolder.setIcon(description.icon, null);
        this.activate(true, false);
    }
}
