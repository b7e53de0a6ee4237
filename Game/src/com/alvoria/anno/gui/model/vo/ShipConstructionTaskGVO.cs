/*
 * Holds the ship categories of one task group and tracks the current one. addEntry always clears
 * the new entry's selected flag. It makes the entry current only when _selected is true and none
 * is current yet, so adding without _selected leaves currentEntry null.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class ShipConstructionTaskGVO : flash.Object{
public string name;
public bool selected;
public global::com.alvoria.anno.gui.model.vo.ShipConstructionCategoryGVO currentEntry;
public mx.collections.ArrayCollection entries = new mx.collections.ArrayCollection(null);
public ShipConstructionTaskGVO() {
}
 
public virtual void addEntry(global::com.alvoria.anno.gui.model.vo.ShipConstructionCategoryGVO _entry,bool _selected = false) {
this.entries.addItem(_entry);
_entry.selected = false;
if(flash.Object.AreEqual(this.currentEntry,null) && _selected) {
this.currentEntry = _entry;
this.currentEntry.selected = _selected;
}
this.entries.refresh();
}
 
public virtual void clear() {
this.entries.removeAll();
this.entries.refresh();
this.currentEntry = null;
}
 
/// <summary>
/// Applies the same test as ShipConstructionCategoryGVO, but on the category's current entry, so
/// that entry must be set.
/// </summary>
private bool filterIsVisible(global::com.alvoria.anno.gui.model.vo.ShipConstructionCategoryGVO shipType) {
return (shipType.currentEntry.productionItemVO.visibleLevel == string.Empty || flash.Object.AreNotEqual(com.alvoria.anno.@global.ui.mComponentController_Zone.getComponentDataForName(global::com.alvoria.anno.components.ComponentTypes.ACHIEVEMENT,shipType.currentEntry.productionItemVO.visibleLevel),null)) && shipType.currentEntry.productionItemVO.producible;
}
}
}
#pragma warning restore 109
