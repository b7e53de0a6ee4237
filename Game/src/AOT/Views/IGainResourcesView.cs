/*
 * A view told about resource gains from one of three sources: an inventory item, a quest or a shop
 * item.
 */
using PureMVC.Patterns;

using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;

namespace AOT.Views
{
    public interface IGainResourcesView
    {
        void onGainFromInventory(ItemGVO item);
        void onGainFromQuest(QuestGVO quest);
        void onGainFromShop(ShopItemGVO shopItem);
    }
}
