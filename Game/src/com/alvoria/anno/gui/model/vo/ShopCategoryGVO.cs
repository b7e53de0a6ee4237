using com.alvoria.anno.shop;
using flash;
using mx.collections;
using System.Collections.Generic;
using RalroTix;
namespace com.alvoria.anno.gui.model.vo
{
    /// ShopCategoryGVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class ShopCategoryGVO : global::flash.Object
    {
        public string name;

        public ShopCategoryType type;
        
        public int sortIndex;
        
        public IList subCategories = new ArrayList();
        
        public IList tmpOverlays = new ArrayList();

        /// <summary>
        /// Overlay id by position; a later overlay at the same position replaces the earlier one.
        /// </summary>
        public flash.utils.Dictionary overlays = new flash.utils.Dictionary();

        /* return all items of the category in sorted order */
        public System.Collections.IList getSortedItems()
        {
            // Every item must have an entry for this category name, or the ordering gets null
            // keys.
            System.Func<object, object> idSelector = obj => ((ShopItemGVO)obj).categories[name];
            List<object> items = getItems().orderBy( idSelector, Comparers.OBJECT ).toList();
            //filter items with no quantity to sell
            for (int i = 0; i < items.Count; i++)
            {
                ShopItemGVO item = items[i] as ShopItemGVO;
                if (!ShopItemGVO.hasItemsLeft(item))
                {
                    items.RemoveAt(i);
                    // Steps back one so the element that moved into the removed slot is checked
                    // too.
                    i--;
                }
            }
            
            return items;
        }

        private List<object> getItems()
        {
            return shopProxy.findShopItemsByCategory(this).getInternalList();
        }

        /// <summary>
        /// Fetched from the facade on every access.
        /// </summary>
        private static ShopProxy shopProxy 
            { get { return (ShopProxy) ApplicationFacade.instance.retrieveProxy( "ShopProxy" ); } }

        /*indicates if there is at least one item in shop category to sell */
        public bool hasItems()
        {
            List<object> items = getItems();
            if (items.count() > 0)
            {
                for (int i = 0; i < items.count(); i++)
                {
                    ShopItemGVO item = items[i] as ShopItemGVO;
                    if (ShopItemGVO.hasItemsLeft(item))
                        return true;
                }
            }
            return false;
        }

        public virtual bool isSubCategory()
        {
            return Object.AreEqual(type, ShopCategoryType.SUBCATEGORY);
        }

        public override string toString()
        {
            return "ShopCategoryGVO{" +
                   "name=" + Object.@string(name) +
                   ",type=" + Object.String(type) +
                   "}";
        }
    }
}
