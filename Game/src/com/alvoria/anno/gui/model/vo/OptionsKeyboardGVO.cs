/*
 * Builds the fixed list of seven keyboard bindings. Each has a description key plus one or two
 * arrays of key names, with ids counted from 0 in the order added.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class OptionsKeyboardGVO : flash.Object{
public mx.collections.ArrayCollection entries = new mx.collections.ArrayCollection(null);
public OptionsKeyboardGVO() {
int index = 0;
index = 0;
this.entries.addItem(new global::com.alvoria.anno.gui.model.vo.OptionsKeyboardEntryGVO(index++,new flash.Array {this.key("KeyZoomIn")},null,"DescZoomIn"));
this.entries.addItem(new global::com.alvoria.anno.gui.model.vo.OptionsKeyboardEntryGVO(index++,new flash.Array {this.key("KeyZoomOut")},null,"DescZoomOut"));
// A second array marks a span: Ctrl+0 to Ctrl+9 stores positions and 0 to 9 recalls them, and
// these two entries get ids 2 and 3.
this.entries.addItem(new global::com.alvoria.anno.gui.model.vo.OptionsKeyboardEntryGVO(index++,new flash.Array {this.key("KeyCtrl"),this.key("Key0")},new flash.Array {this.key("KeyCtrl"),this.key("Key9")},"DescStorePosition"));
this.entries.addItem(new global::com.alvoria.anno.gui.model.vo.OptionsKeyboardEntryGVO(index++,new flash.Array {this.key("Key0")},new flash.Array {this.key("Key9")},"DescRecallPosition"));
this.entries.addItem(new global::com.alvoria.anno.gui.model.vo.OptionsKeyboardEntryGVO(index++,new flash.Array {this.key("KeyRotateBuilding")},null,"DescRotateBuilding"));
this.entries.addItem(new global::com.alvoria.anno.gui.model.vo.OptionsKeyboardEntryGVO(index++,new flash.Array {this.key("KeyTransparencyMode")},null,"DescTransparencyMode"));
this.entries.addItem(new global::com.alvoria.anno.gui.model.vo.OptionsKeyboardEntryGVO(index++,new flash.Array {this.key("KeyWayCalculations")},null,"DescWayCalculations"));
}
 
/// <summary>
/// Wraps a key name in a key object; every call here passes only the name, so icon stays null.
/// </summary>
private global::com.alvoria.anno.gui.model.vo.OptionsKeyboardKeyGVO key(string key,global::flash.Class icon = null) {
return new global::com.alvoria.anno.gui.model.vo.OptionsKeyboardKeyGVO(key,icon);
}
}
}
#pragma warning restore 109
