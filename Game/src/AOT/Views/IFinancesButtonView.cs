/*
 * A finances button view told about player changes and about costs being confirmed or cancelled.
 */
using PureMVC.Patterns;

using com.alvoria.anno.player;

namespace AOT.Views
{
    public interface IFinancesButtonView
    {
        void onPlayerChanged(PlayerVO player);

        void onCostsConfirmed();
        void onCostsCancelled();
    }
}
