/*
 * Holds one trade offer and its price arithmetic. Amounts are kept multiplied by
 * defines.UNIT_SCALE_FACTOR, so each calculation divides or multiplies by that factor to convert
 * between scaled amounts and plain prices.
 */
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.trade;
using flash;
using System;
namespace com.alvoria.anno.gui.model.vo
{
    /// TradeItemGVO [FLEX/AIR]
    /// <summary>
    /// @version 1.0
    /// </summary>
    public partial class TradeItemGVO : global::flash.Object
    {
        public PlayerInfoVO vendorInfo;
        
        public VODynamicType interServerId;
        
        public int npcTradeId;
        
        public int goodCategory = -1;
    
        public MarketHouseItemGVO good;
    
        public double price;
    
        public double minPrice;
    
        public double maxPrice;
    
        public double totalPrice;
    
        public int expires;
        
        public int travelTime;
    
        public double amountToTrade;
    
        public string vendor;
    
        public ShipGVO ship;
        
        public TradeItemGVO()
        {
            this.good = new MarketHouseItemGVO();
            price = 0;
            amountToTrade = 0;
            // The price bounds default to 1 and 9999, expressed in scaled units.
            minPrice = 1 * defines.UNIT_SCALE_FACTOR;
            maxPrice = 9999 * defines.UNIT_SCALE_FACTOR;
        }
        
        public virtual void setTotalPrice()
        {
            // totalPrice does not update itself; call this again after price or amountToTrade
            // changes.
            totalPrice = price * amountToTrade / defines.UNIT_SCALE_FACTOR;
        }
        
        public virtual double calculatePriceWith(double amount)
        {
            return price * amount / defines.UNIT_SCALE_FACTOR;
        }
        
        public virtual double getMaxAmountFor(double coins)
        {
            // Counts the whole units the coins can buy and returns them scaled. For example, 1050
            // coins at price 100 give 10 units, returned as 10 × UNIT_SCALE_FACTOR. A price of 0
            // makes the double division yield infinity or NaN rather than throwing.
            return System.Math.Floor(coins / price) * defines.UNIT_SCALE_FACTOR;
        }
    }
}
