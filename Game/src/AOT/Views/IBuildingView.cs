/*
 * A view told when buildings change, and given them grouped both by resource and by level.
 */
using System.Collections.Generic;

using flash.utils;

namespace AOT.Views
{
    public interface IBuildingView
    {
        void onBuildingsChanged(Dictionary buildingsByResource, Dictionary buildingsByLevel);
    }
}
