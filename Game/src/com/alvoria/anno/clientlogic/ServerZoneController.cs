/*
 * Rebuilds the client's isometric island map from a server island value object and handles map
 * clicks on sectors that are not yet discovered. loadIsland drives one pass that clears the level,
 * then fills in layered forms, animations, free landscapes, buildings, sector and exploration
 * state, deposits, the background grid and streets. After that it refreshes buildings, the GUI and
 * the player avatar. Data comes from the island object and from component lists held by the shared
 * general interface; results go into its iso data map and into the global ui sector and
 * exploration state. The click handler reads that sector state, so it depends on a zone having
 * been loaded.
 */
using flash;

namespace com.alvoria.anno.clientlogic
{

    /// <summary>
    /// Keeps no state of its own beyond the general interface it writes into; every load and every
    /// click goes through that object.
    /// </summary>
    public class ServerZoneController : flash.Object
    {

        private com.alvoria.anno.map.GeneralInterface mGeneralInterface;

        /// <summary>
        /// Every method uses the interface passed here, so it must be non-null before loadIsland or
        /// mouseClickOnMap is called.
        /// </summary>
        public ServerZoneController(com.alvoria.anno.map.GeneralInterface _generalInterface)
        {
            this.mGeneralInterface = _generalInterface;
        }

        /// <summary>
        /// The newIsland flag on the iso data map is raised only after the whole rebuild in
        /// loadIslandInternal has returned.
        /// </summary>
        public virtual void loadIsland(com.alvoria.anno.island.IslandVO _island)
        {
            this.loadIslandInternal(_island);
            this.mGeneralInterface.mIsoDataMap.newIsland = true;
            return;
        }

