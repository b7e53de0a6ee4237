/*
 * Builds an avatar part from a definition. init copies the definition's fields, mapping name to
 * category and the move values to the move limits, then creates the part's layer objects from its
 * graphics name. x, y and hue are not set by init and start at their defaults.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class AvatarPartGVO : flash.Object{
public int id;
public string displayName;
public int excludeCategoryId;
public string excludeCategoryName;
public string gender;
public int horizontalMoveLimit;
public int verticalMoveLimit;
public int shopItemId;
public string toolTip;
public string visibility;
public bool remove;
public string category;
public int x;
public int y;
public double hue;
public mx.collections.ArrayCollection layers = new mx.collections.ArrayCollection(null);
public AvatarPartGVO() {
}
 
public virtual global::com.alvoria.anno.gui.model.vo.AvatarPartGVO init(global::com.alvoria.anno.avatar.AvatarPartDefinitionVO definition) {
this.displayName = definition.displayName;
this.gender = definition.gender.toString();
this.horizontalMoveLimit = definition.horizontalMoveValue;
this.id = definition.id;
// category must be set before addLayers runs, because addLayers picks the layer ids and extra
// layers from it.
this.category = definition.name;
this.shopItemId = definition.shopItemId;
this.toolTip = definition.toolTip;
this.verticalMoveLimit = definition.verticalMoveValue;
this.visibility = definition.visibility;
this.remove = definition.remove;
this.excludeCategoryId = definition.excludeCategoryId;
this.excludeCategoryName = definition.excludeCategoryName;
this.addLayers(definition);
return this;
}
 
private void addLayers(global::com.alvoria.anno.avatar.AvatarPartDefinitionVO definition) {
this.addLayer(global::com.alvoria.anno.gameobjects.GameSettingsVO.getAvatarCategoryLayerId(this.category),definition.graphics);
// Hair, Hat and Clothes add a _background layer, and Eyes and Eyebrows add a _right layer. For
// example, Eyes with graphics eyes03 gets layers eyes03 and eyes03_right under the ids for Eyes
// and Eyes_right. Other categories get one layer.
switch(flash.Object.EvaluateSwitch<string>(this.category,"Hair","Hat","Clothes","Eyes","Eyebrows"))
{
case 0:
case 1:
case 2:
this.addLayer(global::com.alvoria.anno.gameobjects.GameSettingsVO.getAvatarCategoryLayerId(this.category + "_background"),definition.graphics + "_background");
break;
case 3:
case 4:
this.addLayer(global::com.alvoria.anno.gameobjects.GameSettingsVO.getAvatarCategoryLayerId(this.category + "_right"),definition.graphics + "_right");
break;
}
}
 
private void addLayer(int layerId,string graphicsName) {
global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO layer = null;
layer = new global::com.alvoria.anno.gui.model.vo.AvatarLayerGVO();
layer.orderId = layerId;
layer.graphicsName = graphicsName;
this.layers.addItem(layer);
}
}
}





#pragma warning restore 109
