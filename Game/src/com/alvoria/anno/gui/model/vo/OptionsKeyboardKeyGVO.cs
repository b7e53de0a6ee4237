/*
 * Pairs a key name with an optional icon class that defaults to null.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class OptionsKeyboardKeyGVO : flash.Object{
public string key;
public flash.Class icon;
public OptionsKeyboardKeyGVO(string _key,flash.Class _icon = null) {
this.key = _key;
this.icon = _icon;
}
}
}
#pragma warning restore 109
