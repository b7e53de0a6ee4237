/*
 * Record of one good's production statistics; selected is a property over a private field and only
 * stores the value.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class GoodStatisticGVO : flash.Object{
private bool _selected;
public int id;
public string resource;
public double expectedAmount;
public double consumedAmount;
public double maxProduction;
public double lastProduction;
public GoodStatisticGVO() {
}
public bool selected{
get{
return this._selected;
}
set{
this._selected = value;
}
}
}
}
#pragma warning restore 109
