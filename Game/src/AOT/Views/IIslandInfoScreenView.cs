/*
 * An island info view fed the population, residence counts per civilization level, and per-level
 * ascension rights alongside the residences each level needs.
 */
using System.Collections.Generic;
using PureMVC.Patterns;

using com.alvoria.anno.gui.model.vo;

namespace AOT.Views
{
    public interface IIslandInfoScreenView
    {
        void onPopulationNumberChanged(flash.Object population);
        void onResidencesNumberChanged(List<int> residencesPerCivilizationLevel);
        void onAscensionNumbersChanged(IList<int> ascensionRightsPerCilizationLevel,
                                       IList<int> neededResidencesPerCivilizationLevel);
    }
}
