/*
 * Routes map notifications to the island renderer. It refreshes the iso data map on building and
 * island updates, centers the camera on objects and ships, restores the saved start position,
 * selects fog sectors and clears the level when the island is switched. It also tracks building
 * placement. waitForBuildingResponse starts a polling coroutine that runs the failure callback and
 * stops placement if PLACED_BUILDING does not arrive within 12 polls of 0.5 seconds.
 * abortPlaceBuilding does the same at once.
 */
using AOT.Render;
using com.alvoria.anno;
using com.alvoria.anno.gui;
using com.alvoria.anno.map;
using com.alvoria.anno.map.submaps;
using RalroTix;
using PureMVC.Interfaces;
using System.Collections;
using UnityEngine;
using System;

namespace AOT.Mediators
{
    public class IslandRenderMediator : BaseMediator
    {
        public new const string NAME = "IslandRenderMediator";
        /// <summary>
        /// Failure callback for the current placement; stopPlacement clears it.
        /// </summary>
        private System.Action mOnFailedPlaceBuilding;
        /// <summary>
        /// Set when placement is confirmed or aborted; the polling coroutine ends at its next poll
        /// when it sees this.
        /// </summary>
        private bool mPlacedBuilding;
        /// <summary>
        /// Incremented by each wait, so an older coroutine sees a different id and quits, and only
        /// the newest one can time out.
        /// </summary>
        private int mWaitId;

        public IslandRenderMediator()
            : base(ApplicationFacade.BUILDING_CHANGED,
            ApplicationFacade.PLACED_BUILDING,
            ApplicationFacade.SWITCH_ISLAND,
            ApplicationFacade.CENTER_GO,
            ApplicationFacade.CENTER_SHIP,
            ApplicationFacade.START_POS,
            ApplicationFacade.ISLAND_UPDATE,
            ApplicationFacade.SECTOR_SELECTED,
            ApplicationFacade.SECTOR_STATUS_CHANGED,
            ApplicationFacade.APP_IN_FOREGROUND,
            ApplicationFacade.ANNO_GET_ZONE)
        {
            name = NAME;
        }

        private static IsoDataMap isoDataMap
        {
            get { return global.ui.mIsoDataMap; }
        }

        private static IslandRender islandRender
        {
            get { return IslandRender.instance; }
        }
        
        /// <summary>
        /// markBuildingStop keeps an already stored callback and uses onFailed only if none is set.
        /// That callback runs, and then placement stops and the callback is cleared.
        /// </summary>
        public void abortPlaceBuilding(System.Action onFailed = null)
        {
            markBuildingStop(onFailed);
            failed();
            stopPlacement();
        }

        public void waitForBuildingResponse(System.Action onFailed = null)
        {
            markBuildingStart(onFailed);
            E.startCoroutine(wait());
        }

        /// <summary>
        /// Polls every 0.5 seconds, at most 12 times, about 6 seconds in all. It exits early on
        /// confirmation or when a newer wait has started.
        /// </summary>
        private IEnumerator wait()
        {
            int pollCount = 0;
            int waitId = ++mWaitId;

            while (pollCount < 12)
            {
                yield return E.waitForSeconds(0.5f);
                if (mPlacedBuilding || waitId != mWaitId)
                {
                    yield break;
                }
                pollCount++;
            }
            logWaitTimeout();
            failed();
            stopPlacement();
        }

        private static void logWaitTimeout()
        {
        }

