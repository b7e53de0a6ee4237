/*
 * Extends the item production order with a ship name and a vector of item ints that starts empty.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class ShipProductionOrderVO : global::com.alvoria.anno.itemproduction.ItemProductionOrderVO{
public string name;
public flash.Vector<int> items = new flash.Vector<int>();
public ShipProductionOrderVO() {
}
}
}
#pragma warning restore 109
