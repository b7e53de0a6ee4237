/*
 * Keeps the item producer screen in step with game data and with UI show and hide requests. Goods
 * notifications refresh the inventory amounts on the view, and player data notifications pass the
 * player's hard currency to the view's ruby display. A show request turns zoom off and hands the
 * production info to the view before showing it. A hide request turns zoom back on.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using AOT.Gui;
using com.alvoria.anno.gui;
using RalroTix;
using com.alvoria.anno.player;

namespace AOT.Mediators
{
    public class ItemProducerScreenMediator : UiMediator
    {
        #region [MEMBERS]
        public const string NAME = "ItemProducerScreenMediator";
        #endregion

        public ItemProducerScreenMediator()
            : base(NAME, new List<string>{ "GlobalPlayerDataInitialized",
                                                 "GlobalPlayerDataChanged",
                                                 "GoodsInitialized",
                                                 "IslandGoodsChanged" })
        {
        }

        public ItemProducerScreenView itemProducerView
        {
            get { return (ItemProducerScreenView) viewComponent; }
        }

        public override void handleNotification(INotification n)
        {
            // Base handling runs first, so whatever UiMediator does with these notifications
            // happens before the view is updated.
            base.handleNotification(n);

            switch(n.name)
            {
                case "GoodsInitialized":
                case "IslandGoodsChanged":
                    itemProducerView.refreshInventoryAmounts();
                    break;

                case "GlobalPlayerDataInitialized":
                case "GlobalPlayerDataChanged":
                    // Both player data notifications must carry a PlayerVO body, because the cast
                    // throws for any other type.
                    itemProducerView.setRubies(((PlayerVO)n.body).hardCurrency);
                    break;
            }
        }

        protected override void handleUiNotification(UiNotification n)
        {
            if (n == null)
            {
                return;
            }

            switch (n.type)
            {
                case UiNotification.Type.SHOW:
                    InputGameInterface.enableZoom = false;
                    // The production info is set before show, so the view opens with the chosen
                    // producer's data already in place.
                    itemProducerView.setProductionInfo((ProductionInfo)n.data);
                
                    this.view.show();
                    break;

                case UiNotification.Type.HIDE:
                    InputGameInterface.enableZoom = true;
                    this.view.hide();
                    break;

				default:
                    break;
            }
        }
    }
}