        public override void handleNotification(INotification n)
        {
            switch (n.name)
            {
                case ApplicationFacade.PLACED_BUILDING:
                    handlePlacedBuilding();
                    break;

                case ApplicationFacade.SWITCH_ISLAND:
                    handleSwitchIsland();
                    break;

                case ApplicationFacade.CENTER_GO:
                    centerGO((com.alvoria.anno.go.GO)n.getBody());
                    break;

                case ApplicationFacade.CENTER_SHIP:
                    centerShip((com.alvoria.anno.go.Ship)n.getBody());
                    break;

                case ApplicationFacade.START_POS:
                    setStartPos();
                    break;

                case ApplicationFacade.BUILDING_CHANGED:
                    // Building changes refresh the map without garbage collection; ISLAND_UPDATE
                    // passes true.
                    refreshIsland(false);
                    break;

                case ApplicationFacade.ISLAND_UPDATE:
                    refreshIsland(true);
                    break;

                case ApplicationFacade.SECTOR_SELECTED:
                    selectSector((SectorVO)n.body);
                    break;

                case ApplicationFacade.SECTOR_STATUS_CHANGED:
                    unselectSector();
                    break;

                case ApplicationFacade.ANNO_GET_ZONE:
                    // A new zone refreshes the tiles at once, while returning to the foreground
                    // waits two frames first.
                    islandRender.refreshIslandTiles();
                    break;
                case ApplicationFacade.APP_IN_FOREGROUND:
                    refreshIslandTiles();
                    break;
            }
        }

        /// <summary>
        /// Marks placement done, so a running wait ends at its next poll. It then refreshes the map
        /// and clears the callback without calling it.
        /// </summary>
        private void handlePlacedBuilding()
        {
            markBuildingStop();
            refreshIsland(false);
            stopPlacement();
        }

        private void markBuildingStart(System.Action onFailed = null)
        {
            mPlacedBuilding = false;
            mOnFailedPlaceBuilding = onFailed;
        }

        /// <summary>
        /// Sets the done flag and fills the callback only when none is stored yet.
        /// </summary>
        private void markBuildingStop(System.Action onFailed = null)
        {
            mPlacedBuilding = true;
            if (mOnFailedPlaceBuilding == null)
            {
                mOnFailedPlaceBuilding = onFailed;
            }
        }

        private void failed()
        {
            E.call(mOnFailedPlaceBuilding);
        }

        private static void refreshIsland(bool useGarbageCollection = true)
        {
            islandRender.updateIsoDataMap(isoDataMap, useGarbageCollection);
        }

        private static void refreshIslandTiles()
        {
            E.startCoroutine(doRefreshIslandTiles());
        }

        private static IEnumerator doRefreshIslandTiles()
        {
            yield return null;
            yield return null;
            islandRender.refreshIslandTiles();
        }

        private void stopPlacement()
        {
            islandRender.stopPlacement();
            mOnFailedPlaceBuilding = null;
        }

        public void centerGO(com.alvoria.anno.go.GO go)
        {
            IslandRender render = islandRender;
            Vector2 offset = render.getBuildingOffset();
            // The object's position is shifted by the renderer's building offset before centering.
            render.gameInputState.center(go.mX + offset.x, go.mY + offset.y);
        }

        public void centerShip(com.alvoria.anno.go.Ship ship)
        {
            islandRender.gameInputState.center(ship.mPositionX, ship.mPositionY);
        }

        /// <summary>
        /// Falls back to the game input reader's state when the renderer or its input state is
        /// missing.
        /// </summary>
        public void setStartPos()
        {
            IslandRender render = islandRender;
            if (render != null && render.gameInputState != null)
            {
                render.gameInputState.setToSavedPos();
            }
            else
            {
                GameInputReader reader = AotGlobals.gameInputReader;
                if (reader != null)
                {
                    reader.gameInputState.setToSavedPos();
                }
            }
        }

        private void selectSector(SectorVO sectorVO)
        {
            selectSector(sectorVO.id);
        }

        private void unselectSector()
        {
            // Passing -1 as the sector id clears the fog highlight selection.
            selectSector(-1);
        }

        private void selectSector(int sectorId)
        {
            InfoLayer infoLayer = IslandRender.getInfoLayer();
            if (infoLayer != null)
            {
                infoLayer.selectFogHilightSector(sectorId);
            }
        }

        /// <summary>
        /// Runs only when global.ui exists: it clears the level and then calls Memory.freeUp.
        /// </summary>
        private static void handleSwitchIsland()
        {
            if (global.ui != null)
            {
                showUsageStatistics("BEFORE CLEAR LEVEL");
                global.ui.clearLevel();
                Memory.freeUp();
                showUsageStatistics("AFTER CLEAR LEVEL");
            }
        }

        private static void showUsageStatistics(string location)
        {
        }
    }
}
