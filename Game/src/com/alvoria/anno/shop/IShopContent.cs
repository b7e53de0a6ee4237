/*
 * Shop content: coins as a double, hard currency as an int, three list views for categories, items
 * and banners, and settable goods and player objects.
 */
using com.alvoria.anno.good;
using com.alvoria.anno.player;
using mx.collections;

namespace com.alvoria.anno.shop
{
	public interface IShopContent
	{
		double coinsBalance
		{
			get;
		}

		int hardCurrencyBalance
		{
			get;
		}

		ListCollectionView itemCategories
		{
			get;
		}

		ListCollectionView shopItemList
		{
			get;
		}

		ListCollectionView bannerList
		{
			get;
		}

		GoodsContainerVO goodsContainerVO
		{
			get;
			set;
		}

		PlayerVO playerVO
		{
			get;
			set;
		}
	}
}
