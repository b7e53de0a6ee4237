/*
 * Record linking a good to a monument, with cost, amount, total and quantity; timerOn starts true.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class MonumentGoodGVO : flash.Object{
public global::com.alvoria.anno.good.GoodVO good;
public global::com.alvoria.anno.building.BuildingVO monument;
public int cost;
public double amount;
public double total;
public double quantity;
public bool timerOn = true;
public MonumentGoodGVO() {
}
}
}
#pragma warning restore 109
