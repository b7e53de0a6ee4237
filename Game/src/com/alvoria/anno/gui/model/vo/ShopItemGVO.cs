/*
 * Describes one purchasable shop entry, including its in-app product data, category ranks, limit
 * and costs. The cost setter pairs the cost list with a deep copy of it. updateAffordability
 * rebuilds the live amounts from that copy, scales them by a quantity and asks CostUtil whether
 * the player can pay. hasItemsLeft decides whether the item still counts as available, treating a
 * negative limit as unlimited.
 */
using System.Collections.Generic;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.flyout;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.item;
using com.alvoria.anno.good;
using com.alvoria.anno.nlib;
using com.alvoria.anno.player;
using flash;
using flash.display;
using flash.utils;
using RalroTix.InAppPurchase;
using mx.collections;
using mx.core;
using RalroTix;
namespace com.alvoria.anno.gui.model.vo
{
    /// ShopItemGVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class ShopItemGVO : Object, MappedInAppProduct, IFlyOutReward
    {
        
        public bool isIAPItem;
        
        public int hardCash;
        
        public string formattedPrice;
        
        public string productIdentifier;
        
        public InAppProduct inAppProduct;
        
        public int itemId;
        
        public string name;
        
        public string iconName;
        
        public ItemQuality quality;
        
        public bool ignoringTheLimit;
        
        public bool purchaseable;
        
        /// <summary>
        /// -1 means no limit; hasItemsLeft returns true for any negative value without consulting
        /// the limit view.
        /// </summary>
        public int limit = -1;
        
        private IList _cost;
        
        public flash.Object detailImage;
        
        /// <summary>
        /// Keyed by category name, with the value giving the item's rank within that category; the
        /// shop's sort code compares these values.
        /// </summary>
        public Dictionary categories = new Dictionary();
        
        public Dictionary overlays = new Dictionary();
        
        public ItemGVO itemDescriptions;
        
        public int playerLevel;
        
        public string intermediateLevel;
        
        public bool affordable;
        
        private Array _qualityBgColorMap;
        
        private Array _qualityTextColorMap;
        
        /// <summary>
        /// Kept in step with cost by its setter. updateAffordability indexes both lists at the same
        /// positions, so they must have equal length.
        /// </summary>
        public IList _originalCost;
        
        public ShopItemGVO()
        {
            // Starts empty, and _originalCost stays null until cost is assigned.
            _cost = new ArrayList();

            _qualityBgColorMap = new Array { 0xFFF8C27E, 0xFFC39C97, 0xFFACBDCF, 0xFFCED59E, 0xFFE1D1AD };

            _qualityTextColorMap = new Array { 0xFF84400C, 0xFF611339, 0xFF354172, 0xFF4F5C1E, 0xFF2A252C };
        }
        
        public InAppProduct getInAppProduct()
        {
            return inAppProduct;
        }
        
        public int getItemId()
        {
            return itemId;
        }
        
        public override string toString()
        {
            return string.Format("'{0}' id:{1} Q:{2} HC:{3} P:{4}",
                name, itemId.toString(), quality, hardCash.toString(), formattedPrice);
        }

        public string getCostsToString()
        {
            string amount = string.Empty;
            // Only the amount of the last cost entry survives the loop; with no costs, amount
            // stays empty.
            foreach (CostGVO cost in this.cost.getInternalList())
            {
                amount = cost.amount.ToString();
            }
            
            return string.Format( "id={0}, amount={1}", 
                                  this.itemId.toString(), amount);
        }
        
        public int type
        {
            get
            {
                // Any non-null entry under the "Islands" category key gives 10; every other item
                // gives 6.
                return Object.AreNotEqual(categories["Islands"], null) ? 10 : 6;
            }
        }
        
        public DisplayObject display
        {
            get
            {
                Bitmap bitmap = null;

                bitmap = AssetManager.getItemBitmapFor( iconName );
                // On each read, the bitmap returned for iconName is moved to the current mouse
                // position of the top-level application.
                bitmap.x = FlexGlobals.topLevelApplication.mouseX;
                bitmap.y = FlexGlobals.topLevelApplication.mouseY;
                return bitmap;
            }
        }
        
        public string itemName
        {
            get
            {
                return name;
            }
        }
        
        public int amount
        {
            get
            {
                // Requires itemDescriptions to be set.
                return itemDescriptions.amount;
            }
        }
        
        public static bool hasItemsLeft(ShopItemGVO item)
        {
            if (item == null) 
                return false;
            
            if (item.limit < 0)
                return true;
            
            // For a limited item, availability depends on the limit view's remaining count; zero
            // or below gives false.
            return ShopItemView.LimitView.left(item) > 0;
        }
        
        public virtual void updateAffordability(
                    GoodsContainerVO goodsContainer, PlayerVO player, int quantity = 1)
        {
            // Resetting from _originalCost first keeps repeated calls from compounding. For
            // example, an original amount of 50 with quantity 3 gives 150, and a later call with
            // quantity 1 returns it to 50, not 150.
            int i = 0;
            int j = 0;

            //ensure valid cost array
            for (i = 0; i < _cost.Length; i++)
            {
                (_cost.getItemAt(i) as CostGVO).amount = (_originalCost.getItemAt(i) as CostGVO).amount;
            }

            //update amount
            for (j = 0; j < _cost.Length; j++)
            {
                (_cost.getItemAt(j) as CostGVO).amount *= quantity;
            }
            
            //udpate affordable
            affordable = false;
            // Without both a goods container and a player, the item stays not affordable.
            if (Object.AreNotEqual(goodsContainer, null) && Object.AreNotEqual(player, null))
            {
                affordable = CostUtil.updateAffordabillity(_cost, goodsContainer, player);
            }
        }
        
        public IList cost
        {
            get
            {
                return _cost;
            }
            set
            {
                // Assigning cost replaces the list and rebuilds the original copy from it every
                // time.
                _cost = value;
                //copy the original cost before updating ShopItemGVO
                //during updating costs may influence islandGVO (i.e. relate to it)
                _originalCost = new ArrayList();
                // Each entry is cloned, so later quantity scaling of the live list leaves the
                // originals untouched.
                foreach ( CostGVO cost in _cost.getInternalList() )
                {
                    _originalCost.addItem(cost.clone());
                }
            }
        }
    }
}
