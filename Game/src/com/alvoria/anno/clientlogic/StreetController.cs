/*
 * Lays roads on an isometric grid map in two clicks, and previews, prices, erases and
 * resynchronises them. The first click in street mode stores a start cell and fills two path cost
 * matrices from it. While the cursor moves, renderSetStreetPreview asks the cost matrix controller
 * for a path to the cursor cell, turns it into reusable preview Street objects and tints them by
 * validity and affordability. The second click turns that path into real streets on the map and
 * sends it to the server, and mIsStartPointSet is inverted after each completed click so clicks
 * alternate between start and end. Erasing uses a mouse-down/mouse-up drag with a confirmation
 * dialog for multi-cell deletions, and server street lists are applied either wholesale or by
 * diffing against the streets already on the map.
 */
using com.alvoria.anno.advisor;
using com.alvoria.anno.communication;
using com.alvoria.anno.cost;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.utils;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.island;
using com.alvoria.anno.map;
using com.alvoria.anno.nlib;
using com.alvoria.anno.player;
using com.alvoria.anno.sound;
using com.alvoria.anno.street;

namespace com.alvoria.anno.clientlogic {

    public class StreetController : flash.Object
    {
        /// <summary>
        /// Builds a free-standing, fully sprited road between two cells without touching the
        /// controller's preview list or the map. It refills the shared mPathCostMatrix from
        /// _startGrid, so afterwards getCostMatrixAtGridPos reports costs from this start, not from
        /// the stored starting position. Returns null when the path finder yields no waypoints. The
        /// offsets are added to every piece's pixel position, letting callers draw the road at
        /// another origin.
        /// </summary>
        public static flash.Vector<com.alvoria.anno.go.Street> createCompleteStreetPreview(string _name, int _startGrid, int _endGrid, int _addOffsetX, int _addOffsetY) {

            com.alvoria.anno.street.StreetDefinitionVO streetDefinition = com.alvoria.anno.gameobjects.GameSettingsVO.getStreetDefinitionForName(_name);

            // The matrix is filled from the start cell first, then walked from the end cell to
            // produce the waypoints.
            @global.ui.mCostMatrixController.calculatePathCostMatrix(@global.ui.mStreetController.mPathCostMatrix, _startGrid, false);
            flash.Vector<int> wayPoints = @global.ui.mCostMatrixController.calculateStreetPathFromMatrix(_endGrid, _startGrid, @global.ui.mStreetController.mPathCostMatrix);
            int wayPointCount = wayPoints.Length;
            if (wayPointCount < 1)
            {
                return null;
            }
            com.alvoria.anno.nlib.PosInt isoPos = new com.alvoria.anno.nlib.PosInt();
            flash.Vector<com.alvoria.anno.go.Street> roadAsList = new flash.Vector<com.alvoria.anno.go.Street>();


            int streetGridPos = -1;
            int cursorGridNext = -1;
            int sourceGridPos;

            int current_waypoint;
            int current_nextway;
            int i, j;

            com.alvoria.anno.go.Street street;

            // The first pass creates and positions one Street per waypoint. Sprite numbers need
            // both neighbours, so they are set in a second pass once every grid position is known.
            for (j = 0; j < wayPointCount; j++)
            {
                sourceGridPos = wayPoints[j];
                street = com.alvoria.anno.go.Street.createFromStreetDefintion(sourceGridPos, streetDefinition.id);
                com.alvoria.anno.Calculations.convertStreetGridToPixelPos(sourceGridPos, ref isoPos);
                street.setSubType(street.getStreetSubType());
                street.setGridPos(sourceGridPos);
                street.calculateBorderFields();
                street.setPosition(isoPos.x + _addOffsetX, isoPos.y + _addOffsetY);
                roadAsList.push(street);
            }

            flash.Vector<com.alvoria.anno.go.Street> result = new flash.Vector<com.alvoria.anno.go.Street>();

            // streetGridPos holds the previous cell, -1 at the start, and cursorGridNext the
            // following one, -1 at the end. getVariation turns each into a direction bit and the
            // OR of both picks the sprite: a middle piece whose previous neighbour lies in
            // direction 0 and next in direction 2 gets 1 | 4 = 5, while the first piece carries
            // only its next neighbour's bit.
            for (i = 0; i < roadAsList.Length; i++)
            {
                street = roadAsList[i];
                sourceGridPos = street.getGridPos();
                if (i < roadAsList.Length - 1)
                    cursorGridNext = roadAsList[i + 1].getGridPos();
                else
                    cursorGridNext = -1;
                current_waypoint = getVariation(sourceGridPos, streetGridPos);
                current_nextway = getVariation(sourceGridPos, cursorGridNext);
                current_waypoint |= current_nextway;
                street.calculateSpriteNr(current_waypoint);
                result.push(street);
                streetGridPos = sourceGridPos;
            }
            return result;
        }


