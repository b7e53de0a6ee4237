/*
 * Pairs an income description with its amount, both given to the constructor.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class IncomeProviderGVO : flash.Object{
public string description;
public double amount;
public IncomeProviderGVO(string _description,double _amount) {
this.description = _description;
this.amount = _amount;
}
}
}
#pragma warning restore 109
