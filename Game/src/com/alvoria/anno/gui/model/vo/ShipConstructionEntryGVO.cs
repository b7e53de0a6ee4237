/*
 * Holds one buildable ship option: its definition data, production item, task category name and
 * lists of costs, islands, fertilities and deposits. The constructor only links the entry to its
 * ShipConstructionGVO; the other references start null and the lists start empty.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class ShipConstructionEntryGVO : flash.Object{
public global::com.alvoria.anno.gui.view.game.vo.ShipDefinitionGVO shipDefinitionGVO;
public global::com.alvoria.anno.ship.ShipDefinitionVO shipDefinitionVO;
public global::com.alvoria.anno.gui.model.vo.ShipConstructionGVO shipConstructionGVO;
public global::com.alvoria.anno.itemproduction.ProductionItemVO productionItemVO;
public string taskCategory;
public bool selected;
public mx.collections.ArrayList costs = new mx.collections.ArrayList(null);
public mx.collections.ArrayCollection islands = new mx.collections.ArrayCollection(null);
public mx.collections.ArrayCollection fertilities = new mx.collections.ArrayCollection(null);
public mx.collections.ArrayCollection deposits = new mx.collections.ArrayCollection(null);
public ShipConstructionEntryGVO(global::com.alvoria.anno.gui.model.vo.ShipConstructionGVO _shipConstructionGVO) {
this.shipConstructionGVO = _shipConstructionGVO;
}
}
}
#pragma warning restore 109
