/*
 * Plain record of one good's consumption figures: price, total price, current and maximum
 * consumption, and a resource name.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class GoodConsumptionStatisticGVO : flash.Object{
public int goodId;
public double price;
public double totalPrice;
public double currentConsumption;
public double maxConsumption;
public string resource;
public GoodConsumptionStatisticGVO() {
}
}
}
#pragma warning restore 109
