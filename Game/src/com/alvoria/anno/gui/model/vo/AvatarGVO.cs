/*
 * Models an avatar as applied parts keyed by category, plus a flat list of layer copies sorted by
 * orderId. applyPart swaps the part for a category and replaces the listed layers slot by slot,
 * using a map from orderId to the layer currently shown. It then adjusts the hair layers for a hat
 * and re-sorts. The move and colorize methods change the applied part and push its x, y or hue
 * onto the shown copies found through that map. preApplyPart and reset keep a stack of replaced
 * parts for undoing previews.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class AvatarGVO : flash.Object{
private mx.collections.Sort _layerSort;
public string playerName;
public string title;
public global::com.alvoria.anno.avatar.AvatarGender gender;
public mx.collections.ArrayCollection layers = new mx.collections.ArrayCollection(null);
public mx.collections.ArrayList parts = new mx.collections.ArrayList(null);
/// <summary>
/// Maps each orderId to the layer copy now in layers, so there is at most one layer per orderId;
/// moves, colors and hair fixes reach the shown copy through it.
/// </summary>
private flash.utils.Dictionary _map_layerId_layer = new flash.utils.Dictionary();
private mx.collections.ArrayCollection _partsForReset = new mx.collections.ArrayCollection(null);
private flash.utils.Dictionary _appliedParts = new flash.utils.Dictionary();
public AvatarGVO() {
this._layerSort = new mx.collections.Sort();
// SortField(orderId, false, false) sorts ascending, so the layers view is ordered by orderId after
// each refresh().
this._layerSort.@fields = new flash.Array {new mx.collections.SortField("orderId",false,false)};
this.layers.@sort = this._layerSort;
}
 
public virtual void applyPart(global::com.alvoria.anno.gui.model.vo.AvatarPartGVO part) {
global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO layer = null;
// The entry is deleted first and re-added only when the part is not a remove part, so a remove
// part leaves its category empty.
if(flash.Object.@bool(this._appliedParts[part.category])) {
flash.Object.delete(this._appliedParts,part.category);
}
if(!part.remove) {
this._appliedParts[part.category] = part;
}
if(part.category == "Title") {
this.title = part.displayName;
}
{
var layerEnumerator = flash.Object.GetForEachEnumerator(part.layers);
while(flash.Object.GetValueFromEnumerator(ref layerEnumerator, ref layer)){
// The clone takes orderId, the base graphics name and the hair state but not x, y or hue, so a
// reapplied part shows at offset 0 and hue 0 even if it was moved before.
layer = layer.clone();
// Only orderIds carried by the incoming part are cleared, so a remove part clears exactly the
// slots its layers name.
if(flash.Object.@bool(this._map_layerId_layer[layer.orderId])) {
this.layers.removeItemAt(this.layers.getItemIndex(this._map_layerId_layer[layer.orderId]));
flash.Object.delete(this._map_layerId_layer,layer.orderId);
}
if(!part.remove) {
this.layers.addItem(layer);
this._map_layerId_layer[layer.orderId] = layer;
}
}
}
// This runs after the layers change, so hair copies added just now get the hat flag; refresh()
// then re-sorts the view.
this.resolveSpecialCases();
this.layers.refresh();
}
 
private void resolveSpecialCases() {
bool hatAvailable = false;
global::com.alvoria.anno.gui.model.vo.AvatarPartGVO hair = null;
global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO hairLayer = null;
// This is true only when both Hat and Hair are applied. For example, applying a Hat over hair
// graphics hair01 switches the shown copy to hair01_hatversion, and removing the hat switches it
// back.
hatAvailable = flash.Object.AreNotEqual(this._appliedParts["Hat"],null) && flash.Object.AreNotEqual(this._appliedParts["Hair"],null);
hair = this._appliedParts["Hair"] as global::com.alvoria.anno.gui.model.vo.AvatarPartGVO;
if(!flash.Object.@bool(hair)) {
return ;
}
{
var hairLayerEnumerator = flash.Object.GetForEachEnumerator(hair.layers);
while(flash.Object.GetValueFromEnumerator(ref hairLayerEnumerator, ref hairLayer)){
(this._map_layerId_layer[hairLayer.orderId] as global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO).alternateHair = hatAvailable;
}
}
}
 
/// <summary>
/// Remembers the part currently applied in this category so reset() can put it back later, as for a
/// preview. Calling it twice on one category stores both earlier parts, and reset() applies them in
/// reverse order, so the oldest one ends up applied.
/// </summary>
public virtual void preApplyPart(global::com.alvoria.anno.gui.model.vo.AvatarPartGVO part) {
// If nothing is applied in the category, nothing is stored, so reset() leaves the previewed part
// in place.
if(flash.Object.@bool(this._appliedParts[part.category])) {
this._partsForReset.addItem(this._appliedParts[part.category]);
}
this.applyPart(part);
}
 
/// <summary>
/// Re-applies the remembered parts in reverse of the order they were stored, then forgets them.
/// </summary>
public virtual void reset() {
global::com.alvoria.anno.gui.model.vo.AvatarPartGVO part = null;
{
for(int i = this._partsForReset.length - 1; i >= 0; i--) {
part = this._partsForReset.getItemAt(i) as global::com.alvoria.anno.gui.model.vo.AvatarPartGVO;
this.applyPart(part);
}
}
this._partsForReset.removeAll();
}
 
public virtual void movePartLeft(string category) {
global::com.alvoria.anno.gui.model.vo.AvatarPartGVO part = null;
part = this._appliedParts[category] as global::com.alvoria.anno.gui.model.vo.AvatarPartGVO;
if(!flash.Object.@bool(part)) {
return ;
}
// x stays between minus and plus horizontalMoveLimit, one step per call: with a limit of 3, x runs
// from -3 to 3 and further calls do nothing.
if(part.x > part.horizontalMoveLimit * -1) {
part.x--;
this.updateLayers(part.layers,part.x,part.y);
}
}
 
public virtual void movePartRight(string category) {
global::com.alvoria.anno.gui.model.vo.AvatarPartGVO part = null;
part = this._appliedParts[category] as global::com.alvoria.anno.gui.model.vo.AvatarPartGVO;
if(!flash.Object.@bool(part)) {
return ;
}
if(part.x < part.horizontalMoveLimit) {
part.x++;
this.updateLayers(part.layers,part.x,part.y);
}
}
 
public virtual void movePartUp(string category) {
global::com.alvoria.anno.gui.model.vo.AvatarPartGVO part = null;
part = this._appliedParts[category] as global::com.alvoria.anno.gui.model.vo.AvatarPartGVO;
if(!flash.Object.@bool(part)) {
return ;
}
if(part.y > part.verticalMoveLimit * -1) {
part.y--;
this.updateLayers(part.layers,part.x,part.y);
}
}
 
public virtual void movePartDown(string category) {
global::com.alvoria.anno.gui.model.vo.AvatarPartGVO part = null;
part = this._appliedParts[category] as global::com.alvoria.anno.gui.model.vo.AvatarPartGVO;
if(!flash.Object.@bool(part)) {
return ;
}
if(part.y < part.verticalMoveLimit) {
part.y++;
this.updateLayers(part.layers,part.x,part.y);
}
}
 
public virtual void colorizePart(string category,double hueValue) {
global::com.alvoria.anno.gui.model.vo.AvatarPartGVO part = null;
global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO partLayer = null;
global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO globLayer = null;
part = this._appliedParts[category] as global::com.alvoria.anno.gui.model.vo.AvatarPartGVO;
if(!flash.Object.@bool(part)) {
return ;
}
// The hue is also kept on the part itself; shown copies missing from the map are skipped.
part.hue = hueValue;
{
var partLayerEnumerator = flash.Object.GetForEachEnumerator(part.layers);
while(flash.Object.GetValueFromEnumerator(ref partLayerEnumerator, ref partLayer)){
globLayer = this._map_layerId_layer[partLayer.orderId] as global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO;
if(flash.Object.@bool(globLayer)) {
globLayer.hue = hueValue;
}
}
}
}
 
private void updateLayers(mx.collections.ArrayCollection layers,int x,int y) {
global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO partLayer = null;
global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO globLayer = null;
{
var partLayerEnumerator = flash.Object.GetForEachEnumerator(layers);
while(flash.Object.GetValueFromEnumerator(ref partLayerEnumerator, ref partLayer)){
globLayer = this._map_layerId_layer[partLayer.orderId] as global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO;
// Cases 0 and 1 match the two layer ids passed, Eyes_right then Eyebrows_right, and get x negated
// so the right-side layer mirrors the left. With part.x = -2 they sit at x = 2 while case 2 layers
// sit at -2; y is not mirrored.
switch(flash.Object.EvaluateSwitch<int>(partLayer.orderId,global::com.alvoria.anno.gameobjects.GameSettingsVO.getAvatarCategoryLayerId("Eyes_right"),global::com.alvoria.anno.gameobjects.GameSettingsVO.getAvatarCategoryLayerId("Eyebrows_right")))
{
case 0:
case 1:
globLayer.x = -x;
globLayer.y = y;
break;
case 2:
globLayer.x = x;
globLayer.y = y;
break;
}
}
}
}
 
public flash.utils.Dictionary appliedParts {
get{
// Returns the live dictionary, so changes made through it alter this avatar's applied parts.
return this._appliedParts;
}
}
}
}



#pragma warning restore 109
