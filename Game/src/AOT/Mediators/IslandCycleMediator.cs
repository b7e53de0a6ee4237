/*
 * Builds a ring of colonised islands for the cycle view, with the current island in the middle
 * slot. On SHOW it collects the colonised islands and pads a short list by doubling it. It then
 * rotates the list until the current island sits at index 3, and gives the first seven entries to
 * the view. ISLAND_CYCLE is requested only while the island info screen is shown. Arrow presses
 * rotate the stored list by one step and send the first seven entries again.
 */
using com.alvoria.anno.gui.model;
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using AOT.Gui;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model.vo;
using RalroTix;
using RalroTix.Gui;
using UnityEngine;

namespace AOT.Mediators
{
    public class IslandCycleMediator : UiMediator
    {

        public new const string NAME = "IslandCycleMediator";
        /// <summary>
        /// Number of entries the view receives; BUFFER_CENTER, index 3, is the middle of these
        /// seven.
        /// </summary>
        public const int BUFFER_SIZE = 7;
        public const int BUFFER_CENTER = 3;

        private List<IslandGVO> mIslandList = new List<IslandGVO>();

        public IslandCycleMediator() : base(NAME, new List<string> { UiNotification.Names.SHOW }) { }

        private IslandCycleView view
        {
            get { return (IslandCycleView)viewComponent; }
        }

        private ZoneProxy zoneProxy
        {
            get { return (ZoneProxy)facade.retrieveProxy(ZoneProxy.NAME); }
        }

        public string actualIslandName
        {
            get { return zoneProxy.getActualIslandGVO().name; }
        }

        public override void handleNotification(INotification n)
        {
            base.handleNotification(n);

            switch (n.name)
            {
                case UiNotification.Names.SHOW:
                    requestShow();
                    break;
            }
        }

        public void requestShow()
        {
            if (createIslandList() && UiView.ISLAND_INFO_SCREEN.isShown())
            {
                UiView.ISLAND_CYCLE.requestShow(null);
            }
        }

        private bool createIslandList()
        {
            List<IslandGVO> colonizedIslands = getColonizedIslands();

            // One island or none gives nothing to cycle through, nor does a current island that is
            // not among them.
            if (colonizedIslands.Count <= 1 || !colonizedIslands.Any(island => island.name == actualIslandName))
            {
                return false;
            }
            else
            {
                mIslandList = getIslandsBuffer(colonizedIslands);
                view.setIslandList(new List<IslandGVO>(mIslandList.take(BUFFER_SIZE)));
                return true;
            }
        }

        /// <summary>
        /// RIGHT moves the first entry to the end and LEFT moves the last entry to the front. For
        /// example, [A,B,C] becomes [B,C,A] after RIGHT. The stored list is changed in place.
        /// </summary>
        public void updateIslandList(IslandCycleView.CycleDirection direction)
        {
            List<IslandGVO> islands = mIslandList;

            switch (direction)
            {
                case IslandCycleView.CycleDirection.RIGHT:
                    dragIslandBuffer(islands, 0, islands.Count - 1);
                    break;

                case IslandCycleView.CycleDirection.LEFT:
                    dragIslandBuffer(islands, islands.Count - 1, 0);
                    break;
            }

            view.setIslandList(new List<IslandGVO>(islands.take(BUFFER_SIZE)));
        }

        private List<IslandGVO> getColonizedIslands()
        {
            var internalIslandList = zoneProxy.getIslandList().getInternalList();

            var islandsFound = internalIslandList.cast<IslandGVO>().where(island => island.islandState == IslandScreenDefines.IslandState.COLONIZED).toList();
            // The list is reversed from the order the proxy returns.
            islandsFound.Reverse();

            return islandsFound;
        }

        private List<IslandGVO> getIslandsBuffer(IEnumerable<IslandGVO> islands)
        {
            List<IslandGVO> islandBuffer = new List<IslandGVO>(islands);

            if (islandBuffer.Count < BUFFER_SIZE)
            {
                populateIslandBuffer(islandBuffer);
            }

            // Rotates right by one until the current island sits at BUFFER_CENTER; createIslandList
            // has checked that it is among the colonised ones.
            while (!isActualIslandCentered(islandBuffer, BUFFER_CENTER))
            {
                shiftIslandBuffer(islandBuffer, islandBuffer.Count - 1, 0);
            }

            return new List<IslandGVO>(islandBuffer);
        }

        /// <summary>
        /// Appends the list to itself until it holds at least seven entries, so islands repeat. For
        /// example, three islands become 6 and then 12 entries, and the view still gets only the
        /// first seven.
        /// </summary>
        private void populateIslandBuffer(List<IslandGVO> islandBuffer)
        {
            while (islandBuffer.Count < BUFFER_SIZE)
            {
                islandBuffer.AddRange(islandBuffer);
            }
        }

        private static void shiftIslandBuffer(IList<IslandGVO> islandBuffer, int oldPosition, int newPosition)
        {
            IslandGVO islandVo = islandBuffer[oldPosition];
            islandBuffer.RemoveAt(oldPosition);
            islandBuffer.Insert(newPosition, islandVo);
        }

        private static void dragIslandBuffer(IList<IslandGVO> islandBuffer, int oldPosition, int newPosition)
        {
            shiftIslandBuffer(islandBuffer, oldPosition, newPosition);
        }

        /// <summary>
        /// Compares by name, so any copy of the current island placed at the index counts as
        /// centered.
        /// </summary>
        private bool isActualIslandCentered(IList<IslandGVO> islands, int index)
        {
            var actualIslandName = this.actualIslandName;
            var island = islands[index];

            return island.name == actualIslandName;
        }
    }
}