        /// <summary>
        /// Step order matters: the level is cleared first, buildings exist before their obstacles
        /// are removed, and the refresh flag stays set until the map, GUI and background are
        /// updated.
        /// </summary>
        private void loadIslandInternal(com.alvoria.anno.island.IslandVO _island)
        {
            int tileIndex = 0;
            int column = 0;
            int row = 0;
            com.alvoria.anno.map.FreeLandscapeVO freeBackgroundVO = null;
            com.alvoria.anno.map.FreeLandscapeVO freeGridLandscapeVO = null;
            flash.Vector<com.alvoria.anno.component.ComponentVO> buildingList = null;
            com.alvoria.anno.go.Building building = null;
            com.alvoria.anno.component.ComponentVO buildingComponent = null;
            flash.Vector<com.alvoria.anno.component.ComponentVO> sectorList = null;
            com.alvoria.anno.component.ComponentVO component = null;
            com.alvoria.anno.map.SectorVO sector = null;
            flash.Vector<com.alvoria.anno.component.ComponentVO> explorationList = null;
            com.alvoria.anno.map.ExplorationStepVO explorationStep = null;
            com.alvoria.anno.component.ComponentVO depositComponent = null;
            flash.Vector<com.alvoria.anno.component.ComponentVO> depositList = null;
            com.alvoria.anno.deposit.DepositVO deposit = null;
            com.alvoria.anno.go.Background background = null;
            com.alvoria.anno.map.BackgroundTileVO backgroundTile = null;
            com.alvoria.anno.street.StreetListVO streetList = null;
            int gridIndex = 0;
            int streetDefinition = 0;
            com.alvoria.anno.go.Street street = null;
            com.alvoria.anno.avatar.AvatarVO playerAvatar = null;
            // Marks a zone refresh as running for the whole rebuild; it is cleared near the end,
            // before the avatar is set and zoneFinished is called.
            this.mGeneralInterface.mRefreshZoneIsActive = true;
            this.mGeneralInterface.clearLevel();
            this.mGeneralInterface.mLayeredObjectManager.createLayeredFormVOs(_island.complexList);
            // The static animation list must be assigned before prepareAnimations runs on it.
            com.alvoria.anno.map.animation.AnimationController.animationVOs = _island.animationList;
            com.alvoria.anno.map.animation.AnimationController.prepareAnimations();
            System.Collections.Generic.List<com.alvoria.anno.map.FreeLandscapeVO>.Enumerator freeBackgroundEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.map.FreeLandscapeVO>(_island.freeBackground);
            while (flash.Object.GetValueFromEnumerator(ref freeBackgroundEnumerator, ref freeBackgroundVO))
            {
                this.mGeneralInterface.mIsoDataMap.mFreeBackground.createFreeLandscapeFromFreeLandscapeVO(freeBackgroundVO);
            }
            System.Collections.Generic.List<com.alvoria.anno.map.FreeLandscapeVO>.Enumerator freeGridLandscapeEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.map.FreeLandscapeVO>(_island.freeGridLandscapes);
            while (flash.Object.GetValueFromEnumerator(ref freeGridLandscapeEnumerator, ref freeGridLandscapeVO))
            {
                this.mGeneralInterface.mIsoDataMap.mFreeGridLandscape.createFreeLandscapeFromFreeLandscapeVO(freeGridLandscapeVO);
            }
            // Only the grid landscapes are sorted by depth; free background entries keep their
            // list order.
            this.mGeneralInterface.mIsoDataMap.mFreeGridLandscape.sortFreeLandscapeVectorByZDepth();
            // Building, sector, exploration and deposit data are read from the component
            // controller rather than from the island object.
            buildingList = this.mGeneralInterface.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.BUILDING);
            building = null;
            System.Collections.Generic.List<com.alvoria.anno.component.ComponentVO>.Enumerator buildingEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(buildingList);
            while (flash.Object.GetValueFromEnumerator(ref buildingEnumerator, ref buildingComponent))
            {
                BuildingController.createBuildingFromBuildingVO(buildingComponent as com.alvoria.anno.building.BuildingVO);
            }
            // Slot 0 is preset as discovered before any sector data is applied.
            @global.ui.mSectorState = new flash.Vector<com.alvoria.anno.map.SectorStatus>();
            @global.ui.mSectorState.push(com.alvoria.anno.map.SectorStatus.DISCOVERED);
            sectorList = this.mGeneralInterface.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.SECTOR);
            System.Collections.Generic.List<com.alvoria.anno.component.ComponentVO>.Enumerator sectorEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(sectorList);
            while (flash.Object.GetValueFromEnumerator(ref sectorEnumerator, ref component))
            {
                sector = component as com.alvoria.anno.map.SectorVO;
                // Pads with NOT_DISCOVERED until the length equals the id, so the status lands at
                // slot id. Example: with length 1 and sector id 4, three entries fill slots 1 to 3
                // and slot 4 gets the sector's status. A lower id just overwrites its slot, and a
                // repeated id keeps the last status.
                while (@global.ui.mSectorState.Length < sector.id)
                {
                    @global.ui.mSectorState.push(com.alvoria.anno.map.SectorStatus.NOT_DISCOVERED);
                }
                @global.ui.mSectorState[sector.id] = sector.status;
            }
            // Other GUI parts receive the raw sector list once the state vector is complete.
            com.alvoria.anno.gui.ApplicationFacade.sendNotification("sectorInitProxy", sectorList, null);
            // Exploration state uses the same padding scheme keyed by entityNr, but it starts
            // empty, with no preset slot 0.
            @global.ui.mExplorationSpotState = new flash.Array();
            explorationList = this.mGeneralInterface.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.EXPLORATION_STEP);
            System.Collections.Generic.List<com.alvoria.anno.component.ComponentVO>.Enumerator explorationEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(explorationList);
            while (flash.Object.GetValueFromEnumerator(ref explorationEnumerator, ref component))
            {
                explorationStep = component as com.alvoria.anno.map.ExplorationStepVO;
                while (@global.ui.mExplorationSpotState.Length < explorationStep.entityNr)
                {
                    @global.ui.mExplorationSpotState.push(com.alvoria.anno.map.ExplorationStatus.NOT_DISCOVERED);
                }
                @global.ui.mExplorationSpotState[explorationStep.entityNr] = explorationStep.status;
            }
            // Influence marks are cleared before any deposits are placed.
            this.mGeneralInterface.mMarkInfluences.unmarkAllInfluencedLandscapes();
            depositComponent = null;
            depositList = this.mGeneralInterface.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.DEPOSIT);
            System.Collections.Generic.List<com.alvoria.anno.component.ComponentVO>.Enumerator depositEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(depositList);
            while (flash.Object.GetValueFromEnumerator(ref depositEnumerator, ref depositComponent))
            {
                deposit = depositComponent as com.alvoria.anno.deposit.DepositVO;
                this.createDepositFromDepositVO(deposit, false);
            }
            // The background is a fixed 45 by 45 grid read in row-major order, so tileIndex runs
            // from 0 to 2024; row and column only count the loops.
            tileIndex = 0;
            background = null;
            row = 0;
            while (row < 45)
            {
                
                column = 0;
                while (column < 45)
                {
                    
                    backgroundTile = _island.backgroundTiles[tileIndex];
                    // A missing tile sets its map slot to null, so no background from an earlier
                    // island stays in that slot.
                    if (flash.Object.AreNotEqual(backgroundTile, null))
                    {
                        background = com.alvoria.anno.go.Background.createFromString(backgroundTile.name);
                        this.mGeneralInterface.mIsoDataMap.mBackgroundDataMap.mMap_list[tileIndex] = background;
                    }
                    else
                    {
                        this.mGeneralInterface.mIsoDataMap.mBackgroundDataMap.mMap_list[tileIndex] = null;
                    }
                    tileIndex++;
                    column++;
                }
                row++;
            }
            // Walks the buildings now on the map, created from the building list above, and clears
            // obstacles under each building's grid.
            System.Collections.Generic.List<com.alvoria.anno.go.Building>.Enumerator placedBuildingEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.go.Building>(this.mGeneralInterface.mIsoDataMap.getBuildings_vector());
            while (flash.Object.GetValueFromEnumerator(ref placedBuildingEnumerator, ref building))
            {
                this.mGeneralInterface.mIsoDataMap.removeObstaclesForBuilding(building, building.getBuildingGrid(), 1);
            }
            // The first STREET_LIST component supplies the street definition for every grid index
            // scanned below.
            streetList = this.mGeneralInterface.mComponentController.getFirstComponentData(com.alvoria.anno.components.ComponentTypes.STREET_LIST) as com.alvoria.anno.street.StreetListVO;
            gridIndex = 0;
            // Scans grid indices 0 to 32766; a definition above zero means a street sits at that
            // index, and zero or less is skipped.
            while (gridIndex < 32767)
            {
                
                streetDefinition = streetList.getStreet(gridIndex);
                if (streetDefinition > 0)
                {
                    street = com.alvoria.anno.go.Street.createFromStreetDefintion(gridIndex, streetDefinition);
                    // Each street is put into the map with layer argument 3, and the obstacle at
                    // its cell is removed.
                    this.mGeneralInterface.mIsoDataMap.setGoAtGridPosition(street, 3, gridIndex);
                    this.mGeneralInterface.mIsoDataMap.removeObstacles(gridIndex, 1);
                }
                gridIndex++;
            }
            // Buildings are refreshed only after streets and backgrounds exist; the GUI update and
            // background redraw follow.
            this.zoneUpdateAfterMapRefreshed();
            this.mGeneralInterface.updateGuiOnZoneLoad();
            this.mGeneralInterface.setBackgroundHasChanged(true);
            this.mGeneralInterface.mRefreshZoneIsActive = false;
            // The avatar is read from the zone component controller, a different source than the
            // lists used above.
            playerAvatar = this.mGeneralInterface.mComponentController_Zone.getFirstComponentData(com.alvoria.anno.components.ComponentTypes.AVATAR) as com.alvoria.anno.avatar.AvatarVO;
            com.alvoria.anno.gui.model.AvatarProxy.getInstance().setPlayerAvatar(playerAvatar);
            this.mGeneralInterface.zoneFinished();
            // Client time restarts at zero for the new zone.
            this.mGeneralInterface.setClientTime(0);
            return;
        }// end function

        /// <summary>
        /// Hands the post-load building refresh to the iso data map.
        /// </summary>
        private void zoneUpdateAfterMapRefreshed()
        {
            this.mGeneralInterface.mIsoDataMap.updateBuildingsAfterMapRefresh();
            return;
        }// end function

        /// <summary>
        /// Places one deposit at the VO's grid index. The map object name is "Deposit" followed by
        /// the type's name, and the result is cast to Deposit before its type is set.
        /// </summary>
        private void createDepositFromDepositVO(com.alvoria.anno.deposit.DepositVO _depositVO, bool _genericZone)
        {
            int gridIdx = 0;
            com.alvoria.anno.go.Deposit deposit = null;
            gridIdx = _depositVO.gridIdx;
            deposit = this.mGeneralInterface.mIsoDataMap.setAtGridPosition(8, "Deposit" + _depositVO.type.name, gridIdx) as com.alvoria.anno.go.Deposit;
            deposit.setDepositType(_depositVO.type);
            // Repositions the iso element at that grid index after the deposit has been added.
            this.mGeneralInterface.mIsoDataMap.UpdateObjectPositionsIso(this.mGeneralInterface.mIsoDataMap.mIsoMap_list[gridIdx]);
            return;
        }// end function

        /// <summary>
        /// Acts only in building-select edit mode. A click on a cell in an undiscovered sector
        /// fires the sector-clicked user trigger, selects that sector and returns. Other clicks
        /// send SectorStatusChanged, including those off the map, on empty cells or in discovered
        /// sectors.
        /// </summary>
        public virtual void mouseClickOnMap()
        {
            com.alvoria.anno.go.IsoElement isoAtMouse;
            int sectorId;
            flash.Vector<com.alvoria.anno.component.ComponentVO> sectors;
            com.alvoria.anno.component.ComponentVO go = null;
            com.alvoria.anno.map.SectorVO sector;
            if (this.mGeneralInterface.mCurrentCursor.getEditMode() != EditMode.ANNO_SELECT_BUILDING)
            {
                return;
            }
            var openOverlay = true;
            var gridPosition = this.mGeneralInterface.mCurrentCursor.getGridPosition();
            // Cursor positions outside the iso map skip straight to the notification.
            if (gridPosition >= 0 && gridPosition < this.mGeneralInterface.mIsoDataMap.mIsoMap_list.Length)
            {
                isoAtMouse = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[gridPosition];
                if (!object.ReferenceEquals(isoAtMouse, null)) {
                    sectorId = isoAtMouse.mSectorId;
                    // Sector 0 and ids at or past the state length never take this branch; of the
                    // rest, only those whose status is not DISCOVERED do.
                    if (sectorId > 0 && sectorId < this.mGeneralInterface.mSectorState.Length && flash.Object.AreNotEqual( @global.ui.mSectorState[sectorId], com.alvoria.anno.map.SectorStatus.DISCOVERED))
                    {
                        sectors = this.mGeneralInterface.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.SECTOR);
                        System.Collections.Generic.List<com.alvoria.anno.component.ComponentVO>.Enumerator sectorEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(sectors);
                        // Searches the sector list for the clicked id; each matching entry fires
                        // the trigger and is selected, and the loop does not stop at the first
                        // match.
                        while (flash.Object.GetValueFromEnumerator(ref sectorEnumerator, ref go))
                        {
                            sector = go as com.alvoria.anno.map.SectorVO;
                            if (sector.id == sectorId)
                            {
                                // The trigger receives the sector id as a string.
                                com.alvoria.anno.userTrigger.UserTriggerController.fireTrigger(com.alvoria.anno.trigger.TriggerType.USER_SECTOR_CLICKED, sector.id.ToString(), 1, -1);
                                this.mGeneralInterface.selectSector(sector);
                            }
                        }
                        // Returning here skips the SectorStatusChanged notification.
                        return;
                    }
                }
            }
            // openOverlay is set to true above and never changed, so this runs on every path that
            // reaches it.
            if (openOverlay)
            {
                com.alvoria.anno.gui.ApplicationFacade.sendNotification("SectorStatusChanged", null, null);
            }
            return;
        }// end function
    }
}
