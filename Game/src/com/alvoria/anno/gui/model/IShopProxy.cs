/*
 * PureMVC proxy and notifier for the shop: exposes shop content, places orders and returns a
 * category's items as a ListCollectionView.
 */
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.shop;
using mx.collections;
using PureMVC.Interfaces;

namespace com.alvoria.anno.gui.model
{
	public interface IShopProxy : IProxy, INotifier
	{
		IShopContent shopContent
		{
			get;
		}

		void placeOrder(ShopOrder item);

		ListCollectionView findShopItemsByCategory(ShopCategoryGVO selectedCategory);
	}
}
