/*
 * A resources screen contract that extends the gain view with goods updates and the island goods
 * capacity, determined building costs, and costs being confirmed or cancelled.
 */
using com.alvoria.anno.cost;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.good;

namespace AOT.Views
{
    /**
     * View interface for <code>ResourcesScreenMediator</code>.
     */
    public interface IResourcesView : IGainResourcesView
    {
        void onGoodsChanged(GoodsContainerVO goodsContainer, double islandGoodsCapacity);
        void onBuildingCostsDetermined(CostContainerVO costs);

        void onCostsConfirmed();
        void onCostsCancelled();
    }
}
