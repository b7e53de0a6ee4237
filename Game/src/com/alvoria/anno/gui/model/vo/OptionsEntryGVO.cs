/*
 * One options setting with a value in a range, a default and a stored copy: store() snapshots
 * value, recall() restores it and reset() returns to the default.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class OptionsEntryGVO : flash.Object{
public int id;
public string text;
public double minimum;
public double maximum;
public bool enabled;
public flash.Array icons;
public double value;
public double defaultValue;
private double storeValue;
public OptionsEntryGVO(int _id,string _text,double _value = 0,double _defaultValue = 0,double _minimum = 0,double _maximum = 1,flash.Array _icons = null,bool _enabled = true) {
this.id = _id;
this.text = _text;
this.value = _value;
this.defaultValue = _defaultValue;
this.minimum = _minimum;
this.maximum = _maximum;
this.enabled = _enabled;
this.icons = _icons;
}
/// <summary>
/// A 0 to 1 range, which is the constructor default, marks a switch; a 0 to 100 range would not.
/// </summary>
public bool isSwitch{
get{
return flash.Object.AreEqual(this.minimum,0d) && flash.Object.AreEqual(this.maximum,1d);
}
}
 
public virtual void reset() {
this.value = this.defaultValue;
}
 
public virtual void store() {
this.storeValue = this.value;
}
 
public virtual void recall() {
this.value = this.storeValue;
}
/// <summary>
/// storeValue starts at 0, so before the first store() any nonzero value counts as dirty.
/// </summary>
public bool dirty{
get{
return !(this.storeValue == this.value);
}
}
public bool differsFromDefault{
get{
return !(this.defaultValue == this.value);
}
}
}
}
#pragma warning restore 109
