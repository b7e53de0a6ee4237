using com.alvoria.anno.shop;
using mx.collections;

namespace com.alvoria.anno.gui.model.vo
{
    /// <summary>
    /// Makes the collector that picks a shop category's items out of the whole shop: an item
    /// belongs to every category its categories map names, with its sort id as the value.
    /// </summary>
    public class CategoryShopItemCollectorFactory
    {
        private readonly ShopCategoryGVO mCategory;

        public CategoryShopItemCollectorFactory(ShopCategoryGVO category)
        {
            mCategory = category;
        }

        public ShopItemCollector createItemCollector()
        {
            return new CategoryShopItemCollector(mCategory == null ? null : mCategory.name);
        }

        /// <summary>
        /// Keeps the items in the order they come; sorting is left to the caller.
        /// </summary>
        private class CategoryShopItemCollector : ShopItemCollector
        {
            private readonly string mCategoryName;

            public CategoryShopItemCollector(string categoryName)
            {
                mCategoryName = categoryName;
            }

            public ListCollectionView collectItems(ListCollectionView collectibleItems)
            {
                ArrayCollection collected = new ArrayCollection();
                if (collectibleItems == null || mCategoryName == null)
                {
                    return collected;
                }
                foreach (object entry in collectibleItems.getInternalList())
                {
                    ShopItemGVO item = entry as ShopItemGVO;
                    if (item != null && item.categories.hasOwnProperty(mCategoryName))
                    {
                        collected.addItem(item);
                    }
                }
                return collected;
            }
        }
    }
}
