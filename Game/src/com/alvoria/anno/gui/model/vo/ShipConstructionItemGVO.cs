#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
/// <summary>
/// A ship item slot. An epic slot starts locked unless it holds an item.
/// </summary>
public class ShipConstructionItemGVO : flash.Object{
public bool locked = true;
public com.alvoria.anno.gui.view.game.vo.ItemGVO itemGVO;
public bool epic;
public bool selected;
public ShipConstructionItemGVO(global::com.alvoria.anno.gui.view.game.vo.ItemGVO _itemGVO = null,bool _epic = false) {
// With no item given, an empty item is created. Otherwise the item passed in
// is used.
this.itemGVO = flash.Object.AreEqual(_itemGVO,null) ? new global::com.alvoria.anno.gui.view.game.vo.ItemGVO(true) : _itemGVO;
this.epic = _epic;
if(!this.itemGVO.empty || !this.epic) {
this.locked = false;
}
}
}
}

#pragma warning restore 109
