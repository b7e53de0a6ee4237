/*
 * Tracks the map cursor used to place, move, rotate and demolish buildings, lay and erase streets,
 * and apply items or buffs. It holds the cursor game object (mGOCursor), its pixel and street-grid
 * positions, the current edit mode and a CURSOR_VALID reason code. There are two ways in. The
 * prepare* and snap* methods set the position and state straight from a grid position and mark the
 * cursor OK. Mouse input goes through mouseMove, then convertMouseToCursorPos and setPosition:
 * these turn stage coordinates into map pixels, snap them to the grid, try to snap snappable
 * buildings to a nearby valid spot, and then compute the reason code through checkIfCursorIsValid.
 * The edit mode decides which checks run, and the grid mode decides how coordinates are offset and
 * snapped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using com.alvoria.anno;
using com.alvoria.anno.advisor;
using com.alvoria.anno.blocking;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.cost;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.go;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.item;
using com.alvoria.anno.nlib;
using com.alvoria.anno.pier;
using com.alvoria.anno.production;
using com.alvoria.anno.ship;
using com.alvoria.anno.street;
using flash;
using flash.display;
using flash.events;
using flash.geom;
using Building = com.alvoria.anno.go.Building;
using Street = com.alvoria.anno.go.Street;
using Ship = com.alvoria.anno.go.Ship;

namespace  com.alvoria.anno.map
{	
	public class Cursor : flash.Object
	{
		private const string STREET_NAME_TILE_ALL_DIRECTIONS_EXTENSION = "_no";
		
		/// <summary>
		/// Compared against CursorMode values; only CursorMode.BUILDING makes the code treat
		/// mGOCursor as a Building.
		/// </summary>
		public  int mCursorObjectType = 9;
		public  string mCursorObjectName;
		public  com.alvoria.anno.nlib.PosInt mLastMousePosition = new com.alvoria.anno.nlib.PosInt();
		/// <summary>
		/// Map pixel position before grid snapping; setPosition uses it for the building hit test
		/// under the mouse.
		/// </summary>
		public  com.alvoria.anno.nlib.PosInt mUnclippedCursorPos = new com.alvoria.anno.nlib.PosInt();
		public  flash.Object mData;
		public  bool mObstacleschanged;
		public  int mCounter;
		public  int mCursorEntityNr = -1;
		
		/// <summary>
		/// Blocking definition and grid position of the L1 obstacles that
		/// prepareObstacleChangesForBuilding removed; null means there is nothing to restore.
		/// </summary>
		private flash.Vector<BlockVO> mLastRemovedObstaclesBlockingInformation;
		private FloatingBuildingInfo mFloatingBuildingInfo = new FloatingBuildingInfo();
		private  PosInt mCursorSpritePosition = new PosInt();
		private  com.alvoria.anno.go.GO mGOCursor;
		/// <summary>
		/// Table.CURSOR_INVALID_POS stands for no position; mLastCursorGridPos keeps the value from
		/// before the last setPosition, so updateFloatingPopulationAmount can skip work when the
		/// cursor has not moved.
		/// </summary>
		private int  mCursorGridPos = Table.CURSOR_INVALID_POS;
		private int  mLastCursorGridPos = Table.CURSOR_INVALID_POS;
		private int mLastPostRenderGridPos = Table.CURSOR_INVALID_POS;
		/// <summary>
		/// CURSOR_VALID code of the last evaluation; it starts at ILLEGAL_POS until a position has
		/// been evaluated or prepared.
		/// </summary>
		private int  mCursorValidReason = CURSOR_VALID.ILLEGAL_POS;
		private int  mPreviousValidReason = CURSOR_VALID.UNDEFINED;
		private com.alvoria.anno.go.Building mLastRemovedObstaclesBuilding;
		private int mLastRemovedObstaclesGridPos;
		/// <summary>
		/// EditMode value that selects which validity checks run and which mode predicates return
		/// true.
		/// </summary>
		private int  mCurrentEnumCursorEditMode = EditMode.UNDEFINED;
		/// <summary>
		/// Selects the screen offsets and the snapping in convertScreenPosToMapPos and the object
		/// offset in setGOCursorPositionGame; UNDEFINED makes isPlayerMapGridType false.
		/// </summary>
		private int  mEnumCursorGridMode = CURSOR_GRID_MODE.UNDEFINED;
		private string mLastCursorEditModeWithName;
		private int mLastEnumCursorEditMode = EditMode.UNDEFINED;
		private com.alvoria.anno.nlib.PosInt mTempPos = new com.alvoria.anno.nlib.PosInt();
		private GeneralInterface mGeneralInterface;
		private bool mStreetWasSelected;
		private bool mVisible = true;
		private Building mLastBuildingHighlight;
		private Ship mLastShipHighlight;
		private Building mToolTipBuilding;
		private Building mLastHighlightedBuilding;
		private Ship mToolTipShip;
		private flash.Object mToolTipInfoLayer;
		private bool mObjectHighlighted;
		private bool mPreviouHighlightedState;
		private int mSectorHighlight;
		private bool mTransparencyMode;
		
		private flash.geom.ColorTransform mCursorBlinkingColorTransform = new ColorTransform(0.9,0.3,0.3,0.9,0,0,0,0);
		
		public Cursor(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}
		
		public void prepareForSelectBuilding(Building building, int gridPos)
		{
			preparePosition(gridPos);
			prepareState(EditMode.ANNO_SELECT_BUILDING, CursorMode.BUILDING, building.getMetaName());
			mGOCursor = building;
		}
		
		/// <summary>
		/// mGOCursor is assigned before refreshBuildingAffordableState because that method reads
		/// it; unmapped set modes throw inside convertToCursorEditMode before any cursor state
		/// changes.
		/// </summary>
		public void prepareForSetBuilding(Building building, int gridPos, BuildingHandle.SetMode mode)
		{
			preparePosition(gridPos);
			int cursorMode = convertToCursorEditMode(mode);
			prepareState(cursorMode, CursorMode.BUILDING, building.getCursorName());
			mGOCursor = building;
			refreshBuildingAffordableState();
		}
		
		/// <summary>
		/// Maps each supported SetMode to one EditMode, for example SET_ROAD to
		/// ANNO_SET_STREET_BEGIN; any other mode throws ArgumentException.
		/// </summary>
		private static int convertToCursorEditMode(BuildingHandle.SetMode mode)
		{
			switch (mode)
			{
				case BuildingHandle.SetMode.CREATE_NEW:
					return EditMode.ANNO_SET_BUILDING;
				case BuildingHandle.SetMode.SET_FROM_ITEM:
					return EditMode.ANNO_SET_BUILDING_FROM_ITEM;
				case BuildingHandle.SetMode.SET_PRODUCTION_FIELD:
					return EditMode.ANNO_SET_PRODUCTION_FIELD;
				case BuildingHandle.SetMode.SET_ROAD:
					return EditMode.ANNO_SET_STREET_BEGIN;
				case BuildingHandle.SetMode.DELETE_ROAD:
					return EditMode.ANNO_ERASE_STREET;
				default:
					throw new ArgumentException("The set mode " + mode + " is invalid.");
			}
		}
		
		public void prepareForMoveBuilding(Building building, int toGridPos)
		{
			preparePosition(toGridPos);
			prepareState(EditMode.MOVE_BUILDING, CursorMode.BUILDING, building.getCursorName());
			mGOCursor = building;
		}
		
		public void prepareForDemolish(Building building, int gridPos)
		{
			preparePosition(gridPos);
			prepareState(EditMode.ANNO_SET_ERASEMODE, CursorMode.BUILDING, building.getCursorName());
			mGOCursor = building;
		}
		
		public void prepareForStartPlaceRoad(IList<Street> road)
		{
			// Only the first street supplies the position and the definition name; an empty list
			// makes road[0] throw.
			Street street = road[0];
			StreetDefinitionVO streetDef = GameSettingsVO.getStreetDefinition(street.getStreetDefinition());
			preparePosition(street.getGridPos());
			prepareState(EditMode.ANNO_SET_STREET_BEGIN, CursorMode.STREET, streetDef.name);
		}
		
		public void prepareForEndPlaceRoad(IList<Street> road)
		{
			// Only the position changes, to the street returned by RalroTix.F.last(road); the edit
			// mode, object type and name stay as an earlier prepare call left them.
			Street streetFirst = RalroTix.F.last(road);
			preparePosition(streetFirst.getGridPos());
		}
		
		public void prepareForEraseRoad(Street street)
		{
			preparePosition(street.getGridPos());
			// The two-argument prepareState leaves mCursorObjectName unchanged.
			prepareState(EditMode.ANNO_ERASE_STREET, CursorMode.STREET);
		}
		
		public bool snapForPlaceBuilding(Building building, int gridPos)
		{
			return snapForBuilding(EditMode.ANNO_SET_BUILDING, building, gridPos);
		}
		
		public bool snapForMoveBuilding(Building building, int gridPos)
		{
			return snapForBuilding(EditMode.MOVE_BUILDING, building, gridPos);
		}
		
		/// <summary>
		/// Returns true only when snapping switched the building to another graphic variation,
		/// which changes its name; moving the sprite to another grid position alone returns false.
		/// </summary>
		private bool snapForBuilding(int editMode, Building building, int gridPos)
		{
			preparePosition(gridPos);
			prepareState(editMode, CursorMode.BUILDING, building.getMetaName());
			mGOCursor = building;
			string nameBefore = building.getBuildingName_string();
			calculateSnappingForBuildings();
			string nameAfter = building.getBuildingName_string();
			if (nameBefore != nameAfter)
			{
				return true;
			}
			return false;
		}
		
		[Conditional("ENABLE_LOGGER")]
		private static void logSnapForBuilding(int gridPos, string nameBefore, string nameAfter)
		{
			// no logging
		}
		
		private  void preparePosition(int gridPos)
		{
			// No raw mouse position exists on this path, so the unsnapped position takes the
			// prepared pixel position.
			Calculations.convertStreetGridToPixelPos(gridPos, ref mCursorSpritePosition);
			mCursorGridPos = gridPos;
			mUnclippedCursorPos = mCursorSpritePosition;
		}
		private void prepareState(int cursorEditMode, int cursorObjectType, string cursorObjectName) 
		{
			prepareState(cursorEditMode, cursorObjectType);
			mCursorObjectName = cursorObjectName;
		}
		
		public  void setCursorEditMode(int _enumCursorEditMode) 
		{
			mCurrentEnumCursorEditMode = _enumCursorEditMode;
		}
		
		/// <summary>
		/// Sets the cursor to OK without any validity check; callers of the prepare path are
		/// responsible for having a valid position.
		/// </summary>
		private  void prepareState(int cursorEditMode, int cursorObjectType)
		{
			mCurrentEnumCursorEditMode = cursorEditMode;
			mCursorValidReason = CURSOR_VALID.OK;
			mCursorObjectType = cursorObjectType;
		}
		
		private void removeObstaclesFromPrepareObstacles()
		{			
			// Cleared even when nothing is stored, so the flag only ever reflects the latest
			// prepareObstacleChangesForBuilding call.
			mObstacleschanged = false;
			if (mLastRemovedObstaclesBlockingInformation != null)
			{
				mGeneralInterface.mIsoDataMap.setObstaclesForBlockingDefinition(mLastRemovedObstaclesBlockingInformation, mLastRemovedObstaclesGridPos, Table.L1_OBSTACLE);
				mLastRemovedObstaclesBlockingInformation = null;
			}
		}
		
		public  void prepareObstacleChangesForBuilding(com.alvoria.anno.go.Building building)
		{
			// Earlier removals are restored first, so obstacles removed for an older position
			// never stay removed when the cursor moves on.
			removeObstaclesFromPrepareObstacles();
			// Depends on mCursorGridPos, so preparePosition must have run for the intended
			// position.
			int obstacleChanges = mGeneralInterface.mIsoDataMap.removeObstaclesForBlockingDefinition(building.mBlockingDefinition, mCursorGridPos, Table.L1_OBSTACLE);
			// Only a nonzero change count is remembered for a later restore; mObstacleschanged
			// turns true only for more than one change, e.g. 1 leaves it false and 3 sets it.
			if (obstacleChanges != 0)
			{
				mLastRemovedObstaclesBlockingInformation = building.mBlockingDefinition;
				mLastRemovedObstaclesGridPos = mCursorGridPos;
				if (obstacleChanges > 1)
				{
					mObstacleschanged = true;
				}
			}
		}
		
		/// <summary>
		/// Leaves the edit mode, object type and cursor object untouched; only the position and the
		/// OK state are set.
		/// </summary>
		public  void prepareForBuff(int gridPos)
		{
			preparePosition(gridPos);
			mCursorValidReason = CURSOR_VALID.OK;
		}
		
		public  int mayEraseBuilding(Building building)
		{
			int editMode = mCurrentEnumCursorEditMode;
			
			// Switches to ANNO_SET_ERASEMODE for the check so the demolish rules in
			// checkIfBuildingisValidInAnySelectionMode apply, then puts the caller's mode back.
			mCurrentEnumCursorEditMode = EditMode.ANNO_SET_ERASEMODE;
			int valid = checkIfBuildingisValidInAnySelectionMode(building);
			
			mCurrentEnumCursorEditMode = editMode;
			return valid;
		}
		
		public  virtual void init() 
		{
			mCursorGridPos = Table.CURSOR_INVALID_POS;
			mCursorValidReason = CURSOR_VALID.ILLEGAL_POS;	
		}
		
		public  virtual void setRandomizeVariation()
		{
			Building building = null;
			string cursorObjectName = null;
			
			if (mCursorObjectType == CursorMode.BUILDING)
			{
				building = mGOCursor as Building;
				// The building group picks a variation and direction from the meta name, with the
				// flags (true, false); the building's graphics are changed in place and the name
				// is kept.
				cursorObjectName = @global.buildingGroup.getVariationAndDirectionFromMetaName(building.getMetaName(), true, false);
				Building.modifyBuildingGraphics(building, @global.buildingGroup, cursorObjectName);
				mCursorObjectName = cursorObjectName;
			}
		}
		
		public  virtual bool isBuildingRotatable()
		{
			// Only buildings can be directional (turned).
			if (!isInAnySetBuildingMode())
			{
				return false;
			}
			
			if (AreEqual(mGOCursor, null))
			{
				return false;
			}
			
			if (mCursorObjectType != CursorMode.BUILDING)
			{
				return false;
			}
			
			Building building = mGOCursor as Building;
			// The rotatable answer comes from the building group by meta name, and only after
			// set-building mode, a present cursor object and a building type have been confirmed.
			return @global.buildingGroup.isBuildingRotatable(building.getMetaName());
		}
		
		public  virtual void rotateBuilding()
		{
			Building building = null;
			string metaName = null;
			string goodVariationName = null;
			
			if (!isInAnySetBuildingMode())
			{
				return;
			}
			
			if (AreEqual(mGOCursor, null))
			{
				return;
			}
			
			if (mCursorObjectType == CursorMode.BUILDING)
			{
				building = mGOCursor as Building;
				metaName = building.getMetaName();
				// Asks for the next variation with the flags (false, true); setCursorGfx then
				// builds a new GO, so mGOCursor no longer refers to the earlier building object.
				goodVariationName = @global.buildingGroup.getVariationAndDirectionFromMetaName(metaName, false, true);
			
				mCursorObjectName = goodVariationName;
			
				setCursorGfx(CursorMode.BUILDING, mCursorObjectName);
		
				mGeneralInterface.mIsoDataMap.buildinghasBeenRotated();
			}
		}
		
		public  virtual void setCursorGfx(int _levelEnumObjectType, string _levelObject)
		{
			// Replaces the cursor object and registers it with the layered object manager before
			// the cost and affordability updates, which both read mGOCursor and mCursorObjectType.
			mGOCursor = GO.createGoFromLevelObject(_levelEnumObjectType, _levelObject);
			mGeneralInterface.mLayeredObjectManager.setCursorObject(mGOCursor, _levelObject);
			mCursorObjectType = _levelEnumObjectType;
			
			setFloatingCostPreviewBuilding();
			refreshBuildingAffordableState();
		}
		
		private void refreshBuildingAffordableState()
		{
			if (mCursorObjectType == CursorMode.BUILDING)
			{
				Building building = mGOCursor as Building;
				// Without a ZoneProxy instance, mIsAffordable keeps whatever value it had.
				if (AreNotEqual(ZoneProxy.getInstance(), null))
				{
					building.mIsAffordable = ZoneProxy.getInstance().isBuildingAffordable(building.getMetaName());
				}
			}
		}
		
		public  virtual void setFloatingCostPreview(CostContainerVO _costContainer)
		{
			mFloatingBuildingInfo.reset();
			mFloatingBuildingInfo.setCostContainer(_costContainer);
		}
		
		/// <summary>
		/// Population is only recalculated in the street or building grid modes, and only for
		/// residences or buildings whose area has bonus inhabitants.
		/// </summary>
		public  virtual void updateFloatingPopulationAmount(bool force = false)
		{
			// Only update when we move with the cursor.
			if (mEnumCursorGridMode != CURSOR_GRID_MODE.SET_STREET 
				&& mEnumCursorGridMode != CURSOR_GRID_MODE.SET_BUILDING)
			{
				return;
			}
			
			// The cursor hasn't moved yet:
			if (!force)
			{
				// Without force, nothing happens while the grid position matches the one before
				// the last setPosition.
				if (mCursorGridPos == mLastCursorGridPos)
				{
					return;
				}
			}
			
			if (mCursorObjectType == CursorMode.BUILDING)
			{
				Building buildingCursor = mGOCursor as Building;
				if (AreNotEqual(buildingCursor, null))
				{
					// If we select a building we update the screen
					if (AreEqual(buildingCursor.getBuildingType(), BuildingType.Residence) || buildingCursor.mBuildingDefinition.areaHasBonusInhabitants())
					{
						// Did we move a residence?!?!
						Building buildingToConsider = mGeneralInterface.mBuildingController.mCurrentMovingBuilding;
						if (AreEqual(buildingToConsider, null))
						{
							buildingToConsider = buildingCursor;
						}
						
						mFloatingBuildingInfo.setPopulationAmountList(mGeneralInterface.mBuildingController.getPeopleCount(buildingToConsider));
					}	
				}
			}
		}
		
		private void setFloatingCostPreviewBuilding()
		{
			if (mCursorObjectType == CursorMode.BUILDING)
			{
				Building building = mGOCursor as Building;
				if (AreNotEqual(building, null))
				{
					//set default building costs in preview info (this must happen before setting the position)
					mFloatingBuildingInfo.reset();
					// Costs are shown only in ANNO_SET_BUILDING and ANNO_SET_STREET_BEGIN; other
					// modes keep the info that reset left.
					if (mCurrentEnumCursorEditMode == EditMode.ANNO_SET_BUILDING
						|| mCurrentEnumCursorEditMode == EditMode.ANNO_SET_STREET_BEGIN)
					{
						mFloatingBuildingInfo.setCostContainer(building.mBuildingDefinition.buildCosts);
					}
					flash.Vector<int> popList = new flash.Vector<int>();
					// force bypasses the unchanged-position check, so the population shows as soon
					// as the cursor graphics change.
					updateFloatingPopulationAmount(true);
					
					//adjust the Y-position of the floating building info container
					//depending on the size of the building blocking (the bigger the further up the container will be placed)
					if (AreNotEqual(building.mBlockingDefinition, null))
					{
						// Takes the smallest block yPixelOffset, the top of the footprint; if the
						// blocking list is empty it stays int.MaxValue.
						int lowestYOffset = int.MaxValue;
						foreach (BlockVO block in building.mBlockingDefinition)
						{
							if (block.yPixelOffset < lowestYOffset)
							{
								lowestYOffset = block.yPixelOffset;
							}
						}
						ProductionDefinitionVO productionDefinition = building.getProductionDefinitionSafe();
						if (AreNotEqual(productionDefinition, null)
							&& productionDefinition.inputType == InputType.REQUIRES_PIPE)
						{
							// Worked example: block offsets -40, 0 and 20 give -40, a pipe-fed
							// production makes it -60, and setYOffset then gets -60/2-105 = -135;
							// integer division truncates, so -41/2 is -20.
							lowestYOffset -= 20;
						}
						mFloatingBuildingInfo.setYOffset(lowestYOffset/2-105);
					}
				}
			}
		}
		
		/// <summary>
		/// Graphics are built first; postSetCursor then invalidates the position and repositions
		/// the new object at the last known mouse location.
		/// </summary>
		public  virtual void setCursorWithName(int _levelEnumObjectType, string _levelObject)
		{
			mCursorObjectType = _levelEnumObjectType;
			mCursorObjectName = _levelObject;
			
			setCursorGfx(_levelEnumObjectType, _levelObject);
			postSetCursor(_levelEnumObjectType);
		}

		private  void postSetCursor(int _levelEnumObjectType)
		{	
			// Stays ILLEGAL_POS until the next setPosition evaluates the cursor.
			mCursorGridPos = Table.CURSOR_INVALID_POS;
			mCursorValidReason = CURSOR_VALID.ILLEGAL_POS;
			
			convertMouseToCursorPos();
				
			if (AreNotEqual(GoodsProxy.getInstance(), null))
			{
				// Refreshes build costs through GoodsProxy only when an instance exists.
				GoodsProxy.getInstance().setBuildCosts();
			}
		}
		
		public  virtual int getGridPosition()
		{
			return mCursorGridPos;
		}
		
		public  virtual void setGridPosition(int _gridPos)
		{
			mCursorGridPos = _gridPos;
		}
		
		public  virtual int getCursorXPixelPos()
		{
			return mCursorSpritePosition.x;
		}
		
		public  virtual int getCursorYPixelPos()
		{
			return mCursorSpritePosition.y;
		}
		
		public  virtual int getCursorXPixelPosNotSnapped()
		{
			return mUnclippedCursorPos.x;
		}
		
		public  virtual int getCursorYPixelPosNotSnapped()
		{
			return mUnclippedCursorPos.y;
		}
		
		public  virtual bool isInAnySetBuildingMode()
		{
			// MOVE_BUILDING, which prepareForMoveBuilding sets, is not in this list, so
			// getCurrentSetBuilding returns null in that mode.
			return (mCurrentEnumCursorEditMode == EditMode.ANNO_SET_BUILDING || mCurrentEnumCursorEditMode == EditMode.MOVE_BUILDING_IN_PROGRESS || mCurrentEnumCursorEditMode == EditMode.ANNO_SET_BUILDING_FROM_ITEM || mCurrentEnumCursorEditMode == EditMode.ANNO_SET_PRODUCTION_FIELD || mCurrentEnumCursorEditMode == EditMode.SET_BUILDING_IN_EDITOR);
		}

		public virtual bool isInAnyModeWhichModifiesExternalResourceAreas()
		{
			// All set-building modes plus the street-laying, street-erasing and building-erasing
			// modes.
			return (mCurrentEnumCursorEditMode == EditMode.ANNO_SET_BUILDING 
				|| mCurrentEnumCursorEditMode == EditMode.MOVE_BUILDING_IN_PROGRESS
				|| mCurrentEnumCursorEditMode == EditMode.ANNO_SET_BUILDING_FROM_ITEM
				|| mCurrentEnumCursorEditMode == EditMode.ANNO_SET_PRODUCTION_FIELD
				|| mCurrentEnumCursorEditMode == EditMode.SET_BUILDING_IN_EDITOR
				|| mCurrentEnumCursorEditMode == EditMode.ANNO_SET_STREET_BEGIN
				|| mCurrentEnumCursorEditMode == EditMode.ANNO_SET_STREET_END
				|| mCurrentEnumCursorEditMode == EditMode.ANNO_SET_ERASEMODE
				|| mCurrentEnumCursorEditMode == EditMode.ERASE_BUILDING
				|| mCurrentEnumCursorEditMode == EditMode.ANNO_ERASE_STREET
				|| mCurrentEnumCursorEditMode == EditMode.ANNO_ERASE_STREET_DRAG);
		}
		
		public virtual bool isInEraseOrMoveMode()
		{
			return (mCurrentEnumCursorEditMode == EditMode.MOVE_BUILDING_CHOOSE || mCurrentEnumCursorEditMode == EditMode.MOVE_BUILDING_IN_PROGRESS || mCurrentEnumCursorEditMode == EditMode.ANNO_SET_ERASEMODE);
		}
		
		public virtual bool isInSetStreetOrEraseStreetMode()
		{
			// ANNO_ERASE_STREET_DRAG is not included here.
			return (mCurrentEnumCursorEditMode == EditMode.ANNO_SET_STREET_BEGIN || mCurrentEnumCursorEditMode == EditMode.ANNO_SET_STREET_END || mCurrentEnumCursorEditMode == EditMode.ANNO_ERASE_STREET);					
		}
		
		public  virtual int getEditMode()
		{
			return mCurrentEnumCursorEditMode;
		}
		
		public  virtual string getLastCursorEditModeWithName() 
		{
			return mLastCursorEditModeWithName;
		}
		
		public  virtual void setToLastEditMode()
		{
			// Only the mode changes; the position, object and validity state are kept.
			setCursorEditMode(mLastEnumCursorEditMode);
		}		
		
		public  virtual string getCursorObjectNameForStreet()
		{
			flash.Array nameSplit = null;
			// Returns the text before the first underscore, e.g. "abc_def" gives "abc"; a name
			// without an underscore comes back whole.
			nameSplit = flash.String.split(mCursorObjectName, "_");
			return @string(nameSplit[0]);
		}
		
		public  virtual void postInitSetBuildingMode() 
		{
			AdvisorManager.postInitSetBuildingMode();
			
			// getCurrentSetBuilding returns null outside the set-building modes, and in that case
			// the preview is initialised with null.
			mGeneralInterface.mRealtimeBlockingPreview.initPreviewOfBlockedAreasAroundGridPosForBuilding(getCurrentSetBuilding());
		}
		
		public  virtual void postInitSetBuildingAgainMode()
		{
			AdvisorManager.postInitSetBuildingAgainMode();
			
			mGeneralInterface.mRealtimeBlockingPreview.initPreviewOfBlockedAreasAroundGridPosForBuilding(getCurrentSetBuilding());
		}
		
		public  virtual void calculateCursorPosition() 
		{
			// Recomputes from the last mouse position, then setPosition snaps, moves and validates
			// at the resulting map pixel position.
			convertMouseToCursorPos();
			setPosition(mCursorSpritePosition.x, mCursorSpritePosition.y);
		}
		
		private bool isInAnyRenderMapCursorMode()
		{
			return !(mCurrentEnumCursorEditMode == EditMode.ANNO_SET_ERASEMODE || mCurrentEnumCursorEditMode == EditMode.MOVE_BUILDING_CHOOSE || mCurrentEnumCursorEditMode == EditMode.ANNO_APPLY_ITEM || mCurrentEnumCursorEditMode == EditMode.ANNO_ERASE_STREET_DRAG);
		}
		
		public  virtual void setCursorVisible(bool _visible) 
		{
			mVisible = _visible;
		}

		public  virtual void convertScreenPosToMapPos(ref com.alvoria.anno.nlib.PosInt _pos)
		{
			if (AreEqual(mGOCursor, null))
			{
				return;
			}				
			SpriteLibContainer libContainer = mGOCursor.getSprite().getContainer();
			// The container's use counter is raised on every call, including the calls that return
			// early.
			++libContainer.mUsedCntr;
			// This can happen if the game gets closed
			// or the cursor was set during the generation of the backgrounds 
			// or in lowend devices.
			if (@bool(libContainer.mStream))
				return;
			// rescale to get real size of cursor. Necessary for larger objects
			// to get correct placing (e.g. first men arena is 7x7 tiles large)
			libContainer.rescale(mGOCursor.getSprite().getSubType(), 0);
			double cursorOffset;
			int cursorOffsetInt;
			if ( (mEnumCursorGridMode == CURSOR_GRID_MODE.SET_BUILDING)
				 || (mEnumCursorGridMode == CURSOR_GRID_MODE.SET_FREEPOS)
				 || (mEnumCursorGridMode == CURSOR_GRID_MODE.SET_STREET) )
			{
				cursorOffset = 21;
				// In the building, free-position and street grid modes the integer offset given to
				// invScale is 0.
				cursorOffsetInt = 0;
				// The height of the building must be considered so that the building is placed right under the mouse
				_pos.y += @int( mGeneralInterface.mZoom.invScale(cursorOffsetInt) );
			}
			else
			{
				// The height of the ship must be considered so that the ship is placed right under the mouse
				cursorOffset = 126;
				// Other grid modes shift y by invScale(126) and x by invScale(111) before
				// converting to map coordinates.
				cursorOffsetInt = @int( cursorOffset );
				_pos.y += @int( mGeneralInterface.mZoom.invScale(cursorOffsetInt) );
				cursorOffset = 111;
				cursorOffsetInt = @int( cursorOffset );
				_pos.x += @int( mGeneralInterface.mZoom.invScale(cursorOffsetInt) );
			}
			
			// Undoes zoom and scroll, then subtracts the map minimum so the position becomes
			// map-local pixels.
			mGeneralInterface.mZoom.invCalculateScrollPos(ref _pos);
			_pos.x -= mGeneralInterface.mIsoDataMap.mMapPos.minX;
			_pos.y -= mGeneralInterface.mIsoDataMap.mMapPos.minY;
			
			mUnclippedCursorPos.x = _pos.x;
			mUnclippedCursorPos.y = _pos.y;

			// Building and street modes snap to the street grid, and background mode snaps to the
			// background grid's cell origin; free-position and undefined modes keep the raw
			// position.
			if (mEnumCursorGridMode == CURSOR_GRID_MODE.SET_BUILDING)
			{	
				Calculations.restrictPixelPosToStreetGrid(ref _pos);			
			}
			else if (mEnumCursorGridMode == CURSOR_GRID_MODE.SET_STREET)
			{		
				Calculations.restrictPixelPosToStreetGrid(ref _pos);				
			}
			else if (mEnumCursorGridMode == CURSOR_GRID_MODE.SET_BACKGROUND)
			{
				int gridPos = mGeneralInterface.mIsoDataMap.mBackgroundDataMap.convertPixelPosToGrid(_pos.x, _pos.y);
				_pos.x = mGeneralInterface.mIsoDataMap.mBackgroundDataMap.convertGridToXPos(gridPos);
				_pos.y = mGeneralInterface.mIsoDataMap.mBackgroundDataMap.convertGridToYPos(gridPos);
			}
		}
	
		public  virtual bool isCursorValid()
		{
			return CURSOR_VALID.OK == mCursorValidReason;
		}
		
		public  virtual int getCursorValid()
		{
			return mCursorValidReason;
		}
		
		public  virtual void setPosition(int _x, int _y)
		{
			PosInt gridStreetOnColliosionPos = new PosInt();
			
			// Only the GAME UI type positions or validates anything; other UI types leave all
			// state unchanged.
			if (mGeneralInterface.mEnumUIType == UITYPE.GAME)
			{
				mCursorSpritePosition.x = _x;			// gridPos-X-Coordinate
				mCursorSpritePosition.y = _y;			// gridPos-Y-Coordinate
				
				// No cursor set, because no building is affordable or nothing set yet.
				if (AreEqual(mGOCursor, null))
					return;
				
				mCursorValidReason = CURSOR_VALID.OK;
				
				// For set building mode we have a workaround to snap in cursor position to
				// a valid place for placing the building.
				if (isInAnySetBuildingMode())
				{
					// Snapping runs before the object and the grid position are updated because it
					// may move mCursorSpritePosition.
					calculateSnappingForBuildings();
				}
				setGOCursorPositionGame();

				mLastCursorGridPos = mCursorGridPos;
				mCursorGridPos = Calculations.convertPixelPosToStreetGridPos(mCursorSpritePosition.x, mCursorSpritePosition.y);
				
				// The hit test uses the unsnapped position, so the building under the mouse is
				// found rather than the one under the snapped point.
				Building building = mGeneralInterface.mIsoDataMap.searchForBuildingAtPosition(getCursorXPixelPosNotSnapped(), getCursorYPixelPosNotSnapped());
				
				mLastHighlightedBuilding = building;
				
				if (mCurrentEnumCursorEditMode == EditMode.ANNO_SET_STREET_BEGIN && AreNotEqual(mLastHighlightedBuilding, null))
				{
					mGeneralInterface.mIsoDataMap.setBuildingTransparent(mLastHighlightedBuilding);
				}
				
				PosInt absolutePos = new PosInt();
				Calculations.convertStreetGridToPixelPos(mCursorGridPos, ref absolutePos);
				// Positions beyond the fixed x limit are rejected, and the return keeps the
				// previous tooltip building.
				if (absolutePos.x > 9361)
				{
					mCursorValidReason = CURSOR_VALID.ILLEGAL_POS;
					return;
				}
				
				if (mCursorValidReason == CURSOR_VALID.OK)
				{
					// Unsnapped pixels drive the building hit test, while the snapped grid
					// position drives the placement and fog checks.
					mCursorValidReason = checkIfCursorIsValid(getCursorXPixelPosNotSnapped(), getCursorYPixelPosNotSnapped(), mCursorGridPos);
				}
				
				// Workaround the blocking has no meta data based on a currently missing cost container in the
				// template so the information layer will show nothing.
				if ((AreNotEqual(building, null) && ((building.mInfoLayerGO.getLength() == 0) || (!building.mIsClickable)))
					|| mCursorValidReason == CURSOR_VALID.BLOCKING_COVERED_WITH_FOG)
				{
					building = null;
				}
				mToolTipBuilding = building;
			}
			
		}
		
		private void calculateSnappingForBuildings()
		{
			if (mGOCursor is com.alvoria.anno.go.Building)
			{
				Building building = mGOCursor as Building;
				if (building.isSnappable())
				{
					// Candidates are only searched when the current grid position fails the
					// validity check.
					int gridStreetOnColliosionPos = Calculations.convertPixelPosToStreetGridPos(mCursorSpritePosition.x, mCursorSpritePosition.y);
					
					//determine whether the building can be afforded
					bool isBuildingAffordable = building.mIsAffordable;
					
					// The range bound is inclusive: a position equal to L1_COLS * L1_ROWS passes.
					if (gridStreetOnColliosionPos >= 0 && gridStreetOnColliosionPos <= Table.L1_COLS * Table.L1_ROWS)
					{
						// No snapping caller in this class runs in a select mode, so the -1 pixel
						// coordinates never reach a hit test.
						int validGridPos = checkIfCursorIsValid(-1, -1, gridStreetOnColliosionPos);
						
						if (validGridPos != CURSOR_VALID.OK)
						{
							// Candidates are tried in the order buildSnappingGrid returns them;
							// the first valid one wins, and if none is valid the sprite keeps its
							// original position.
							flash.Array snappingPositions = Calculations.buildSnappingGrid(gridStreetOnColliosionPos);
							foreach (int snappingGridPos in snappingPositions)
							{
								if (snappingGridPos < 0 || snappingGridPos > Table.L1_COLS * Table.L1_ROWS)
								{
									// One out-of-range candidate ends the whole search, leaving
									// the position unchanged.
									return;
								}
								
								//check if it's possible to snap to the desired grid pos
								validGridPos = checkIfCursorIsValid(-1, -1, snappingGridPos);
								
								//if it's not possible at the desired grid, next up check the former graphic variation
								if (validGridPos != CURSOR_VALID.OK && AreNotEqual(building.mBuildingDefinition.variation, null))
								{
									//"Optimally" we would search here for fitting variations from calculateSimplfiedGrid() and then continue to check etc. with the new variation.
									//but a workaround overwriting the original one like this here will do as well. Reason: It's possible to get back to the original graphic variation afterwards.
									flash.Array variations = flash.String.split(building.mBuildingDefinition.variation, ",");
									BuildingDefinitionVO buildingDefinitionVO = building.mBuildingDefinition;
									BuildingDefinitionVO standardVariation = GameSettingsVO.getBuildingDefinitionVO(building.getMetaName());
									if (AreNotEqual(standardVariation, null))
									{
										foreach (string variation in variations)
										{
											string blockingName = Building.getBlockingNameForVariantion(buildingDefinitionVO.name + "_" + variation, standardVariation);
											BlockingDefinitionVO blockingDefinition = BuildingDefinitionVO.getBlockingDefinitionFromName(blockingName);
											if (AreNotEqual(blockingDefinition, null))
											{
												Blocking.calculateOptimizedGridBlocking(blockingDefinition);
												if (Blocking.checkBlocking(mGeneralInterface, blockingDefinition.blocks, standardVariation, snappingGridPos) == CURSOR_VALID.OK)
												{
													// Changes the building's graphics in place;
													// snapForBuilding detects this through the name
													// change.
													Building.modifyBuildingGraphics(building, @global.buildingGroup, buildingDefinitionVO.name + "_" + variation);
													mCursorObjectName = buildingDefinitionVO.name + "_" + variation;
													validGridPos = CURSOR_VALID.OK;
													break;
												}
											}
										}
									}
								}
								
								if (validGridPos == CURSOR_VALID.OK)
								{
									PosInt newAbsolutePos = new PosInt();
									Calculations.convertStreetGridToPixelPos(snappingGridPos, ref newAbsolutePos);			
									mCursorSpritePosition.x = newAbsolutePos.x;
									mCursorSpritePosition.y = newAbsolutePos.y;
									break;
								}
							}
						}
					}
				}
			}
		}
		
		public  virtual Street getCurrentSetStreet()
		{
			if (isInSetStreetOrEraseStreetMode())
			{
				// Returns null outside the street modes or when the cursor object is not a Street.
				return mGOCursor as Street;
			}
			else
			{
				return null;
			}
		}
		
		public  virtual Building getCurrentSetBuilding()
		{
			if (isInAnySetBuildingMode())
			{
				return mGOCursor as Building;
			}
			else
			{
				return null;
			}
		}
		
		/// <summary>
		/// The first failing rule decides the result. Erase modes reject buildings flagged not
		/// demolishable, pier bases that hold blocking pier buildings, and pier slots that
		/// PierController refuses. Move-choose rejects unmoveable buildings, with the same
		/// not-erasable code. Apply-item rejects buildings for which isAppliable returns an error.
		/// Every mode finally requires membership of the global building group.
		/// </summary>
		private int checkIfBuildingisValidInAnySelectionMode(Building _building)
		{
			if (mCurrentEnumCursorEditMode == EditMode.ERASE_BUILDING
				|| mCurrentEnumCursorEditMode == EditMode.ANNO_SET_ERASEMODE)
			{
				BuildingDefinitionVO setBuilding = _building.mBuildingDefinition;				
				if ((setBuilding.specialStates & BuildingDefinitionStates.NOT_DEMOLISHABLE) > 0)
				{
					return CURSOR_VALID.ERASE_BUILDING_BUILDING_IS_NOT_ERASABLE;
				}
				
				if ((setBuilding.tag & TagBits.pierBase.mBit) != 0)
				{
					ComponentVO pierBuilding = mGeneralInterface.mComponentController.getChild(ComponentTypes.PIER, _building.mEntityNr);
					if (AreNotEqual(pierBuilding, null))
					{
						PierVO casting = pierBuilding as PierVO;
						foreach (int buildingEntityNr in casting.buildingsEntityList)
						{
							// Entity numbers of zero or below are skipped; a positive number with
							// no BuildingVO, or with a slot type other than
							// UNCATEGORIZED_PIER_SLOT, blocks demolition.
							if (buildingEntityNr > 0)
							{
								BuildingVO sameBuilding = mGeneralInterface.mComponentController.getComponentDataForEntityNr(buildingEntityNr) as BuildingVO;
								if (AreNotEqual(sameBuilding, null))
								{
									if (AreNotEqual(sameBuilding.buildingDefinition.shipSlotType, ShipSlotType.UNCATEGORIZED_PIER_SLOT))
									{
										return CURSOR_VALID.ERASE_BUILDING_BUILDING_IS_NOT_ERASABLE;
									}
								}
								else
								{
									return CURSOR_VALID.ERASE_BUILDING_BUILDING_IS_NOT_ERASABLE;
								}
							}
						}
					}
				}
				
				if ((setBuilding.tag & TagBits.pierSlot.mBit) != 0)
				{
					if (AreNotEqual(PierController.canBeErased(_building.mBuildingVO), ErrorCodes.NO_ERROR))
					{
						return CURSOR_VALID.ERASE_BUILDING_BUILDING_IS_NOT_ERASABLE;
					}
				}
			}
			
			if (mCurrentEnumCursorEditMode == EditMode.MOVE_BUILDING_CHOOSE)
			{
				BuildingDefinitionVO moveBuilding = _building.mBuildingDefinition;
				if ((moveBuilding.tag & TagBits.unmoveable.mBit) > 0)
				{
					return CURSOR_VALID.ERASE_BUILDING_BUILDING_IS_NOT_ERASABLE;
				}
			}
			
			if (mCurrentEnumCursorEditMode == EditMode.ANNO_APPLY_ITEM)
			{
				flash.Object appliable = ItemController.isAppliable(mGeneralInterface.mComponentController, mData as ItemVO, _building.mBuildingVO);
				// Only a returned ErrorCodes other than NO_ERROR fails; any other kind of returned
				// object passes.
				if (appliable is ErrorCodes && AreNotEqual(appliable as ErrorCodes, ErrorCodes.NO_ERROR))
				{
					return CURSOR_VALID.APPLY_BUFF_NO_BUILDING_AT_POSITION;
				}
			}
			
			if (AreNotEqual(_building.getGoGroup(), @global.buildingGroup))
			{
				return CURSOR_VALID.BUILDING_IS_NOT_PART_OF_BUILDING_GROUP;
			}
			
			return CURSOR_VALID.OK;
		}
		
		private int checkIfStreetIsValidInAnySelectionMode(Street _street)
		{
			// A street under the cursor is acceptable only in ANNO_SET_ERASEMODE; the other select
			// modes report ILLEGAL_POS for it.
			if (mCurrentEnumCursorEditMode != EditMode.ANNO_SET_ERASEMODE)
			{
				return CURSOR_VALID.ILLEGAL_POS;
			}
			return CURSOR_VALID.OK;
		}
		
		private int checkIfShipIsValidInAnySelectionMode(Ship _ship)
		{
			// In erase mode only ships in a PARKING_SLOT are valid; when no slot data is found, or
			// in any other mode, the result is OK.
			if (mCurrentEnumCursorEditMode == EditMode.ANNO_SET_ERASEMODE)
			{
				ShipSlotVO shipSlotVO = @global.ui.mComponentController.getComponentDataForEntityNr(_ship.mShipVO.slotId) as ShipSlotVO;
				if (AreNotEqual(shipSlotVO, null))
				{
					if (AreEqual(shipSlotVO.shipSlot, ShipSlotType.PARKING_SLOT))
					{
						return CURSOR_VALID.OK;
					}
					else
					{
						return CURSOR_VALID.ERASE_SHIP_SHIP_IS_NOT_ERASABLE;
					}
				}
			}
			return CURSOR_VALID.OK;
		}
		
		public  virtual int checkIfCursorIsValid(int _x, int _y, int _gridPos)
		{
			GO cursor = mGOCursor;
			IsoElement isoElement = null;
			// With CURSOR_INVALID_POS the fog check is skipped and isoElement stays null, so the
			// street branch below finds no street.
			if (_gridPos != Table.CURSOR_INVALID_POS)
			{
				isoElement = mGeneralInterface.mIsoDataMap.mIsoMap_list[_gridPos];
				if (AreNotEqual(isoElement.mFogBorder, 0))
				{
					return CURSOR_VALID.BLOCKING_COVERED_WITH_FOG;
				}
			}
			
			// Placement checks are delegated: the building controller in the set-building modes
			// and the street controller in the street modes, each returning its own CURSOR_VALID
			// code.
			if (isInAnySetBuildingMode())
			{
				int buildValidFromBuildingController = mGeneralInterface.mBuildingController.isBuildingPlacableGridPosition(cursor, _gridPos);
				if (buildValidFromBuildingController != CURSOR_VALID.OK)
					return buildValidFromBuildingController;
			}
			if (isInSetStreetOrEraseStreetMode())
			{
				int buildValidFromStreetController = mGeneralInterface.mStreetController.isStreetPlacableAtGridPosition(cursor, _gridPos);
				if (buildValidFromStreetController != CURSOR_VALID.OK)
					return buildValidFromStreetController;
			}							
			
			Building building = null;
			// Hit-test checks run only in a defined grid mode combined with a select mode; a
			// building takes priority over a street, and a street over a ship.
			if (isPlayerMapGridType() && IsInAnySelectMode())
			{
				building = mGeneralInterface.mIsoDataMap.searchForBuildingAtPosition(_x, _y);
				if (AreNotEqual(building, null))
				{
					int validBuilding = checkIfBuildingisValidInAnySelectionMode(building);
					if (validBuilding != CURSOR_VALID.OK)
					{
						return validBuilding;
					}
				}
				else
				{
					Street street = null;
					if(AreNotEqual(isoElement, null))
						street = isoElement.mStreet;
					if (AreNotEqual(street, null))
					{
						int validStreet = checkIfStreetIsValidInAnySelectionMode(street);
						if (validStreet != CURSOR_VALID.OK)
						{
							return validStreet;
						}
					}
					else
					{
						int validShip = 0;
						com.alvoria.anno.go.Ship ship = mGeneralInterface.mShipController.findShip();
						
						if(AreNotEqual(ship, null))
						{
							validShip = checkIfShipIsValidInAnySelectionMode(ship);
						}
						if (validShip != CURSOR_VALID.OK)	
						{
							return validShip;
						}
					}
				}
			}
			
			return CURSOR_VALID.OK;
		}
		
		private bool IsInAnySelectMode()
		{
			return (mCurrentEnumCursorEditMode == EditMode.ANNO_SELECT_BUILDING 
					|| mCurrentEnumCursorEditMode == EditMode.ERASE_BUILDING
					|| mCurrentEnumCursorEditMode == EditMode.ANNO_SET_ERASEMODE
					|| mCurrentEnumCursorEditMode == EditMode.ANNO_APPLY_ITEM
					|| mCurrentEnumCursorEditMode == EditMode.MOVE_BUILDING_CHOOSE);
		}
		
		public  virtual void mouseMove(flash.events.MouseEvent @event) 
		{
			// Only records stage coordinates; the conversion happens later in
			// convertMouseToCursorPos.
			mLastMousePosition.x = @int(@event.stageX);
			mLastMousePosition.y = @int(@event.stageY);
		}
		
		public virtual GO getCursorGoObject()
		{
			return mGOCursor;
		}
		
		/**
		 * Sets the position of the cursor in x and y directions.
		 * Calculates where the mouse is and sets the cursor.
		 */
		private  void convertMouseToCursorPos() 
		{
			// Converts a copy of the last mouse position in place, so mCursorSpritePosition ends
			// up as the snapped map position.
			mCursorSpritePosition.x = mLastMousePosition.x;
			mCursorSpritePosition.y = mLastMousePosition.y;
			convertScreenPosToMapPos(ref mCursorSpritePosition);
			
			if ( mGeneralInterface.mEnumUIType == UITYPE.GAME )
			{
				setGOCursorPositionGame();
			}			
		}
		
		private void setGOCursorPositionGame()
		{		
			// Street mode places the object at the sprite position and building mode places it 21
			// pixels lower; other grid modes do not move the object.
			if (mEnumCursorGridMode == CURSOR_GRID_MODE.SET_STREET)
			{			
				mGOCursor.setPosition(mCursorSpritePosition.x, mCursorSpritePosition.y);
			}
			else if ( mEnumCursorGridMode == CURSOR_GRID_MODE.SET_BUILDING )
			{			
				mGOCursor.setPosition(mCursorSpritePosition.x, mCursorSpritePosition.y + 21);
			}
		}

		private bool isPlayerMapGridType()
		{
			// True for every grid mode except UNDEFINED.
			return (!(mEnumCursorGridMode == CURSOR_GRID_MODE.UNDEFINED)); 
		}
	}
}
