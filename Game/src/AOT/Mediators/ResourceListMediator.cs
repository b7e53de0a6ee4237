/*
 * Forwards the island's goods container and its maxAmount to the resource list view on both goods
 * notifications, which are handled alike.
 */
using System.Collections.Generic;

using com.alvoria.anno.good;
using PureMVC.Interfaces;

namespace AOT.Mediators
{
    /// <summary>
    /// Keeps the resource list of the current island up to date with its goods and storage.
    /// </summary>
    public class ResourceListMediator : UiMediator
    {
        public const string NAME = "ResourceListMediator";

        public ResourceListMediator()
            : base(NAME, new List<string> { "GoodsInitialized", "IslandGoodsChanged" })
        {
        }

        private ResourceListView view
        {
            get { return (ResourceListView)viewComponent; }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                // These literals equal Notifications.GOODS_INITIALIZED and ISLAND_GOODS_CHANGED.
                case "GoodsInitialized":
                case "IslandGoodsChanged":
                    var goods = n.body as GoodsContainerVO;
                    // A body that is not a GoodsContainerVO is skipped, so the view keeps its old
                    // values.
                    if (goods != null)
                    {
                        view.onGoodsChanged(goods, goods.maxAmount);
                    }
                    break;
            }
        }
    }
}