        /// <summary>
        /// Per-cell path costs from the current start cell, indexed by grid position; filled by
        /// initCostMatrixForStreetStartPoint and also overwritten by the static
        /// createCompleteStreetPreview.
        /// </summary>
        private ushort[] mPathCostMatrix;
        /// <summary>
        /// The same costs computed with the blocking flag set; used in place of mPathCostMatrix
        /// when the target cell's field type is Blocked.
        /// </summary>
        private ushort[] mPathCostMatrixWithBlocking;
        /// <summary>
        /// True while the next completed click should set the start point; commandSetStreet and the
        /// error path of mouseClickOnMap invert it.
        /// </summary>
        private bool mIsStartPointSet;
        /// <summary>
        /// Most recent path between the start and the cursor, shared by preview rendering and the
        /// final placement.
        /// </summary>
        private flash.Vector<int> mWaypoints;
        /// <summary>
        /// Created lazily by calculateStreetFromWaypoints and resized there to the current path
        /// length.
        /// </summary>
        private flash.Vector<com.alvoria.anno.go.Street> mStreetCreationPreview;
        private flash.Vector<com.alvoria.anno.go.Street> mStreetErasePreview;
        /// <summary>
        /// Grid cells whose street obstacle flag removeStreetPreviewObstacles cleared;
        /// setStreetObstaclesFromLastStreet sets the flag on them again and empties this list.
        /// </summary>
        private flash.Vector<int> mLastStreetCreationPreview;
        private int mStartingPositionGridIdx;
        /// <summary>
        /// Grid cell where an erase drag began, or -1 when no drag is active.
        /// </summary>
        private int mEraseRectStart;
        /// <summary>
        /// Cells walked by commandEraseStreet; it must be non-null whenever that method runs.
        /// </summary>
        private flash.Vector<int> mDeleteRect;
        /// <summary>
        /// Set while the delete confirmation dialog is pending and cleared in its callback.
        /// </summary>
        private bool mIsMarkedForDelete;
        /// <summary>
        /// Cursor cell and alternative-way setting from the last path computation in
        /// renderSetStreetPreview; resetting it to -1 or -2 makes the next preview recompute for
        /// any valid cursor cell.
        /// </summary>
        private int oldCursorGridIdx;
        private bool oldAlternativeWay;
        /// <summary>
        /// Scratch position reused by calculateStreet for grid-to-pixel conversion, so no
        /// allocation is made per preview piece.
        /// </summary>
        private com.alvoria.anno.nlib.PosInt mTempPos;
        /// <summary>
        /// ColorTransform takes red, green, blue and alpha multipliers followed by offsets, so the
        /// initial tint keeps red at 0.9 and damps green and blue to 0.3. The field is public and
        /// static, and renderSetStreetPreview both mutates and replaces it, so every user sees the
        /// latest tint.
        /// </summary>
        public static flash.geom.ColorTransform mDisabledColorTransform = new flash.geom.ColorTransform(0.9, 0.3, 0.3, 0.9, 0, 0, 0, 0);
        private com.alvoria.anno.map.GeneralInterface mGeneralInterface;
        /// <summary>
        /// Both cost matrices get 32768 entries, so every grid index passed to them must be below
        /// that.
        /// </summary>
        public StreetController(com.alvoria.anno.map.GeneralInterface _generalInterface)
        {
            this.mWaypoints = new flash.Vector<int>();
            this.mStreetErasePreview = new flash.Vector<com.alvoria.anno.go.Street>();
            this.mLastStreetCreationPreview = new flash.Vector<int>();
            // -1 marks that no erase drag has started.
            this.mEraseRectStart = -1;
            this.oldCursorGridIdx = -1;
            this.mTempPos = new com.alvoria.anno.nlib.PosInt();
            this.mStreetPathVO = new com.alvoria.anno.street.StreetPathVO();
            this.mPathCostMatrix = new ushort[32768];
            this.mPathCostMatrixWithBlocking = new ushort[32768];
            this.mGeneralInterface = _generalInterface;
        }
        /// <summary>
        /// Reads the plain matrix, which reflects whichever start cell was last used to fill it.
        /// </summary>
        public virtual int getCostMatrixAtGridPos(int gridPos)
        {
            return mPathCostMatrix[gridPos];
        }
        /// <summary>
        /// Forcing the flag to true makes the following commandSetStreet record a start point,
        /// whatever the flag held before.
        /// </summary>
        public bool startPlaceRoad()
        {
            this.mIsStartPointSet = true;
            return this.mouseClickOnMap(false);
        }
        /// <summary>
        /// The end click relies on the flag already being false from the inversion after the start
        /// click.
        /// </summary>
        public bool endPlaceRoad()
        {
            return this.mouseClickOnMap(false);
        }
        /// <summary>
        /// Sends the erase command before changing the local map, then for each listed cell
        /// refreshes the neighbours' sprites and clears the street. Unlike commandEraseStreet it
        /// shows no refund.
        /// </summary>
        public void eraseStreet(com.alvoria.anno.street.StreetEraseListVO streetEraseListVO)
        {
            this.mGeneralInterface.mClientMessages.sendMessage(com.alvoria.anno.communication.COMMAND.ANNO_ERASE_STREET, streetEraseListVO);
            System.Collections.Generic.List<int> streetIds = streetEraseListVO.gridIds.getInternalList();
            for (var count = 0; count < streetIds.Count; count++)
            {
                var streetId = streetIds[count];
                this.removeFourStreetConnectionsAllSectorsGridPos(streetId);
                this.removeStreetGridPos(streetId);
            }
        }
        /// <summary>
        /// Clears the street obstacle flag on each preview cell and records every cell where
        /// removeObstacles returned true, so setStreetObstaclesFromLastStreet can restore the flag
        /// later. Returns true if any recorded cell has a nonzero mExternalResourceTyp; a null road
        /// returns false.
        /// </summary>
        public virtual bool removeStreetPreviewObstacles(System.Collections.Generic.List<com.alvoria.anno.go.Street> road)
        {
            bool beachFound = false;
            if (road != null)
            {
                for (global::System.Int32 i = 0; i < road.Count; i++)
                {
                    com.alvoria.anno.go.Street street = road[i];
                    if (this.mGeneralInterface.mIsoDataMap.removeObstacles(street.getGridPos(), (global::System.Int32)ISOMAP.BLOCKET_BY_STREET))
                    {
                        this.mLastStreetCreationPreview.push(street.getGridPos());
                        if (this.mGeneralInterface.mIsoDataMap.mIsoMap_list[street.getGridPos()].mExternalResourceTyp != 0)
                        {
                            beachFound = true;
                        }
                    }
                }
            }
            return beachFound;
        }
        /// <summary>
        /// A public wrapper that, unlike isStreetAffordable, ignores the building-cost cheat.
        /// </summary>
        public bool doCheckCurrentStreetAffordability()
        {
            return this.checkCurrentStreetAffordability();
        }
        /// <summary>
        /// Plays a whole start click for a given piece list and then draws it. Setting the cached
        /// cursor cell to -2 makes renderSetStreetPreview recompute the path for any valid cell.
        /// The cursor is prepared for the start, the start click is processed, and the cursor is
        /// prepared for the end before the preview is drawn.
        /// </summary>
        public void renderSetStreetPreviewForce(System.Collections.Generic.IList<com.alvoria.anno.go.Street> road, bool _overlay)
        {
            this.oldCursorGridIdx = -2;
            @global.ui.mCurrentCursor.prepareForStartPlaceRoad(road);
            this.startPlaceRoad();
            @global.ui.mCurrentCursor.prepareForEndPlaceRoad(road);
            this.renderSetStreetPreview(_overlay);
        }
        /// <summary>
        /// Turns a path into Street objects: preview pieces kept in mStreetCreationPreview with the
        /// map unchanged, or real map streets. In preview mode the list is cut to the path length
        /// before reuse, so an empty path leaves an empty preview. An old preview of 8 pieces and a
        /// new path of 5 reuses slots 0 to 4; a path of 5 after a preview of 3 reuses 3 slots and
        /// appends 2.
        /// </summary>
        private void calculateStreetFromWaypoints(flash.Vector<int> _wayPoints, int _streetDefinitionId, bool _createStreetPreview)
        {
            int wayPointCount;
            int i = 0;
            wayPointCount = _wayPoints.Length;
            if (_createStreetPreview)
            {
                // Already existing elements get updated
                // New elements get added, rest gets removed later on
                // Better for Memory then destroying GOs and erasing the container.
                this.resetStreetPreview();
                // The preview list is created on first use, and a longer existing list is cut to
                // the path length.
                if (null == this.mStreetCreationPreview)
                {
                    this.mStreetCreationPreview = new flash.Vector<com.alvoria.anno.go.Street>();
                }
                else if (this.mStreetCreationPreview.Length > wayPointCount)
                {
                    this.mStreetCreationPreview.Length = wayPointCount;
                }
            }
            if (wayPointCount < 1)
            {
                return;
            }
            int oldStreetIdx = -1;
            for (; i < wayPointCount; i++)
            {
                // A slot can be reused only within the current list length; -1 tells
                // calculateStreet to append.
                oldStreetIdx = _createStreetPreview && i < this.mStreetCreationPreview.Length ? i : -1;
                // Only the final waypoint updates the cursor graphic.
                this.calculateStreet(_streetDefinitionId, _wayPoints[i], _createStreetPreview, i + 1 == wayPointCount, oldStreetIdx);
            }
        }
        /// <summary>
        /// Places or previews one piece at _grid. The definition id never drops below the one
        /// already on the cell, so requesting 1 on a cell holding 3 uses 3.
        /// </summary>
        private void calculateStreet(int _streetDefinition, int _grid, bool _createStreetPreview, bool _updateCursor, int oldStreetIdx)
        {
            com.alvoria.anno.go.Street street = null;
            global::com.alvoria.anno.go.Street existingStreet = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[_grid].mStreet;
            if (existingStreet != null)
            {
                // Ids are compared numerically, and only a higher existing id replaces the
                // requested one.
                if (existingStreet.getStreetDefinition() > _streetDefinition)
                {
                    _streetDefinition = existingStreet.getStreetDefinition();
                }
            }
            // A preview slot is reused only when its definition matches; otherwise a new Street is
            // created and replaces that slot.
            if (_createStreetPreview && oldStreetIdx >= 0 && this.mStreetCreationPreview[oldStreetIdx].getStreetDefinition() == _streetDefinition)
            {
                // Just update grid pos
                street = this.mStreetCreationPreview[oldStreetIdx];
                street.setGridPos(_grid);
            }
            else
            {
                // Create new Street Element
                street = global::com.alvoria.anno.go.Street.createFromStreetDefintion(_grid, _streetDefinition);
            }
            if (_updateCursor)
            {
                global::com.alvoria.anno.street.StreetDefinitionVO streetDefinitionVO = global::com.alvoria.anno.gameobjects.GameSettingsVO.getStreetDefinition(_streetDefinition);
            // The cursor shows the chosen definition's name with "_0" appended, the same form
            // getNameOfSpriteLibElementFromType produces.
            this.mGeneralInterface.mCurrentCursor.setCursorGfx(3, streetDefinitionVO.name + "_0");
            }

            if (_createStreetPreview)
            {
                global::com.alvoria.anno.Calculations.convertStreetGridToPixelPos(_grid, ref this.mTempPos);
                street.setSubType(street.getStreetSubType());
                street.setGridPos(_grid);
                street.calculateBorderFields();
                // Preview pieces are shifted by the map's minimum pixel position so they line up
                // with the drawn map.
                street.setPosition(this.mTempPos.x + @global.ui.mIsoDataMap.mMapPos.minX, this.mTempPos.y + @global.ui.mIsoDataMap.mMapPos.minY);
                if (oldStreetIdx < 0)
                {
                    this.mStreetCreationPreview.push(street);
                }
                else
                {
                    this.mStreetCreationPreview[oldStreetIdx] = street;
                }
            }
            else
            {
                // Real placement clears the street obstacle flag, stores the street on the cell,
                // then recomputes borders; preview mode never changes the map.
                this.mGeneralInterface.mIsoDataMap.removeObstacles(_grid, (int)ISOMAP.BLOCKET_BY_STREET);
                // setStreetGridPos stores the street on the cell, and for INVALID_GRID it stores
                // nothing.
                setStreetGridPos(street, _grid);
                street.calculateBorderFields();
                this.mGeneralInterface.setBackgroundHasChanged(true);
            }
        }
        /// <summary>
        /// Maps the relative pixel offset of _to from _from to a connection direction. Equal
        /// coordinates fall into the else branches, so identical points return EAST.
        /// </summary>
        public static global::System.Int32 getStreetDirection(ref com.alvoria.anno.nlib.PosInt _from, ref com.alvoria.anno.nlib.PosInt _to)
        {
            if (_to.x > _from.x)
            {
                if (_to.y > _from.y)
                    return (int)STREET_CONNECTIONS.WEST; // WEST!
                else
                    return (int)STREET_CONNECTIONS.NORTH; // NORD!
            }
            else
            {
                if (_to.y > _from.y)
                    return (int)STREET_CONNECTIONS.SOUTH; // SUED!
                else
                    return (int)STREET_CONNECTIONS.EAST; // OST!
            }
        }
        /// <summary>
        /// Appends "_0" only when the type has no underscore: "road" becomes "road_0", and "road_2"
        /// is returned unchanged.
        /// </summary>
        public static global::System.String getNameOfSpriteLibElementFromType(global::System.String _streetType)
        {
            if (_streetType.IndexOf("_") == -1)
            {
                return _streetType + "_0";
            }
            else
            {
                return _streetType;
            }
        }
        /// <summary>
        /// For Calculations.INVALID_GRID (see convertPixelPosToStreetGridPos below), nothing is
        /// stored and false is returned. _b is cast to Street, so it must be a Street for any valid
        /// grid.
        /// </summary>
        public virtual bool setStreetGridPos(com.alvoria.anno.go.GO _b, int _grid)
        {
            global::com.alvoria.anno.go.Street street = null;

            if (_grid != Calculations.INVALID_GRID)
            {
                street = _b as com.alvoria.anno.go.Street;
                street.setGridPos(_grid);
                this.mGeneralInterface.mIsoDataMap.mIsoMap_list[_grid].setStreet(mGeneralInterface.mIsoDataMap, street);
                return true;
            }

            return false;
        }
        public virtual void setStartPointState()
        {
            this.mIsStartPointSet = true;
        }
        public virtual bool getStartPointState()
        {
            return this.mIsStartPointSet;
        }
        /// <summary>
        /// Handles a map click in street-begin edit mode; any other mode returns false.
        /// Affordability is checked before cursor validity, so an unaffordable road reports that
        /// even on a blocked cell. On error the localized text floats in red at the cursor cell,
        /// the flag is inverted and false is returned.
        /// </summary>
        public virtual bool mouseClickOnMap(bool ctrlKey)
        {
            string errorMessage = null;
            int cursorValid = 0;
            com.alvoria.anno.street.StreetDefinitionVO streetDefinition = null;

            //handle Setting a Street
            if (mGeneralInterface.mCurrentCursor.getEditMode() == EditMode.ANNO_SET_STREET_BEGIN)
            {
                errorMessage = null;
                //player dosn't have money to buy the road
                cursorValid = mGeneralInterface.mCurrentCursor.getCursorValid();
                if (!mGeneralInterface.mStreetController.isStreetAffordable())
                {
                    errorMessage = "BUILDING_NOT_AFFORDABLE";
                }
                else if (cursorValid != CURSOR_VALID.OK)
                {
                    // Codes from BLOCKING_START to BLOCKING_END count as blocked, with fog
                    // reported separately; any other non-OK code is reported as not placeable.
                    if (cursorValid >= CURSOR_VALID.BLOCKING_START && cursorValid <= CURSOR_VALID.BLOCKING_END)
                    {
                        if (cursorValid == CURSOR_VALID.BLOCKING_COVERED_WITH_FOG)
                        {
                            errorMessage = "BUILDING_PLACE_IS_COVERED_WITH_FOG";
                        }
                        else
                        {
                            errorMessage = "BUILDING_BLOCKED";
                        }
                    }
                    else
                    {
                        errorMessage = "BUILDING_NOT_PLACABLE";
                    }
                }
                if (errorMessage != null)
                {
                    // Message keys are looked up in the "LAB" text group before display.
                    errorMessage = LocaManager.getInstance().getText("LAB", errorMessage, null);
                    mGeneralInterface.mFloatingElementManager.addTextToGridPos(mGeneralInterface.mCurrentCursor.getGridPosition(), errorMessage, FloatingElementItem.mRed, 1);
                    // This matches the inversion commandSetStreet performs at its end, so a
                    // rejected click flips the start/end state just as a completed one does.
                    this.mIsStartPointSet = !this.mIsStartPointSet;
                    return false;
                }
                // If the cursor's street name has no definition, nothing is placed, yet true is
                // returned and the flag stays unchanged.
                streetDefinition = GameSettingsVO.getStreetDefinitionForName(mGeneralInterface.mCurrentCursor.getCursorObjectNameForStreet());
                //everything is correct, so place the street
                if (streetDefinition != null)
                {
                    // sendServerCommand is true here, so a finishing click always sends the path
                    // to the server.
                    this.commandSetStreet(mGeneralInterface.mCurrentCursor.getGridPosition(),
                            mGeneralInterface.mCurrentCursor.getCursorXPixelPos(),
                            mGeneralInterface.mCurrentCursor.getCursorYPixelPos(),
                            streetDefinition.getId(),
                            true);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Starts an erase drag only when the press is inside the map, no building lies under the
        /// unsnapped cursor and the cursor cell holds a street.
        /// </summary>
        public virtual void mouseDownOnMap()
        {
            com.alvoria.anno.go.Building building = null;

            if (mGeneralInterface.mCurrentCursor.getEditMode() == EditMode.ANNO_SET_ERASEMODE &&
                mGeneralInterface.mIsoDataMap.IsPositionInsideMapPixelPos(mGeneralInterface.mCurrentCursor.getCursorXPixelPos(), mGeneralInterface.mCurrentCursor.getCursorYPixelPos()))
            {
                building = mGeneralInterface.mIsoDataMap.searchForBuildingAtPosition(
                                            mGeneralInterface.mCurrentCursor.getCursorXPixelPosNotSnapped(),
                                            mGeneralInterface.mCurrentCursor.getCursorYPixelPosNotSnapped());
                if (building == null && (mGeneralInterface.mIsoDataMap.getIsoElementFromGridPosition(mGeneralInterface.mCurrentCursor.getGridPosition())).mStreet != null)
                {
                    // -1 makes the next preview recompute for any valid cursor cell.
                    this.oldCursorGridIdx = -1;
                    this.mEraseRectStart = mGeneralInterface.mCurrentCursor.getGridPosition();
                    mGeneralInterface.mCurrentCursor.setCursorEditMode(EditMode.ANNO_ERASE_STREET_DRAG);
                }
            }
        }
        /// <summary>
        /// Ends an erase drag. More than one previewed piece asks for confirmation through the
        /// advisor dialog; one or no piece erases at once when the release is inside the map.
        /// </summary>
        public virtual void mouseUpOnMap()
        {
            if (mGeneralInterface.mCurrentCursor.getEditMode() == EditMode.ANNO_ERASE_STREET_DRAG && this.mEraseRectStart != -1)
            {
                if (this.mStreetErasePreview.Length > 1)
                {
                    this.mIsMarkedForDelete = true;
                    if (this.mGeneralInterface.mIsoDataMap.IsPositionInsideMapPixelPos(this.mGeneralInterface.mCurrentCursor.getCursorXPixelPos(), mGeneralInterface.mCurrentCursor.getCursorYPixelPos()))
                    {
                        mGeneralInterface.setDefaultSelectMode();

                        GameMediator.showAdvisor
                        (
                            "AdvisorDeleteStreetTitle",
                            "AdvisorDeleteStreetText",
                            (uint)AOT.Mediators.AdvisorScreenMediator.Button.YES | (uint)AOT.Mediators.AdvisorScreenMediator.Button.NO,
                            (uint result) =>
                            {
                                // The callback runs after the user answers. Only YES erases, but
                                // either answer returns to erase mode, copies the stage pointer
                                // into the cursor's stored mouse position and clears the drag
                                // state.
                                if (result == (uint)AOT.Mediators.AdvisorScreenMediator.Button.YES)
                                {
                                    this.commandEraseStreet(true);
                                }
                                ZoneProxy.getInstance().activateEraseModeAlways();
                                int local_mX = mx.core.FlexGlobals.topLevelApplication.stage.mouseX;
                                int local_mY = mx.core.FlexGlobals.topLevelApplication.stage.mouseY;
                                this.mGeneralInterface.mCurrentCursor.mLastMousePosition.x = local_mX;
                                this.mGeneralInterface.mCurrentCursor.mLastMousePosition.y = local_mY;
                                mEraseRectStart = -1;
                                mIsMarkedForDelete = false;
                            }
                        );
                    }
                }
                else
                {
                    if (this.mGeneralInterface.mIsoDataMap.IsPositionInsideMapPixelPos(this.mGeneralInterface.mCurrentCursor.getCursorXPixelPos(), mGeneralInterface.mCurrentCursor.getCursorYPixelPos()))
                    {
                        this.commandEraseStreet(true);
                    }
                    ZoneProxy.getInstance().activateEraseModeAlways();
                    this.mEraseRectStart = -1;
                }
            }
        }
        /// <summary>
        /// Erases every street listed in mDeleteRect. When asked, it first tells the server,
        /// listing only the cells that still hold a street. Each removed cell adds its definition's
        /// costs at factor 1.0 to a refund total, which CostUtil turns into green floating icons.
        /// </summary>
        public virtual void commandEraseStreet(bool sendServerCommand = false)
        {
            int gridIdx = 0;
            com.alvoria.anno.go.IsoElement isoElement = null;
            com.alvoria.anno.street.StreetEraseListVO eraseList = null;
            com.alvoria.anno.player.PlayerVO playerVO = null;
            com.alvoria.anno.cost.CostContainerVO refundCost = null;
            int idx = 0;
            com.alvoria.anno.street.StreetDefinitionVO streetDefinition = null;
            flash.Vector<com.alvoria.anno.cost.CostEntryVO> costs = null;


            flash.Vector<com.alvoria.anno.cost.CostEntryVO> refundEntries;



            if (sendServerCommand)
            {
                eraseList = new StreetEraseListVO();
                for (idx = 0; idx < this.mDeleteRect.Length; idx++)
                {
                    gridIdx = this.mDeleteRect[idx];
                    isoElement = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[gridIdx];
                    if (isoElement.mStreet != null)
                    {
                        eraseList.gridIds.push(gridIdx);
                    }
                }
                this.mGeneralInterface.mClientMessages.sendMessage(COMMAND.ANNO_ERASE_STREET, eraseList);
            }

            playerVO = @global.ui.mPlayerVO;
            refundCost = new CostContainerVO();
            for (idx = 0; idx < this.mDeleteRect.Length; idx++)
            {
                gridIdx = this.mDeleteRect[idx];
                isoElement = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[gridIdx];
                if (isoElement.mStreet != null)
                {
                    streetDefinition = isoElement.mStreet.getStreetDefinitionVO();
                    // Streets without a definition or without costs are still removed but add
                    // nothing to the refund.
                    if (streetDefinition != null && streetDefinition.getCosts() != null)
                    {
                        costs = streetDefinition.getCosts().getList();
                        refundCost.addAll(streetDefinition.getCosts(), 1.0);
                    }
                    // Neighbours are refreshed before the cell is cleared, the same order
                    // eraseStreet and fixStreetFromStreetList use.
                    this.removeFourStreetConnectionsAllSectorsGridPos(gridIdx);
                    this.mGeneralInterface.mStreetController.removeStreetGridPos(gridIdx);

                }
            }
            refundEntries = CostUtil.createRefundListforFloatingIcons(refundCost.getList(), playerVO);
            com.alvoria.anno.nlib.PosInt mousePos = new com.alvoria.anno.nlib.PosInt(mx.core.FlexGlobals.topLevelApplication.stage.mouseX, mx.core.FlexGlobals.topLevelApplication.stage.mouseY);
            mGeneralInterface.mCurrentCursor.convertScreenPosToMapPos(ref mousePos);

            // Icons appear at the street cell under the mouse, or at the cursor's cell when the
            // mouse maps to INVALID_GRID.
            int gridPos = Calculations.convertPixelPosToStreetGridPos(mousePos.x, mousePos.y);
            if (gridPos == Calculations.INVALID_GRID)
                gridPos = mGeneralInterface.mCurrentCursor.getGridPosition();
            mGeneralInterface.mFloatingElementManager.addCostEntryVOListToGridPos(gridPos, refundEntries, FloatingElementItem.mGreen);
            this.mGeneralInterface.setBackgroundHasChanged(true);
        }
        /// <summary>
        /// Handles one click of the two-click placement. With the flag set, it records the start
        /// cell, fills both cost matrices from it and informs the advisor. Otherwise it refills the
        /// matrices from the stored start, finds the path to the clicked cell, places real streets
        /// along it, optionally sends the path to the server and resets the cost preview. The flag
        /// is inverted at the end in both cases.
        /// </summary>
        public virtual void commandSetStreet(int cursorGridIdx, int cursorPixelPosX, int cursorPixelPosY, int streetDefintionId, global::System.Boolean sendServerCommand = false)
        {
            FieldType fieldType = null;
            flash.Vector<int> wayPoints = null;
            int wayPoint = 0;
            //First point clicked
            if (this.mIsStartPointSet)
            {
                this.mStartingPositionGridIdx = cursorGridIdx;
                this.initCostMatrixForStreetStartPoint();
                AdvisorManager.streetStartPointSet(cursorGridIdx);
            }
            //Second point clicked and the road is created
            else
            {
                // Both matrices are filled again from the stored start before pathing to the
                // clicked cell.
                this.initCostMatrixForStreetStartPoint();
                fieldType = mGeneralInterface.mIsoDataMap.mIsoMap_list[cursorGridIdx].getFieldType();
                if (fieldType == FieldType.Blocked)
                {
                    // A blocked target is pathed through the blocking matrix, and the path is cut
                    // before its first blocked cell; a path whose third cell is blocked keeps only
                    // its first two.
                    wayPoints = this.mGeneralInterface.mCostMatrixController.calculateStreetPathFromMatrix(cursorGridIdx, this.mStartingPositionGridIdx, mPathCostMatrixWithBlocking);
                    this.mWaypoints.Length = 0;
                    for (var idx = 0; idx < wayPoints.Length; idx++)
                    {
                        wayPoint = wayPoints[idx];
                        if (this.mGeneralInterface.mIsoDataMap.mIsoMap_list[wayPoint].mFieldType == FieldType.Blocked)
                        {
                            break;
                        }
                        this.mWaypoints.push(wayPoint);
                    }
                }
                else
                {
                    // Here mWaypoints takes the returned vector itself, while the blocked branch
                    // refills the existing vector.
                    this.mWaypoints = this.mGeneralInterface.mCostMatrixController.calculateStreetPathFromMatrix(cursorGridIdx, this.mStartingPositionGridIdx, mPathCostMatrix);
                }
                this.calculateStreetFromWaypoints(this.mWaypoints, streetDefintionId, false);

                if (sendServerCommand)
                {
                    // Build costs are removed from goods before the message goes out.
                    // mStreetPathVO is reused, so its path is emptied before setPath.
                    GoodsProxy.getInstance().removeBuildCosts();
                    com.alvoria.anno.gui.ApplicationFacade.sendNotification("PlacedStreet", null, null);
                    this.mStreetPathVO.path.Length = 0;
                    this.mStreetPathVO.streetDefinitionId = streetDefintionId;
                    this.mStreetPathVO.setPath(this.mWaypoints);
                    this.mGeneralInterface.mClientMessages.sendMessage(COMMAND.ANNO_SET_STREET_END, this.mStreetPathVO);
                }
                // After placement the floating cost preview shows one piece's definition costs,
                // and the street build costs are reset.
                mGeneralInterface.mCurrentCursor.setFloatingCostPreview(GameSettingsVO.getStreetDefinition(streetDefintionId).costs);
                AdvisorManager.placedNewStreet();

                GoodsProxy.getInstance().resetBuildCostsForStreet();
            }
            this.mIsStartPointSet = !this.mIsStartPointSet;
        }
        /// <summary>
        /// Encodes where _nextId lies relative to _gridId as one bit: directions 0 to 3 of
        /// moveStreetGridToDir8 give 1, 2, 4 and 8. -1, or a cell not adjacent in those directions,
        /// gives 0, so OR-ing the bits of both neighbours yields a 4-bit mask for
        /// calculateSpriteNr.
        /// </summary>
        public static global::System.Int32 getVariation(int _gridId, int _nextId)
        {
            if (_nextId == -1)
            {
                return 0;
            }
            if (global::com.alvoria.anno.Calculations.moveStreetGridToDir8(_gridId, 0) == _nextId)
            {
                return 1;
            }
            if (global::com.alvoria.anno.Calculations.moveStreetGridToDir8(_gridId, 1) == _nextId)
            {
                return 2;
            }
            if (global::com.alvoria.anno.Calculations.moveStreetGridToDir8(_gridId, 2) == _nextId)
            {
                return 4;
            }
            if (global::com.alvoria.anno.Calculations.moveStreetGridToDir8(_gridId, 3) == _nextId)
            {
                return 8;
            }
            return 0;
        }
        /// <summary>
        /// Returns the last preview piece, the one built for the final waypoint that also set the
        /// cursor graphic, or null when there is no preview.
        /// </summary>
        public virtual com.alvoria.anno.go.Street getFirstElementOfStreetPreviewForCursor()
        {
            if (null == this.mStreetCreationPreview || 0 == this.mStreetCreationPreview.Length)
            {
                return null;
            }
            return this.mStreetCreationPreview[this.mStreetCreationPreview.Length - 1];
        }

        /// <summary>
        /// mStartingPositionGridIdx must be set first. Both matrices start from it and differ only
        /// in the blocking flag passed as the last argument.
        /// </summary>
        public virtual void initCostMatrixForStreetStartPoint()
        {
            mGeneralInterface.mCostMatrixController.calculatePathCostMatrix(this.mPathCostMatrix, this.mStartingPositionGridIdx, false);
            mGeneralInterface.mCostMatrixController.calculatePathCostMatrix(this.mPathCostMatrixWithBlocking, this.mStartingPositionGridIdx, true);
        }
        /// <summary>
        /// Once the server has answered, shows the pending build costs in red at their stored grid
        /// position; null or empty costs show nothing.
        /// </summary>
        public virtual void handleSetStreetAfterServerAnswered()
        {
            var _goodsProxy = GoodsProxy.getInstance();
            var costs = _goodsProxy.getBuildCostContainerVO();
            var costGridPos = _goodsProxy.getBuildCostGridPosition();
            if (null != costs && costs.list.Length > 0)
            {
                mGeneralInterface.mFloatingElementManager.addCostEntryVOListToGridPos(costGridPos, costs.list, FloatingElementItem.mRed);
            }
        }
        /// <summary>
        /// Draws the road from the stored start to the cursor. It acts only in street-begin mode
        /// after the start has been set, which is when the flag is false.
        /// </summary>
        public virtual void renderSetStreetPreview(bool _overlay)
        {
            int gridIdx = 0;
            global::com.alvoria.anno.street.StreetDefinitionVO streetDefinitionVO = null;
            global::com.alvoria.anno.island.FieldType fieldType = null;
            int lastGridIdx = 0;
            int nextGridIdx = 0;
            int current_waypoint = 0;
            int current_nextway = 0;
            int i;
            bool tintSet = false;
            double flashValue = 0;
            com.alvoria.anno.go.Street street;

            if (mGeneralInterface.mCurrentCursor.getEditMode() == EditMode.ANNO_SET_STREET_BEGIN && !this.mIsStartPointSet)
            {
                gridIdx = mGeneralInterface.mCurrentCursor.getGridPosition();
                streetDefinitionVO = GameSettingsVO.getStreetDefinitionForName(mGeneralInterface.mCurrentCursor.getCursorObjectNameForStreet());
                // The path and costs are recomputed only when the cursor cell or the
                // alternative-way setting changes. An invalid cursor cell (INVALID_GRID) keeps the
                // previous path.
                if (this.oldCursorGridIdx != gridIdx || this.oldAlternativeWay != mGeneralInterface.mCostMatrixController.mAlternativeWay)
                {
                    // Else the street is not updated due to the save of old calculations
                    if(gridIdx != Calculations.INVALID_GRID)
                    {
                        // The cache is updated only for valid cells, so moving off the map and
                        // back to the same cell does not trigger a recompute.
                        this.oldCursorGridIdx = gridIdx;
                        this.oldAlternativeWay = mGeneralInterface.mCostMatrixController.mAlternativeWay;
                        fieldType = mGeneralInterface.mIsoDataMap.mIsoMap_list[gridIdx].getFieldType();
                        if(fieldType == FieldType.Blocked)
                        {
                            // The preview keeps blocked cells in the path, unlike
                            // commandSetStreet, which cuts it; when not in overlay mode, the
                            // render loop below skips those cells instead.
                            this.mWaypoints = mGeneralInterface.mCostMatrixController.calculateStreetPathFromMatrix(gridIdx, this.mStartingPositionGridIdx, mPathCostMatrixWithBlocking);
                        }
                    else
                    {
                        this.mWaypoints = mGeneralInterface.mCostMatrixController.calculateStreetPathFromMatrix(gridIdx, this.mStartingPositionGridIdx, mPathCostMatrix);
                    }

                        // The path VO is filled whenever a goods proxy exists, but costs, their
                        // floating preview and the notification only follow when the UI type is
                        // GAME.
                        if (GoodsProxy.getInstance() != null)
                    {
                        this.mStreetPathVO.path.Length = 0;
                        this.mStreetPathVO.streetDefinitionId = streetDefinitionVO.getId();
                        this.mStreetPathVO.setPath(this.mWaypoints);
                        if (@global.ui.mEnumUIType == UITYPE.GAME)
                        {
                            GoodsProxy.getInstance().setBuildCostsForStreet(this.mStreetPathVO);
                            @global.ui.mCurrentCursor.setFloatingCostPreview(GoodsProxy.getInstance().getBuildCostContainerVO());
                            com.alvoria.anno.gui.ApplicationFacade.sendNotification("PlacingStreet", null, null);
                        }
                    }
                    }
                }

                // Pieces are rebuilt from mWaypoints on every call, even when the path was not
                // recomputed.
                this.calculateStreetFromWaypoints(this.mWaypoints, streetDefinitionVO.id, true);



                lastGridIdx = -1;
                nextGridIdx = -1;
                current_nextway = -1;
                current_waypoint = 0;
                tintSet = false;

                // Tint choice: a valid cursor flashes grey when the road is unaffordable and
                // brightens otherwise; an invalid cursor gets a red tint that also flashes when
                // unaffordable. tintSet is always true after this block.
                if (mGeneralInterface.mCurrentCursor.getCursorValid() == CURSOR_VALID.OK)
                {
                    if (!mGeneralInterface.mStreetController.isStreetAffordable())
                    {
                        // An unaffordable road pulses: each multiplier is the timer value times
                        // 0.001 plus 0.5, on all three channels here for a grey pulse, and on red
                        // only in the invalid-cursor branch.
                        flashValue = Misc.GetFlashingValueUsingTimer(500) * 0.001;
                        mDisabledColorTransform.redMultiplier = flashValue + 0.5;
                        mDisabledColorTransform.greenMultiplier = flashValue + 0.5;
                        mDisabledColorTransform.blueMultiplier = flashValue + 0.5;
                        tintSet = true;
                    }
                    else
                    {
                        // Once the static field is replaced, later calls mutate this new bright
                        // transform, whose alpha multiplier stays 1.0 from then on.
                        mDisabledColorTransform = new flash.geom.ColorTransform(1.4, 1.4, 1.4, 1.0, 0, 0, 0, 0);
                        tintSet = true;
                    }
                }
                else if (!mGeneralInterface.mStreetController.isStreetAffordable())
                {
                    flashValue = Misc.GetFlashingValueUsingTimer(500) * 0.001;
                    mDisabledColorTransform.redMultiplier = flashValue + 0.5;
                    mDisabledColorTransform.greenMultiplier = 0.5;
                    mDisabledColorTransform.blueMultiplier = 0.5;
                    tintSet = true;
                }
                else
                {
                    mDisabledColorTransform.redMultiplier = 1.0;
                    mDisabledColorTransform.greenMultiplier = 0.5;
                    mDisabledColorTransform.blueMultiplier = 0.5;
                    tintSet = true;
                }

                // This uses the same neighbour mask as createCompleteStreetPreview, with
                // lastGridIdx at -1 for the first piece and nextGridIdx at -1 for the last.
                for (i = 0; i < this.mStreetCreationPreview.Length; i++)
                {
                    street = this.mStreetCreationPreview[i];
                    gridIdx = street.getGridPos();
                    if (i < this.mStreetCreationPreview.Length - 1)
                        nextGridIdx = this.mStreetCreationPreview[i + 1].getGridPos();
                    else
                        nextGridIdx = -1;
                    current_waypoint = getVariation(gridIdx, lastGridIdx);
                    current_nextway = getVariation(gridIdx, nextGridIdx);
                    current_waypoint |= current_nextway;
                    street.calculateSpriteNr(current_waypoint);
                    fieldType = mGeneralInterface.mIsoDataMap.mIsoMap_list[gridIdx].mFieldType;
                    // In overlay mode every piece is tinted, because tintSet is always true.
                    // Without overlay, blocked cells are skipped and the other pieces are drawn
                    // plainly.
                    if (_overlay)
                    {
                        if (fieldType == FieldType.Blocked || tintSet)
                        {
                            street.renderDraw(street.mX, street.mY, mDisabledColorTransform);
                        }
                    }
                    else if (fieldType != FieldType.Blocked)
                    {
                        street.render();
                    }
                    lastGridIdx = gridIdx;
                }
            }
        }
        /// <summary>
        /// The cheat that disables building costs makes every road affordable; otherwise the
        /// current build costs are checked.
        /// </summary>
        public virtual bool isStreetAffordable()
        {
            if (@global.ui.mPlayerVO.isCheatActive(com.alvoria.anno.cheat.GameCheats.DISABLE_BUILDING_COSTS))
            {
                return true;
            }
            return this.checkCurrentStreetAffordability();
        }

        ///<Summary> Collision Test contains area test and check of grid pos in isoDataMap  </Summary>
        public virtual int isStreetPlacableAtGridPosition(global::com.alvoria.anno.go.GO _go, int _grid)
        {
            if (mGeneralInterface.mIsoDataMap.isFogAtGridPosition(_grid))
            {
                return CURSOR_VALID.BLOCKING_STREET_COVERED_WITH_FOG;
            }
            else if (mGeneralInterface.mIsoDataMap.IsBlockedSafe(_grid)) //ON BUILDING CHECK
            {
                return CURSOR_VALID.BLOCKING_STREET_GENERAL;
            }
            else if (!AdvisorManager.isStreetPlacable(_go, _grid))
            {
                return CURSOR_VALID.BLOCKING_STREET_GENERAL;
            }
            return CURSOR_VALID.OK;
        }

        /// <summary>
        /// When there are no pending build costs, the road counts as affordable; otherwise the cost
        /// list is checked against the island's goods and the player.
        /// </summary>
        private bool checkCurrentStreetAffordability()
        {
            cost.CostContainerVO buildCosts;
            mx.collections.ArrayCollection buildCostCollection;
            player.PlayerVO playerVO;
            good.GoodsContainerVO goodsContainer;
            buildCosts = GoodsProxy.getInstance().getBuildCostContainerVO();
            if (buildCosts == null)
            {
                return true;
            }
            buildCostCollection = CostUtil.toArrayCollection(buildCosts.list);
            playerVO = @global.ui.mPlayerVO;
            goodsContainer = ZoneProxy.getIslandGoodsContainer();
            return CostUtil.updateAffordabillity(buildCostCollection, goodsContainer, playerVO);
        }
        /// <summary>
        /// Appends the preview's grid positions in list order without clearing _gridList; with no
        /// preview the list is left untouched.
        /// </summary>
        public virtual void copyPreviewToGridList(flash.Vector<int> _gridList)
        {
            int i = 0;
            if (null == this.mStreetCreationPreview)
            {
                return;
            }
            for (i = 0; i < this.mStreetCreationPreview.Length; i++)
            {
                _gridList.push(this.mStreetCreationPreview[i].getGridPos());
            }
        }
        public virtual void printStreetPreview()
        {
            string gridIdsText = null;
            int i = 0;
            com.alvoria.anno.go.Street street = null;
            if (null == this.mStreetCreationPreview)
            {
                return;
            }
            gridIdsText = global::System.String.Empty;
            for (i = 0; i < this.mStreetCreationPreview.Length; i++)
            {
                street = this.mStreetCreationPreview[i];
                gridIdsText += "" + street.getGridPos() + ",";
            }
        }
        /// <summary>
        /// Clears the street from the cell and, when the cell has a free object container, calls
        /// freeObjectContainerSetHidden with 0. Returns false and does nothing when the cell had no
        /// street.
        /// </summary>
        public virtual bool removeStreetGridPos(global::System.Int32 _grid)
        {
            global::com.alvoria.anno.go.IsoElement isoElement = null;

            isoElement = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[_grid];

            if (isoElement.mStreet != null)
            {
                isoElement.setStreet(mGeneralInterface.mIsoDataMap, null);
                if (null != isoElement.mFreeObjectContainer)
                {
                    isoElement.freeObjectContainerSetHidden(mGeneralInterface.mIsoDataMap, 0);
                }
                return true;
            }

            return false;
        }
        /// <summary>
        /// Asks the street in each of the four neighbours in directions 0 to 3, the same directions
        /// getVariation encodes, to recheck its sprite.
        /// </summary>
        public virtual void removeFourStreetConnectionsAllSectorsGridPos(global::System.Int32 _grid)
        {
            removeStreetConnectionsAllSectorsGridPos(global::com.alvoria.anno.Calculations.moveStreetGridToDir8(_grid, 0));
            removeStreetConnectionsAllSectorsGridPos(global::com.alvoria.anno.Calculations.moveStreetGridToDir8(_grid, 1));
            removeStreetConnectionsAllSectorsGridPos(global::com.alvoria.anno.Calculations.moveStreetGridToDir8(_grid, 2));
            removeStreetConnectionsAllSectorsGridPos(global::com.alvoria.anno.Calculations.moveStreetGridToDir8(_grid, 3));
        }
        /// <summary>
        /// Only invalidates each piece's border; the pieces stay in the list for reuse.
        /// </summary>
        public virtual void resetStreetPreview()
        {
            int i = 0;
            com.alvoria.anno.go.Street street = null;
            if (null != this.mStreetCreationPreview)
            {
                for (i = 0; i < this.mStreetCreationPreview.Length; i++)
                {
                    street = this.mStreetCreationPreview[i];
                    street.invalidateBorder();
                }
            }
        }
        /// <summary>
        /// Restores the street obstacle flag on every cell recorded by removeStreetPreviewObstacles
        /// and empties the record; returns false when nothing was recorded.
        /// </summary>
        public virtual global::System.Boolean setStreetObstaclesFromLastStreet()
        {
            if (0 == this.mLastStreetCreationPreview.Length)
            {
                return false;
            }

            foreach (var item in this.mLastStreetCreationPreview)
            {
                this.mGeneralInterface.mIsoDataMap.setObstacles(item, (global::System.Int32)ISOMAP.BLOCKET_BY_STREET);
            }
            this.mLastStreetCreationPreview.Length = 0;
            return true;
        }
        /// <summary>
        /// Empty neighbour cells are ignored.
        /// </summary>
        private void removeStreetConnectionsAllSectorsGridPos(global::System.Int32 _grid)
        {
            com.alvoria.anno.go.Street street = null;
            street = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[_grid].mStreet;
            if (null == street)
            {
                return;
            }
            street.checkSpriteNr();
        }

        public virtual global::System.Int32 getStartingPosition()
        {
            return this.mStartingPositionGridIdx;
        }

        /// <summary>
        /// Charges only the path cells whose stored definition differs from the chosen one, so
        /// re-laying the same road type costs nothing. For example, a 10-cell path with 4 cells
        /// already of that definition gives a count of 6, and each cost entry is added with factor
        /// 6. totalCosts is zeroed first, and the same container is returned.
        /// </summary>
        public static com.alvoria.anno.cost.CostContainerVO calculateStreetCosts(com.alvoria.anno.cost.CostContainerVO totalCosts, com.alvoria.anno.street.StreetListVO _streetList, com.alvoria.anno.street.StreetDefinitionVO _streetDefinition, com.alvoria.anno.street.StreetPathVO _streetPathSimpleVO)
        {
            int changedCellCount = 0;
            int cellDefinitionId = 0;
            totalCosts.setAmountsToZero();
            changedCellCount = 0;
            cellDefinitionId = 0;
            // A grid id that appears twice in the path is counted once per occurrence.
            foreach (var gridId in _streetPathSimpleVO.path)
            {
                cellDefinitionId = _streetList.getStreet(gridId);
                if (cellDefinitionId != _streetDefinition.getId())
                {
                    changedCellCount++;
                }
            }
            foreach (var costEntry in _streetDefinition.getCosts().getList())
                totalCosts.add(costEntry, changedCellCount);
            return totalCosts;
        }
        /// <summary>
        /// Creates a street for every list entry with a positive definition id over indices 0 to
        /// 32766, registers it as STREETGROUND and clears its street obstacle flag. It removes no
        /// existing streets, computes no border fields and does not mark the background as changed.
        /// </summary>
        public virtual void createStreetFromStreetList(com.alvoria.anno.street.StreetListVO _streetList)
        {
            int i = 0;
            int definitionId = 0;
            com.alvoria.anno.go.Street street = null;

            for (i = 0; i < 32767; i++)
            {
                definitionId = _streetList.getStreet(i);
                if (definitionId > 0)
                {
                    street = com.alvoria.anno.go.Street.createFromStreetDefintion(i, definitionId);
                    this.mGeneralInterface.mIsoDataMap.setGoAtGridPosition(street, (int)GROUND_TYPE.STREETGROUND, i);
                    this.mGeneralInterface.mIsoDataMap.removeObstacles(i, (int)ISOMAP.BLOCKET_BY_STREET);
                }
            }
        }
        /// <summary>
        /// Brings the map in line with a server street list in two passes and redraws the
        /// background only if something changed.
        /// </summary>
        public virtual void fixStreetFromStreetList(com.alvoria.anno.street.StreetListVO _streetList)
        {
            com.alvoria.anno.go.Street street = null;
            int definitionId = 0;
            global::System.Boolean refreshBackground = false;
            int i = 0;
            com.alvoria.anno.go.IsoElement isoElement = null;
            int j = 0;

            refreshBackground = false;
            // Pass one removes any map street whose list entry is 0 or names another definition.
            for (i = 0; i < this.mGeneralInterface.mIsoDataMap.mIsoMap_list.Length; i++)
            {
                isoElement = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[i];
                isoElement = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[i];
                if (isoElement.mStreet == null)
                {
                    continue;
                }
                definitionId = _streetList.getStreet(i);
                if (definitionId == 0 || definitionId != isoElement.mStreet.getStreetDefinition())
                {
                    this.removeFourStreetConnectionsAllSectorsGridPos(i);
                    this.mGeneralInterface.mStreetController.removeStreetGridPos(i);
                    refreshBackground = true;
                }
            }
            // Pass two creates streets for positive list entries whose cell is empty, which
            // refills the cells emptied in pass one. A cell holding definition 2 while the list
            // says 3 ends up with a new street of definition 3.
            for (j = 0; j < 32767; j++)
            {
                definitionId = _streetList.getStreet(j);
                if (definitionId > 0)
                {
                    street = this.mGeneralInterface.mIsoDataMap.mIsoMap_list[j].mStreet;
                    if (street == null)
                    {
                        street = com.alvoria.anno.go.Street.createFromStreetDefintion(j, definitionId);
                        // Obstacle clearing and border calculation happen only when
                        // setStreetGridPos accepted the cell.
                        if (this.mGeneralInterface.mStreetController.setStreetGridPos(street, j))
                        {
                            this.mGeneralInterface.mIsoDataMap.removeObstacles(j, (int)ISOMAP.BLOCKET_BY_STREET);
                            street.calculateBorderFields();
                            refreshBackground = true;
                        }
                    }
                }
            }
            if (refreshBackground)
            {
                this.mGeneralInterface.setBackgroundHasChanged(true);
            }
        }
        /// <summary>
        /// A reused path message that carries both the live cost estimate and the server placement
        /// command.
        /// </summary>
        private com.alvoria.anno.street.StreetPathVO mStreetPathVO;
    }
}
