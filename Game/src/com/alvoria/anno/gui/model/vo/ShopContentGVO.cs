/*
 * Builds and serves the shop's content model. initFromVO clears a per-category cache and rebuilds
 * the category, item and banner collections from a ShopContentVO. findShopItemsByCategory then
 * filters the items through a category collector, sorts the result by each item's rank in that
 * category and caches the view under the category name. Every path that hands out items first
 * recomputes affordability from the goods container and player assigned here, so both must be set
 * for any item to show as affordable.
 */
using com.alvoria.anno.shop;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.player;
using flash;
using flash.display;
using flash.utils;
using mx.collections;
using System.Collections.Generic;
using RalroTix;
namespace com.alvoria.anno.gui.model.vo
{
    /// ShopContentGVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class ShopContentGVO : global::flash.Object, IShopContent
    {
        
        public ArrayCollection categories = new ArrayCollection();
        
        public ArrayCollection shopItems = new ArrayCollection();
        
        public ArrayCollection banners = new ArrayCollection();
        
        private double _coinsBalance;
        
        private int _hardCurrencyBalance;
        
        /// <summary>
        /// Maps each category name to its filtered, sorted ListCollectionView; entries are removed
        /// only by invalidateCache.
        /// </summary>
        private Dictionary _shopContentCache = new Dictionary();
        
        
        /// <summary>
        /// Written by findShopItemsByCategory before any sort runs; sortShopItems reads it to
        /// choose which category rank to compare.
        /// </summary>
        private string _selectedCategoryName;
        
        private GoodsContainerVO _goodsContainerVO;
        
        private PlayerVO _playerVO;
        
        private void invalidateCache()
        {
            // The keys are copied into an array first, so entries can be deleted without altering
            // the dictionary while it is being enumerated.
            object[] itemsNameList = _shopContentCache.getKeys().toArray();
            foreach (string name in itemsNameList) Object.delete(_shopContentCache, name);
        }
        public double coinsBalance
        {
            get
            {
                return _coinsBalance;
            }
            set
            {
                _coinsBalance = value;
            }
        }
        
        public int hardCurrencyBalance
        {
            get
            {
                return _hardCurrencyBalance;
            }
            set
            {
                _hardCurrencyBalance = value;
            }
        }
        
        public ListCollectionView itemCategories
        {
            get
            {
                return categories;
            }
        }
        
        public ListCollectionView shopItemList
        {
            get
            {
                // Every read recomputes affordability for all items, including reads made while
                // items are being added.
                updateAffordability(shopItems.toArray());
                
                return shopItems;
            }
        }
        
        public ListCollectionView bannerList
        {
            get
            {
                return banners;
            }
        }
        
        public virtual void initFromVO(ShopContentVO shopContent)
        {
            // Reports loading-screen progress markers before and during the rebuild.
            InitZone.increasePercentFromLoadingScreen(316);
            
            // The cache is cleared before rebuilding because the cached views were collected from
            // the previous item list.
            this.invalidateCache();
            
            this.initialize(shopContent);
        }
        
        private void initialize(ShopContentVO _shopContent)
        {
            bool isUserOnProductionVersion = false;

            ShopCategoryGVO categoryGVO = null;
            
            ShopItemGVO shopItemGVO = null;
            
            Banner bannerGVO = null;
            
            InitZone.increasePercentFromLoadingScreen(317);

            // The flag is set to true before it is used, so cheat-only categories and items are
            // skipped in both loops below.
            isUserOnProductionVersion = true;

            //force reloading of shop categories  
            categories.removeAll();
            
            //add categories
            foreach (ShopCategoryDefinitionVO category in _shopContent.categories)
            {
                if (isUserOnProductionVersion && category.cheatOnly)
                    continue;
        
                categoryGVO = category.convertToGVO();
                
                categories.addItem(categoryGVO);
            }
            
            InitZone.increasePercentFromLoadingScreen(318);
            
            //force reloading of shop items  
            shopItems.removeAll();
            
            //add shop items
            foreach (ShopItemVO shopItem in _shopContent.shopItems)
            {
                if (isUserOnProductionVersion && shopItem.cheatOnly)
                    continue;

                // Items that reference no category are left out of shopItems.
                if (shopItem.categoryRefs.Length > 0)
                {
                    shopItemGVO = shopItem.convertToGVO();
                    // Adding through shopItemList rather than shopItems triggers an affordability
                    // update over the items already present before each add.
                    this.shopItemList.addItem(shopItemGVO);
                }
            }
            
            InitZone.increasePercentFromLoadingScreen(319);

            //add banners
            banners.removeAll();
            foreach (ShopBannerVO banner in _shopContent.banners)
            {
                bannerGVO = banner.convertToGVO();
                banners.addItem(bannerGVO);
            }
            
            InitZone.increasePercentFromLoadingScreen(320);
        }

        // nimmt vom Shop-Paket aus shopItems (Collection) und goodsContainerVO (Goods-Paket) eine selection raus, die gerendert werden soll
        public virtual ListCollectionView findShopItemsByCategory(ShopCategoryGVO selectedCategory)
        {
            ListCollectionView collectedList = null;
            Sort sortOrder = null;
            CategoryShopItemCollectorFactory collectorFactory = null;
            ShopItemCollector collector = null;
            
            // load all items
            if (Object.AreEqual(selectedCategory, null)) return shopItemList;
            
            // Set before the cache check, so the refresh on a cached view re-sorts it with the
            // comparator reading this category's ranks.
            _selectedCategoryName = selectedCategory.name;
            
            // A missing key gives a falsy value, so the cached view is reused only when one
            // exists.
            if (Object.@bool(_shopContentCache[_selectedCategoryName])) 
            {
                updateAffordability((_shopContentCache[_selectedCategoryName] as ListCollectionView).toArray());
                collectedList = _shopContentCache[_selectedCategoryName] as ListCollectionView;
                collectedList.refresh();
                return collectedList;
            }

            // sortieren nach Kategorie mit sortierFunktion
            sortOrder = new Sort();
            
            sortOrder.compareFunction = new SortShopItemFunction(this.sortShopItems);
            
            // sammeln von shopItem-kategorien;
            collectorFactory = new CategoryShopItemCollectorFactory(selectedCategory);
            
            collector = collectorFactory.createItemCollector();
            
            // Collects from shopItemList, whose getter first refreshes affordability for every
            // item.
            collectedList = collector.collectItems(shopItemList);
            
            collectedList.sort = sortOrder;
            
            collectedList.refresh();
            
            updateAffordability(collectedList.toArray());
            
            // Stored after sorting, so later calls for the same name skip collecting and only
            // refresh.
            _shopContentCache[_selectedCategoryName] = collectedList;
            
            return collectedList;
        }

        /* Sortierfunktion korrekt(?) weil ListCollectionView beim sorten intern 
           auch ein "compare" an andere aufrufe uebergibt.
           Hier ist der richtige Ort fuer Misc sortieren, weil in der Collection fuer Shops die Cat.sort-Properties vorhanden sind
        */
        private int sortShopItems(ShopItemGVO a, ShopItemGVO b, Array fields = null)
        {
            Vector<int> values = null;
            
            // A null on either side compares as equal.
            if (Object.AreStrictEqual(a, null) || Object.AreStrictEqual(b, null)) return 0;

            // sortiert anhand der keys aus der "_selectedCategory.name"-Property der ShopItemGVOs;
            values = new Vector<int>(new Array { a.categories[_selectedCategoryName], b.categories[_selectedCategoryName] });
            
            // The lower rank sorts first, and equal ranks fall back to a case-sensitive name
            // comparison. For example, ranks 2 and 5 give -1, while ranks 3 and 3 are ordered by
            // name.
            if (values[0] < values[1])
                return -1;
            else if (values[0] > values[1])
                return 1;
            else
                return string.Compare(a.name, b.name, false);
        }
        private void updateAffordability(Array itemList)
        {
            foreach (ShopItemGVO shopItem in itemList)
            {
                // Uses the currently assigned goods container and player; if either is null, the
                // item is marked not affordable.
                shopItem.updateAffordability(_goodsContainerVO, _playerVO);
            }
        }
        
        public GoodsContainerVO goodsContainerVO
        {
            get
            {
                return _goodsContainerVO;
            }
            set
            {
                _goodsContainerVO = value;
            }
        }
        
        public PlayerVO playerVO
        {
            get
            {
                return _playerVO;
            }
            set
            {
                _playerVO = value;
                // The balances are copied from the player at assignment time. A null player
                // therefore fails here, and later changes to the player's coins show only after
                // playerVO is set again.
                this.coinsBalance = _playerVO.coins;
                this.hardCurrencyBalance = _playerVO.hardCurrency;
            }
        }
    }
}
