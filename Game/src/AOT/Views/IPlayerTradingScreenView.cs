/*
 * A trading screen contract whose mediator reads whether the view can advance or go back, reads
 * and sets the current trade item, and reads the trade mode. It also steps forward or back,
 * toggles a layer, takes goods with the island's goods capacity and the vendor and ship lists, and
 * refreshes buy or sell summaries.
 */
using System.Collections;
using System.Collections.Generic;

using mx.collections;

using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.good;

namespace AOT.Views
{
    /**
     * View interface for <code>PlayerTradingScreenMediator</code>.
     */
    public interface IPlayerTradingScreenView
    {
        bool canAdvance { get; }
        bool canGoBack { get; }

        TradeItemGVO currentTradeItem { get; set; }
        TradeMode tradeMode { get; }

        void activateLayer(bool activate);

        void moveForward();
        void moveBack();

        void onGoodsChanged(GoodsContainerVO goodsContainer, double islandGoodsCapacity);

        void setVendorList(ArrayCollection vendors);
        void setShipList(System.Collections.IList ships);

        void updateBuySummary();
        void updateSellSummary();
    }
}
