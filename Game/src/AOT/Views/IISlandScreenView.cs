/*
 * An island screen contract that takes island lists and ship info, and switches between
 * colonizing-ship info, the routes ship list, the route wizard and the island list.
 */
using AOT.Mediators;

using System.Collections.Generic;
using mx.collections;

namespace AOT.Views
{
    /**
     * View interface for <code>ISlandScreenMediator</code>.
     */
    public interface IISlandScreenView
    {
        /// <summary>
        /// Islands and explored islands arrive in different collection types, ArrayList and
        /// ArrayCollection.
        /// </summary>
        void setIslands(ArrayList islandList);
        void setExploredIslands(ArrayCollection islandList);
        void setShips(List<ShipInfo> shipInfos);

        void showColonizingShipInfo(ShipInfo colonizer, ColonizationInfo info);
        void showRoutesShipList();
        void showRouteWizard();
        void showIslandListView(IslandScreenDefines.SlotState state);
    }
}
