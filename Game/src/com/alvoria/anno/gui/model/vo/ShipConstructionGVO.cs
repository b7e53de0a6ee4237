/*
 * Root of the ship construction model: task groups in categories, one of them current. Each
 * group's currentEntry is a category, and each category's currentEntry is a ship entry.
 * getCurrentEntry walks two levels down from currentCategory and returns null if the group or its
 * category is unset.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class ShipConstructionGVO : flash.Object{
public global::com.alvoria.anno.gui.model.vo.ShipConstructionTaskGVO currentCategory;
public mx.collections.ArrayCollection categories = new mx.collections.ArrayCollection(null);
public mx.collections.ArrayList generalSlots = new mx.collections.ArrayList(null);
public mx.collections.ArrayList epicSlots = new mx.collections.ArrayList(null);
public bool creationMode = true;
public string shipName = string.Empty;
public ShipConstructionGVO() {
}
 
public virtual void generateShipName() {
int i = 0;
string txtShip = null;
// Numbering starts at the ship count plus one and counts up past taken names: with 4 ships and the
// name ending in 5 already taken, it settles on 6.
i = flash.Object.@int(com.alvoria.anno.@global.ui.mShipController.mShips_vector.Length + 1);
txtShip = global::com.alvoria.anno.gui.view.LocaManager.getInstance().getText("LAB","Ship");
do {
this.shipName = txtShip + " " + i++;
}
 while(com.alvoria.anno.@global.ui.mShipController.shipNameExists(this.shipName));
}
 
public virtual void addCategory(global::com.alvoria.anno.gui.model.vo.ShipConstructionTaskGVO _category,bool _selected = false) {
this.categories.addItem(_category);
_category.selected = false;
if(flash.Object.AreEqual(this.currentCategory,null)) {
this.currentCategory = _category;
this.currentCategory.selected = true;
}
}
 
public virtual void clear() {
this.categories.removeAll();
this.currentCategory = null;
}
 
public virtual global::com.alvoria.anno.gui.model.vo.ShipConstructionEntryGVO getCurrentEntry() {
if(flash.Object.AreEqual(this.currentCategory,null)) {
return null;
}
if(flash.Object.AreEqual(this.currentCategory.currentEntry,null)) {
return null;
}
return this.currentCategory.currentEntry.currentEntry;
}
}
}
#pragma warning restore 109
