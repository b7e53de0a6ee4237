/*
 * Shows one ship size in a construction list. update copies a ShipConstructionEntryGVO into the
 * title, capacity, slot count, production time, quality tint and icon, skipping any label that is
 * not assigned. select passes the stored entry to the parent ShipBuilderView. setup must run
 * before update, because update reads the quality color table filled in setup.
 */
using AOT.Views;
using AOT.Views.Util;
using RalroTix;
using UnityEngine;

public class ShipSizeItemView : MonoBehaviour, IItemView<com.alvoria.anno.gui.model.vo.ShipConstructionEntryGVO> {
    public IconHolder iconHolder;
    public UILabel titleLabel;
    public UILabel capacityLabel;
    public UILabel slotsLabel;
    public UILabel productionTimeLabel;
    public UISpriteBase qualityIndicator;

    public ExpanderCollapser popup;

    private Color[] mQualityColors;

    public ItemController itemController {get; set;}

    public com.alvoria.anno.gui.model.vo.ShipConstructionEntryGVO description {get; private set;}

    public void setup() {
        // A palette indexed by item quality ordinal.
        mQualityColors = AotGlobals.tintColors.tintColors;
    }

    public void update(com.alvoria.anno.gui.model.vo.ShipConstructionEntryGVO description) {
        this.description = description;

        com.alvoria.anno.ship.ShipDefinitionVO shipDefinitionVO = description.shipDefinitionVO;
        if (titleLabel != null) {
            titleLabel.setLocalizedItemText(shipDefinitionVO.name);
        }

        if (capacityLabel != null) {
            capacityLabel.setGoodsText(shipDefinitionVO.capacity);
        }

        if (slotsLabel != null) {
            slotsLabel.text = E.toString(shipDefinitionVO.generalSlots);
        }

        if (productionTimeLabel != null) {
            // Multiplied by 1000 before formatting, so 60 becomes 60000.
            productionTimeLabel.setLocalizedTimeText(description.productionItemVO.productionTime * 1000);
        }

        flash.Vector<com.alvoria.anno.item.ItemDescriptionVO> itemDescriptions = description.productionItemVO.itemDescriptions;
        // Only the first item description's quality sets the tint; with no descriptions the
        // indicator keeps its previous color.
        if (qualityIndicator != null && itemDescriptions.Length > 0) {
            qualityIndicator.color = mQualityColors[ itemDescriptions[0].itemQuality.ordinal];
        }

        // The icon is replaced by the size-name icon only when the holder already shows one.
        if (iconHolder.icon != null) {
            iconHolder.setIcon(shipDefinitionVO.size.name);
        }
    }

    public void select() {
        itemController.getParent<ShipBuilderView>().selectSize(description);
    }
}
