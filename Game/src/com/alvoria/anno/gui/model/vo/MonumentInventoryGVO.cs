/*
 * Record of an item slot on a monument. The string fields start empty rather than null, and
 * targetType starts at TargetType.Invalid until a target is assigned.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class MonumentInventoryGVO : flash.Object{
public global::com.alvoria.anno.building.BuildingVO monument;
public int itemDefinitionId;
public string itemName = string.Empty;
public string itemTargetName = string.Empty;
public global::com.alvoria.anno.item.TargetType targetType = global::com.alvoria.anno.item.TargetType.Invalid;
public flash.Object inventorySlot;
public string inventoryTarget = string.Empty;
public MonumentInventoryGVO() {
}
}
}

#pragma warning restore 109
