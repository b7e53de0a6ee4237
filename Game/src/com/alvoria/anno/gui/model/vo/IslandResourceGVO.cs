/*
 * Pairs a deposit count with an icon name, both given to the constructor.
 */
#pragma warning disable 109
namespace com.alvoria.anno.gui.model.vo {
public class IslandResourceGVO : flash.Object{
public int numDeposits;
public string iconName;
public IslandResourceGVO(int _numDeposits,string _iconName) {
this.numDeposits = _numDeposits;
this.iconName = _iconName;
}
}
}
#pragma warning restore 109
