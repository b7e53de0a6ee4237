#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
/// <summary>
/// One drawable layer of an avatar part. Its graphic name follows the alternateHair state.
/// </summary>
public class AvatarLayerGVO : flash.Object{
private string _originalName;
private string _graphicsName;
private bool _alternateHair;
public int orderId;
public int x;
public int y;
public double hue;
public string graphicsName{
get{
return this._graphicsName;
}
// Setting the name also resets the base name and reapplies the current hat state. If alternateHair
// is true, assigning "hair01" stores "hair01_hatversion".
set{
this._graphicsName = value;
this._originalName = value;
this.alternateHair = this._alternateHair;
}
}
public bool alternateHair{
get{
return this._alternateHair;
}
set{
this._alternateHair = value;
if(value) {
this._graphicsName = this._originalName + "_hatversion";
}
 else {
this._graphicsName = this._originalName;
}
}
}
public AvatarLayerGVO() {
}
 
public virtual global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO clone() {
// graphicsName is set from the base name before alternateHair, so the clone
// reapplies the current hat state to the same base name.
return new global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO {orderId = this.orderId,graphicsName = this._originalName,alternateHair = this.alternateHair};
}
}
}
#pragma warning restore 109
