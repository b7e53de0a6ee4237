/*
 * Takes a ListCollectionView of collectible items and returns a ListCollectionView.
 */
using mx.collections;

namespace com.alvoria.anno.shop
{
	public interface ShopItemCollector
	{
		ListCollectionView collectItems(ListCollectionView collectibleItems);
	}
}
