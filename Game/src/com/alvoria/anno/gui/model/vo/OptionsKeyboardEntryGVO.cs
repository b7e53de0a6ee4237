/*
 * Maps one keyboard binding to a description. keysFrom is always wrapped in a collection, while
 * keysTo stays null when no array is given, as for a single key combination.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class OptionsKeyboardEntryGVO : flash.Object{
public int id;
public mx.collections.ArrayCollection keysFrom;
public mx.collections.ArrayCollection keysTo;
public string description;
public OptionsKeyboardEntryGVO(int _id,flash.Array _keysFrom,flash.Array _keysTo,string _description) {
this.id = _id;
this.keysFrom = new mx.collections.ArrayCollection(_keysFrom);
if(flash.Object.AreNotEqual(_keysTo,null)) {
this.keysTo = new mx.collections.ArrayCollection(_keysTo);
}
this.description = _description;
}
}
}
#pragma warning restore 109
