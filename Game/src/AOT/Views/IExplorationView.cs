/*
 * An exploration view contract with settable visibility, sector-buying and exploring flags, plus
 * calls that push the state, a sector, duration and remaining-time text, and a percent progress.
 */
using com.alvoria.anno.gui.view.game.vo;

namespace AOT.Views
{
    public interface IExplorationView
    {
        bool visible { get; set; }
        bool allowSectorBuying { get; set; }
        bool allowExploring { get; set; }

        void setState(ExplorationState state);
        void updateSector(SectorGVO sectorGVO);
        void setDuration(string text);
        void setRemainingTime(string text);
        void setProgressInPercent(double progress);
    }
}
