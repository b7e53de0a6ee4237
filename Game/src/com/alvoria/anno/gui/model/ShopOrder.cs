using com.alvoria.anno.gui.model.vo;

namespace com.alvoria.anno.gui.model
{
    /// <summary>
    /// A purchase the player asks the shop for: which item and how many.
    /// </summary>
    public class ShopOrder
    {
        public readonly ShopItemGVO item;
        public readonly int quantity;

        public ShopOrder(ShopItemGVO item, int quantity)
        {
            this.item = item;
            this.quantity = quantity;
        }
    }
}
