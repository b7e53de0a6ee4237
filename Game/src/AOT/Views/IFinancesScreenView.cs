/*
 * A finances screen view that receives updated economic statistics.
 */
using PureMVC.Patterns;

using com.alvoria.anno.zone;

namespace AOT.Views
{
    public interface IFinancesScreenView
    {
        void onEconomicStatisticsChanged(EconomicStatisticsVO statistics);
    }
}
