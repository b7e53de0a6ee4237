/*
 * Groups the ship entries of one category and tracks the current one. addEntry clears each new
 * entry's selected flag, makes the first entry added since construction or clear() current and
 * selected, then refreshes the collection.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class ShipConstructionCategoryGVO : flash.Object{
public int sortID;
public string name;
public flash.Class icon;
public bool selected;
public global::com.alvoria.anno.gui.model.vo.ShipConstructionEntryGVO currentEntry;
public mx.collections.ArrayCollection entries = new mx.collections.ArrayCollection(null);
public ShipConstructionCategoryGVO() {
}
 
public virtual void addEntry(global::com.alvoria.anno.gui.model.vo.ShipConstructionEntryGVO _entry) {
this.entries.addItem(_entry);
_entry.selected = false;
if(flash.Object.AreEqual(this.currentEntry,null)) {
this.currentEntry = _entry;
this.currentEntry.selected = true;
}
this.entries.refresh();
}
 
public virtual void clear() {
this.entries.removeAll();
this.entries.refresh();
this.currentEntry = null;
}
 
/// <summary>
/// Passes an entry only if its production item is producible and its visibleLevel is either empty
/// or names an achievement that has component data in the zone.
/// </summary>
private bool filterIsVisible(global::com.alvoria.anno.gui.model.vo.ShipConstructionEntryGVO shipType) {
return (shipType.productionItemVO.visibleLevel == string.Empty || flash.Object.AreNotEqual(com.alvoria.anno.@global.ui.mComponentController_Zone.getComponentDataForName(global::com.alvoria.anno.components.ComponentTypes.ACHIEVEMENT,shipType.productionItemVO.visibleLevel),null)) && shipType.productionItemVO.producible;
}
}
}
#pragma warning restore 109
