using System;
using System.Collections.Generic;
using com.alvoria.anno.highlightSystem;
namespace com.alvoria.anno.advisor {
	
	
	public class AdvisorManager : flash.Object {
		private static AdvisorDefinition mCurrentMarkerDefinition = null;
		// <summary>
		// assigned if the advisor restricts the placing of buildings, streets or points
		// if blocking is assigned all fieldTypes will be blocked and all usedBlocking positions
		// will get allowed for positions
		// </summary>
		private static com.alvoria.anno.island.IsoMapVO mIsoMapBackupBlockingVO = null;
		private static flash.Vector<int> mUnBlockedElements = null;
		// # advisorpositions for storing the position for differnt advisor id
		private static System.Collections.Generic.Dictionary<AdvisorDefinition, int> advisorpositions = new System.Collections.Generic.Dictionary<AdvisorDefinition, int>();

		// allow each advisor blocking once
		public static bool mGeneralDynamicAdvisorBlocking = true;
		
		public static void reset() {
			mCurrentMarkerDefinition = null;
			mIsoMapBackupBlockingVO = null;
			mUnBlockedElements = null;
		}
		
		// <summary>
		// execute the current marker definition put all advisor positions on the map
		// and backup the island blocking and corresponding positions if needed
		// if you need to restrict positions on the map you have to set
		// a proper blocking in the AdvisorPositionDefinition (_advisorPositionDef.restrictBlocking = blocking)
		// ###be carefull if a restriction fails for buildings and streets all points which belongs to the
		// current active advisor will get blocked, because the arrows show no available positions for a building
		// and at the same time no more buildings get placable
		// </summary>
		public static void markAllPositionsOnMap(AdvisorDefinition _advisorMarkerDefinition) {
			bool lNeedActivationOfAdvisorBlocking = false;
			AdvisorPositionDefinition lAdvisorPositionDef = null;
			com.alvoria.anno.component.ComponentVO lDisableBlockingAchievement = null;
			bool lCurrentSetBuildingOrStreetAllowed = false;
			AdvisorPositionDefinition lCurrentAdvisorPositionDefinition = null;
			flash.Object lBlocking = null;
			AdvisorPositionDefinition lAdvisorPositionDefToGrid = null;
			// remove all markers
			@global.ui.mMapMarkerManager.removeAllArrows();
			mCurrentMarkerDefinition = _advisorMarkerDefinition;
			// check if restriction is neccessary
			lNeedActivationOfAdvisorBlocking = false;
			{
				System.Collections.Generic.List<AdvisorPositionDefinition>.Enumerator positionEnumerator = flash.Object.GetForEachEnumerator<AdvisorPositionDefinition>(_advisorMarkerDefinition.mAdvisorPositionDefinition);
				while (flash.Object.GetValueFromEnumerator(ref positionEnumerator, ref lAdvisorPositionDef)) {
					// check if any restriction exist
					if (flash.Object.AreNotEqual(lAdvisorPositionDef.restrictPlacingGrid, null) || flash.Object.AreNotEqual(lAdvisorPositionDef.restrictPlacingStreet, null) || flash.Object.AreNotEqual(lAdvisorPositionDef.restrictPlacingBuilding, null)) {
						lNeedActivationOfAdvisorBlocking = true;
						break;
					}
				}
			}
			// Presence of this achievement turns off all advisor blocking, ghost objects and grid
			// arrows for the player.
			lDisableBlockingAchievement = @global.ui.mComponentController_Zone.getComponentDataForName(com.alvoria.anno.components.ComponentTypes.ACHIEVEMENT, "DisableDynamicAdvisorBlocking");
			if (flash.Object.AreNotEqual(lDisableBlockingAchievement, null)) {
				// if the achievement is present, disable the blocking for players
				lNeedActivationOfAdvisorBlocking = false;
			}
			// Everything is blocked first and then only the restricted grid positions are
			// reopened; if the cursor item does not match, nothing is reopened and the whole
			// island stays blocked.
			if (lNeedActivationOfAdvisorBlocking) {
				createBackupBlockingAndBlockAll();
				mUnBlockedElements = new flash.Vector<int>();
				// ##check if current set building or street is allowed to place
				lCurrentSetBuildingOrStreetAllowed = isCurrentSetBuildingOrStreetAllowed();
				if (lCurrentSetBuildingOrStreetAllowed) {
					// set all unblocked advisor blocking positions
					{
						System.Collections.Generic.List<AdvisorPositionDefinition>.Enumerator positionEnumerator = flash.Object.GetForEachEnumerator<AdvisorPositionDefinition>(mCurrentMarkerDefinition.mAdvisorPositionDefinition);
						while (flash.Object.GetValueFromEnumerator(ref positionEnumerator, ref lCurrentAdvisorPositionDefinition)) {
							if (flash.Object.AreNotEqual(lCurrentAdvisorPositionDefinition.restrictPlacingGrid, null)) {
								{
									System.Collections.Generic.List<flash.Object>.Enumerator blockingEnumerator = flash.Object.GetForEachEnumerator<flash.Object>(lCurrentAdvisorPositionDefinition.restrictPlacingGrid);
									while (flash.Object.GetValueFromEnumerator(ref blockingEnumerator, ref lBlocking)) {
										createBlockingOnMapFromBlockingDefinition(flash.Object.@string(lBlocking["blocking"]), flash.Object.@int(lBlocking["grid"]));
									}
								}
							}
						}
					}
				}
			} else {
				// Without restrictions any earlier blocking is undone, so a previous advisor step
				// cannot leave the map locked.
				restoreBlocking();
			}
			// always call it ,if achievement is not deactivated
			markPositionsAtAdvisorStart(_advisorMarkerDefinition, flash.Object.AreNotEqual(lDisableBlockingAchievement, null));
			if (_advisorMarkerDefinition.mId != null) {
				if (_advisorMarkerDefinition.mId.Equals("AdvisorTutResidence")) {
					scrollToObjectsOnMap(_advisorMarkerDefinition);
				}
			}
			// With allowed click positions, grid markers stay hidden until building or street
			// placement starts and setVisibilityForObjectsOnMap is called with true.
			if (flash.Object.AreNotEqual(_advisorMarkerDefinition.mAllowedClickPositions, null)) {
				// if marker with defined allowed click position invisible "until" somehow visible
				setVisibilityForObjectsOnMap(_advisorMarkerDefinition, false);
			} else {
				// show elements that are "invisible until" because of restricted ghost rendering and restricted normal rendering
				{
					System.Collections.Generic.List<AdvisorPositionDefinition>.Enumerator positionEnumerator = flash.Object.GetForEachEnumerator<AdvisorPositionDefinition>(_advisorMarkerDefinition.mAdvisorPositionDefinition);
					while (flash.Object.GetValueFromEnumerator(ref positionEnumerator, ref lAdvisorPositionDefToGrid)) {
						if (flash.Object.AreNotEqual(lAdvisorPositionDefToGrid.restrictGhostBuilding, null) || flash.Object.AreNotEqual(lAdvisorPositionDefToGrid.restrictGhostStreet, null) || flash.Object.AreNotEqual(lAdvisorPositionDefToGrid.restrictPlacingBuilding, null)) {
							setVisibilityForObjectsOnMap(_advisorMarkerDefinition, false);
							break;
						}
					}
				}
			}
		}
		
		// <summary>
		// clear all position markers
		// </summary>
		public static void unMarkAllPositionsOnMap() {
			mCurrentMarkerDefinition = null;
			restoreBlocking();
			@global.ui.mMapMarkerManager.removeAllArrows();
		}
		
		// <summary>
		// make all position elements invisible
		// </summary>
		private static void setVisibilityForObjectsOnMap(AdvisorDefinition _advisorMarkerDefinition, bool _visible) {
			// set visible mapElements if defined
			AdvisorPositionDefinition currentPositionDef = null;
			if (flash.Object.AreNotEqual(_advisorMarkerDefinition.mAllowedClickPositions, null)) {
				@global.ui.mMapMarkerManager.setVisibilityElement(com.alvoria.anno.map.MapMarkerItem.TYPE_GHOST_GRID_LIST, _visible);
			}
			{
				System.Collections.Generic.List<AdvisorPositionDefinition>.Enumerator positionEnumerator = flash.Object.GetForEachEnumerator<AdvisorPositionDefinition>(_advisorMarkerDefinition.mAdvisorPositionDefinition);
				while (flash.Object.GetValueFromEnumerator(ref positionEnumerator, ref currentPositionDef)) {
					// When showing, positions whose ghost building cell is already blocked stay
					// hidden.
					if (_visible && @global.ui.mIsoDataMap.mIsoMap_list[currentPositionDef.restrictGhostBuildingGrid].isBlockedAny()) {
						// if the pos is already blocked do not show it ever
						continue;
					}
					// if object visibility for restricted ghost position is defined, set it visible
					if (flash.Object.AreNotEqual(currentPositionDef.restrictGhostBuilding, null)) {
						@global.ui.mMapMarkerManager.setVisibilityElementOnGridPos(com.alvoria.anno.map.MapMarkerItem.TYPE_GHOST_BUILDING, currentPositionDef.restrictGhostBuildingGrid, _visible);
					}
					if (flash.Object.AreNotEqual(currentPositionDef.restrictGhostStreet, null)) {
						@global.ui.mMapMarkerManager.setVisibilityForStartAndEndGridPos(com.alvoria.anno.map.MapMarkerItem.TYPE_GHOST_STREET, currentPositionDef.restrictGhostStreetStartGrid, currentPositionDef.restrictGhostStreetEndGrid, _visible);
					}
					// if arrowElement is visible for position set it
					// ### here you need not to block the position while you set the something on the restricted positions
					// ### see hint in markAllPositionsOnMap. position adding force blocking to false if invisible
					// ### and activate not the blocking on initial mark progess
					if (currentPositionDef.visual != com.alvoria.anno.enums.ADVISOR_ARROW_VISUAL.ARROW_VISUAL_NOF) {
						@global.ui.mMapMarkerManager.setVisibilityElementOnGridPos(com.alvoria.anno.map.MapMarkerItem.TYPE_GRID_POS, currentPositionDef.positionGrid, _visible);
					}
				}
			}
			@global.ui.mMapMarkerManager.refreshVisibilityOfMapMakerElements();
		}
		
		// <summary>
		// if all advisors scroll to its positions
		// </summary>
		private static void scrollToObjectsOnMap(AdvisorDefinition _advisorMarkerDefinition) {
			System.Collections.Generic.List<int> l_advisorGridPositions = new System.Collections.Generic.List<int>();
			AdvisorPositionDefinition currentPositionDef = null;
			{
				System.Collections.Generic.List<AdvisorPositionDefinition>.Enumerator positionEnumerator = flash.Object.GetForEachEnumerator<AdvisorPositionDefinition>(_advisorMarkerDefinition.mAdvisorPositionDefinition);
				while (flash.Object.GetValueFromEnumerator(ref positionEnumerator, ref currentPositionDef)) {
					// Zero means unset for grid fields here, so those entries are left out of the
					// average.
					if (currentPositionDef.positionGrid != 0) {
						l_advisorGridPositions.Add(currentPositionDef.positionGrid);
					}
					if (currentPositionDef.restrictGhostBuildingGrid != 0) {
						l_advisorGridPositions.Add(currentPositionDef.restrictGhostBuildingGrid);
					}
					if (flash.Object.AreNotEqual(currentPositionDef.restrictGhostStreet, null)) {
						l_advisorGridPositions.Add(currentPositionDef.restrictGhostStreetStartGrid);
						l_advisorGridPositions.Add(currentPositionDef.restrictGhostStreetEndGrid);
					}
				}
			}
			
			// #calculate average gridIdx
			if (l_advisorGridPositions.Count > 0) {
				int x = 0;
				int y = 0;
				foreach (int grid in l_advisorGridPositions) {
					// Column is the low 7 bits and row the rest; for example grids 1290 (row 10,
					// col 10) and 1310 (row 10, col 30) average to row 10, col 20, grid 1300.
					x += (grid & 0x7f);
					y += grid >> 7;
				}
				// Integer division truncates toward zero, so the average cell is rounded down.
				x = x / l_advisorGridPositions.Count;
				y = y / l_advisorGridPositions.Count;
				
				int advisorGridPos = ((y << 7) + x);
			     ScrollToPosition(_advisorMarkerDefinition, advisorGridPos);
			}
		}
		
		// # ScrollToNextPosition
		private static void ScrollToPosition(AdvisorDefinition _advisorMarkerDefinition, int _scrollposition) 
		{  
			int scrollGrid ;
			// The first scroll target is cached per definition, so later calls for the same
			// definition go back to the same spot even if positions changed.
			if(advisorpositions.ContainsKey(_advisorMarkerDefinition)) {
				scrollGrid = advisorpositions[_advisorMarkerDefinition]; 
			}
			else {
				advisorpositions.Add(_advisorMarkerDefinition, _scrollposition);
				scrollGrid = _scrollposition;
			}
 			@global.ui.scrollToGrid(scrollGrid);
			AotGlobals.gameInputReader.gameInputState.panToPosition(scrollGrid, 2f, new System.Action(panFinished), false);
		}
		
		private static void panFinished() {
		}
		
		// <summary>
		// put markers on all active positions
		// </summary>
		private static void markPositionsAtAdvisorStart(AdvisorDefinition _advisorMarkerDefinition, bool _advisorBlockingDisabled) {
			AdvisorPositionDefinition currentPositionDef = null;
			int x = 0;
			int y = 0;
			string guiElementName = null;
			bool restrictBlocking = false;
			{
				System.Collections.Generic.List<AdvisorPositionDefinition>.Enumerator positionEnumerator = flash.Object.GetForEachEnumerator<AdvisorPositionDefinition>(_advisorMarkerDefinition.mAdvisorPositionDefinition);
				while (flash.Object.GetValueFromEnumerator(ref positionEnumerator, ref currentPositionDef)) {
					// set arrow at screen position
					if (currentPositionDef.positionScreen.isSet) {
						x = currentPositionDef.positionScreen.x;
						y = currentPositionDef.positionScreen.y;
						// EvaluateSwitch maps align to case index 0..3 by its list position; RIGHT
						// and RIGHT_BOTTOM mirror x from the right screen edge, BOTTOM and
						// RIGHT_BOTTOM mirror y from the bottom edge. RIGHT_BOTTOM matches at
						// index 1 and mirrors both.
						switch (flash.Object.EvaluateSwitch<int>(currentPositionDef.align, com.alvoria.anno.enums.ADVISOR_ALIGN.RIGHT, com.alvoria.anno.enums.ADVISOR_ALIGN.RIGHT_BOTTOM, com.alvoria.anno.enums.ADVISOR_ALIGN.BOTTOM, com.alvoria.anno.enums.ADVISOR_ALIGN.RIGHT_BOTTOM)) {
							case 0:
								x = @global.screenWidth - x;
								break;
							case 1:
								x = @global.screenWidth - x;
								y = @global.screenHeight - y;
								break;
							case 2:
							case 3:
								y = @global.screenHeight - y;
								break;
						}
						
						x += currentPositionDef.offset.x;
						y += currentPositionDef.offset.y;
						@global.ui.mMapMarkerManager.addArrowToScreenPos(x, y, ref currentPositionDef.offset, currentPositionDef.visual);
					}
					// set arrow at guiElement position
					if (flash.Object.AreNotEqual(currentPositionDef.positionGuiElement, null)) {
						guiElementName = currentPositionDef.positionGuiElement;
						@global.ui.mMapMarkerManager.addArrowToGuiElement(guiElementName, ref currentPositionDef.offset, currentPositionDef.visual);
					}
					// set arrow at grid position blocking
					if (currentPositionDef.positionGrid != 0 && _advisorBlockingDisabled == false) {
						restrictBlocking = true;
						// set no blocking if not blocking required
						if (currentPositionDef.restrictGhostBuildingGrid != 0) {
							restrictBlocking = false;
						}
						@global.ui.mMapMarkerManager.addArrowToGridPos(currentPositionDef.positionGrid, ref currentPositionDef.offset, currentPositionDef.visual, restrictBlocking);
					}
					// set the restricted ghost building GFX in background
					if (currentPositionDef.restrictGhostBuildingGrid != 0 && _advisorBlockingDisabled == false) {
						@global.ui.mMapMarkerManager.addGhostObjectToGridPos(currentPositionDef.restrictGhostBuildingGrid, ref currentPositionDef.offset, currentPositionDef.restrictGhostBuilding);
					}
					// set the restricted ghost street GFX in background
					if (flash.Object.AreNotEqual(currentPositionDef.restrictGhostStreet, null) && _advisorBlockingDisabled == false) {
						@global.ui.mMapMarkerManager.addGhostStreetToGridPos(currentPositionDef.restrictGhostStreet, currentPositionDef.restrictGhostStreetStartGrid, currentPositionDef.restrictGhostStreetEndGrid);
					}
				}
			}
			// set the restricted ghost GFX of the Gridlist
			if (flash.Object.AreNotEqual(_advisorMarkerDefinition.mAllowedClickPositions, null) && _advisorBlockingDisabled == false) {
				@global.ui.mMapMarkerManager.addGhostGridList(_advisorMarkerDefinition.mAllowedClickPositions);
			}
		}
		
		// HELPS
		// <summary>
		// check if any restricted building or streets are set and if the current building or street is allowed
		// </summary>
		private static bool isCurrentSetBuildingOrStreetAllowed() {
			bool buildingOrStreetAllowed = false;
			bool buildingOrStreetRestricted = false;
			AdvisorPositionDefinition currentAdvisorPositionDefinition = null;
			com.alvoria.anno.go.Building setBuilding = null;
			string buildingName = null;
			com.alvoria.anno.go.Street setStreet = null;
			string setStreetName = null;
			buildingOrStreetAllowed = false;
			buildingOrStreetRestricted = false;
			{
				System.Collections.Generic.List<AdvisorPositionDefinition>.Enumerator positionEnumerator = flash.Object.GetForEachEnumerator<AdvisorPositionDefinition>(mCurrentMarkerDefinition.mAdvisorPositionDefinition);
				while (flash.Object.GetValueFromEnumerator(ref positionEnumerator, ref currentAdvisorPositionDefinition)) {
					if (flash.Object.AreNotEqual(currentAdvisorPositionDefinition.restrictPlacingBuilding, null)) {
						buildingOrStreetRestricted = true;
						setBuilding = @global.ui.mCurrentCursor.getCurrentSetBuilding();
						if (flash.Object.AreNotEqual(setBuilding, null)) {
							buildingName = setBuilding.getMetaName();
							// Stops at the first matching definition; a cursor item allowed by any
							// definition is enough.
							if (buildingName == currentAdvisorPositionDefinition.restrictPlacingBuilding) {
								buildingOrStreetAllowed = true;
								break;
							}
						}
					}
					if (flash.Object.AreNotEqual(currentAdvisorPositionDefinition.restrictPlacingStreet, null)) {
						buildingOrStreetRestricted = true;
						setStreet = @global.ui.mCurrentCursor.getCurrentSetStreet();
						if (flash.Object.AreNotEqual(setStreet, null)) {
							setStreetName = setStreet.getName();
							// An empty restrictPlacingStreet allows any street type.
							if (currentAdvisorPositionDefinition.restrictPlacingStreet == string.Empty || setStreetName == currentAdvisorPositionDefinition.restrictPlacingStreet) {
								buildingOrStreetAllowed = true;
								break;
							}
						}
					}
				}
			}
			// No building or street restriction at all means any current cursor item is allowed.
			if (!buildingOrStreetRestricted) {
				return true;
			}
			return buildingOrStreetAllowed;
		}
		
		// <summary>
		// search for all advisors in the Advisor enum that should be active
		// then reCall show Advisor
		// </summary>
		public static bool reshowAllAdvisors() {
			bool advisorShown = false;
     		com.alvoria.anno.map.GeneralInterface ui = @global.ui;
			flash.Vector<com.alvoria.anno.component.ComponentVO> lRunningQuestsVec = ui.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.QUEST);
			advisorShown = false;
			com.alvoria.anno.component.ComponentVO lRunningQuest = null;
			com.alvoria.anno.quest.RunningQuestVO lRunningQuestVO = null;
			{
				System.Collections.Generic.List<com.alvoria.anno.component.ComponentVO>.Enumerator questEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.component.ComponentVO>(lRunningQuestsVec);
				while (flash.Object.GetValueFromEnumerator(ref questEnumerator, ref lRunningQuest)) {
					// Every QUEST component is expected to be a RunningQuestVO; another type would
					// give null and fail on the next line.
					lRunningQuestVO = lRunningQuest as com.alvoria.anno.quest.RunningQuestVO;
					// get new created not know or closed(important,inprogress) advisor
					if (lRunningQuestVO.getDefinition().visible == false) {
						continue;
					}
					if (flash.Object.AreEqual(lRunningQuestVO.island, null) || lRunningQuestVO.island.islandId != ui.mVisibleIslandId ) {
						continue;
					}
					// Player id 0 on the quest island means the island is not tied to a player and
					// the quest is kept.
					if (flash.Object.AreNotEqual(ui.mPlayerVO, null) && lRunningQuestVO.island.playerId != 0  && lRunningQuestVO.island.playerId != ui.mPlayerVO.playerID) {
						continue;
					}
					if (flash.Object.AreEqual(lRunningQuestVO.mode, com.alvoria.anno.quest.State.RUNNING) && flash.Object.AreNotEqual(lRunningQuestVO.getDefinition().advisorID, null)) {
						startAdvisor(lRunningQuestVO.getDefinition().advisorID, true);
						advisorShown = true;
					}
				}
			}
			return advisorShown;
		}
		
		// <summary>
		// called if new advisor needs to appear
		// </summary>
		public static void startAdvisor(string _advisorID, bool _ifAdvisorWasClosedByUserDontUpdate = false) {
			AdvisorDefinition l_advisorDefinition = null;
			// stop highlited Questchain
			com.alvoria.anno.highlightSystem.HighlightManager.enableQuestChainNextAdvisorHasStarted();
			l_advisorDefinition = AdvisorDefinitionManager.getAdvisorDefinitionFromAdvisorID(_advisorID);
			// check for additional lAdvDef and put them on the map
			com.alvoria.anno.gui.model.DynamicAdvisorProxy.getInstance().updateAdvisor(l_advisorDefinition, _ifAdvisorWasClosedByUserDontUpdate);
		}
		
		public static bool isAdvisorBlockingActive() {
			return flash.Object.AreNotEqual(mIsoMapBackupBlockingVO, null);
		}
		
		// 1==enabled
		public static int isAdvisorEnabled() {
			if (flash.Object.AreEqual(@global.ui.mPlayerVO, null)) {
				return 0;
			}
			if (@global.ui.mVisibleZoneId != @global.ui.mPlayerVO.playerID) {
				// just advisor that are shown in visible zone
				return -1;
			}
			if (flash.Object.AreEqual(@global.ui.mClientSettings, null)) {
				return 0;
			}
			return @global.ui.mClientSettings.dynamicAdvisor ? 1 : -1;
		}
		
		public static bool isAdvisorCurrentlyEnabled() {
			return flash.Object.AreNotEqual(mCurrentMarkerDefinition, null);
		}
		
		/// <summary>
		/// Requires an active advisor; mCurrentMarkerDefinition is dereferenced without a null
		/// check.
		/// </summary>
		public static bool isAnyRestrictedPlaceBuildingActive() {
			AdvisorPositionDefinition currentAdvisorPositionDefinition = null;
			{
				System.Collections.Generic.List<AdvisorPositionDefinition>.Enumerator positionEnumerator = flash.Object.GetForEachEnumerator<AdvisorPositionDefinition>(mCurrentMarkerDefinition.mAdvisorPositionDefinition);
				while (flash.Object.GetValueFromEnumerator(ref positionEnumerator, ref currentAdvisorPositionDefinition)) {
					if (flash.Object.AreNotEqual(currentAdvisorPositionDefinition.restrictPlacingGrid, null) || flash.Object.AreNotEqual(currentAdvisorPositionDefinition.restrictPlacingStreet, null) || flash.Object.AreNotEqual(currentAdvisorPositionDefinition.restrictPlacingBuilding, null)) {
						return true;
					}
				}
			}
			return false;
		}
		
		public static bool isBlockingAllActivate() {
			com.alvoria.anno.map.GeneralInterface ui = null;
			com.alvoria.anno.component.ComponentVO lBlockingDeactivatedAchievement = null;
			com.alvoria.anno.component.ComponentVO lDisableBlockingAchievement = null;
			if (mGeneralDynamicAdvisorBlocking == false) {
				return false;
			}
			ui = @global.ui;
			// Before the zone is initialised achievements cannot be checked, so blocking stays on.
			if (ui.mClientMessages.mZoneInitialized) {
				lBlockingDeactivatedAchievement = ui.mComponentController_Zone.getComponentDataForName(com.alvoria.anno.components.ComponentTypes.ACHIEVEMENT, "BlockingDeactivated");
				if (flash.Object.AreNotEqual(lBlockingDeactivatedAchievement, null)) {
					// blocking deactivated if achievement gets fullfilled
					mGeneralDynamicAdvisorBlocking = false;
					return false;
				}
				lDisableBlockingAchievement = ui.mComponentController_Zone.getComponentDataForName(com.alvoria.anno.components.ComponentTypes.ACHIEVEMENT, "DisableDynamicAdvisorBlocking");
				if (flash.Object.AreNotEqual(lDisableBlockingAchievement, null)) {
					// blocking deactivated if achievement gets fullfilled
					mGeneralDynamicAdvisorBlocking = false;
					return false;
				}
				// still blocks while Achievement.updatable = false; but the place priview in game gfx can be restrictet
				if (flash.Object.AreNotEqual(mCurrentMarkerDefinition, null)) {
					return false;
				}
				// dont block on other islands
				if (ui.mVisibleZoneId != ui.mPlayerVO.playerID || ui.mVisibleIslandId != 1) {
					return false;
				}
			}
			// block if general blocking is on and is no quest..
			return true;
		}
		
		
		
		/// <summary>
		/// Requires an active advisor; mCurrentMarkerDefinition is dereferenced without a null
		/// check.
		/// </summary>
		private static bool isRestrictedPlacingBuildingActive() {
			bool hasBuildingRestriction = false;
			AdvisorPositionDefinition currentAdvisorPositionDefinition = null;
			hasBuildingRestriction = false;
			{
				// also Street restriction for restrictedBuilding has to e used
				System.Collections.Generic.List<AdvisorPositionDefinition>.Enumerator positionEnumerator = flash.Object.GetForEachEnumerator<AdvisorPositionDefinition>(mCurrentMarkerDefinition.mAdvisorPositionDefinition);
				while (flash.Object.GetValueFromEnumerator(ref positionEnumerator, ref currentAdvisorPositionDefinition)) {
					if (flash.Object.AreNotEqual(currentAdvisorPositionDefinition.restrictPlacingBuilding, null) || flash.Object.AreNotEqual(currentAdvisorPositionDefinition.restrictPlacingStreet, null)) {
						hasBuildingRestriction = true;
						break;
					}
				}
			}
			return hasBuildingRestriction;
		}
		
		private static void createBlockingOnMapFromBlockingDefinition(string _blockingDefinitionName, int _srcGrid) {
			com.alvoria.anno.map.BlockingDefinitionVO lSplitingBlockingDefinition = null;
			com.alvoria.anno.map.BlockVO lBlock = null;
			int lGridIdx = 0;
			com.alvoria.anno.go.IsoElement isoElement = null;
			lSplitingBlockingDefinition = com.alvoria.anno.building.BuildingDefinitionVO.getBlockingDefinitionFromName(_blockingDefinitionName);
			if (flash.Object.AreNotEqual(lSplitingBlockingDefinition, null)) {
				com.alvoria.anno.blocking.Blocking.calculateOptimizedGridBlocking(lSplitingBlockingDefinition);
				{
					System.Collections.Generic.List<com.alvoria.anno.map.BlockVO>.Enumerator blockEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.map.BlockVO>(lSplitingBlockingDefinition.blocks);
					while (flash.Object.GetValueFromEnumerator(ref blockEnumerator, ref lBlock)) {
						// Offset of a block depends on whether the source row (_srcGrid >> 7) is
						// even or odd, because the iso map staggers alternate rows.
						lGridIdx = _srcGrid + lBlock.getEvenUnevenGridIDX(_srcGrid >> 7);
						isoElement = @global.ui.mIsoDataMap.mIsoMap_list[lGridIdx];
						// Unblocks the cell by giving back its saved field type from the backup;
						// this requires createBackupBlockingAndBlockAll to have run first, since
						// mIsoMapBackupBlockingVO and mUnBlockedElements are dereferenced here.
						isoElement.mFieldType = mIsoMapBackupBlockingVO.getFieldTypeByGridIndex(lGridIdx);
						// Remembered so
						// copyBlockingFromPreviousBlockingDefinitionIntoBackupBlocking can sync
						// these cells back into the backup later.
						mUnBlockedElements.push(lGridIdx);
					}
				}
			}
		}
		
		private static void copyBlockingFromPreviousBlockingDefinitionIntoBackupBlocking() {
			int lGrid = 0;
			if (flash.Object.AreNotEqual(mUnBlockedElements, null)) {
				{
					System.Collections.Generic.List<int>.Enumerator unblockedGridEnumerator = flash.Object.GetForEachEnumerator<int>(mUnBlockedElements);
					while (flash.Object.GetValueFromEnumerator(ref unblockedGridEnumerator, ref lGrid)) {
						// Copies the live field type of each unblocked cell into the backup, so a
						// building placed there during the advisor step is kept after restore.
						mIsoMapBackupBlockingVO.setFieldTypeByGridIndex(lGrid, @global.ui.mIsoDataMap.mIsoMap_list[lGrid].mFieldType);
					}
				}
				// blocked
				mUnBlockedElements = null;
			}
		}
		
		private static void createBackupBlockingAndBlockAll() {
			int row = 0;
			int column = 0;
			int lGridIdx = 0;
			com.alvoria.anno.go.IsoElement isoElement = null;
			// Cells unblocked for the previous definition must be written back into the backup
			// first; otherwise their current, possibly changed, field type would be lost when
			// blocking is rebuilt.
			copyBlockingFromPreviousBlockingDefinitionIntoBackupBlocking();
			if (flash.Object.AreEqual(mIsoMapBackupBlockingVO, null)) {
				mIsoMapBackupBlockingVO = new com.alvoria.anno.island.IsoMapVO();
				mIsoMapBackupBlockingVO.fieldTypeBitmap = new flash.Vector<int>(4096);
				{
					row = 6;
					// The backup is taken only once while mIsoMapBackupBlockingVO is null, so a
					// second activation keeps the first, true field types instead of saving the
					// already blocked state.
					for (; row <= 251; row = row + 1) {
						// Grid index packs row and column as (row << 7) + column, so each row
						// holds 128 cells; rows 6 to 251 and columns 4 to 126 are covered, leaving
						// the outer margin untouched.
						lGridIdx = (row << 7) + 4;
						column = 4;
						for (; column < 127; column = column + 1) {
							isoElement = @global.ui.mIsoDataMap.mIsoMap_list[lGridIdx];
							mIsoMapBackupBlockingVO.setFieldTypeByGridIndex(lGridIdx, isoElement.mFieldType);
							isoElement.mFieldType = com.alvoria.anno.island.FieldType.Blocked;
							++lGridIdx;
						}
					}
				}
			}
		}
		
		
		private static void restoreBlocking() {
			int row = 0;
			int column = 0;
			int lGridIdx = 0;
			com.alvoria.anno.go.IsoElement isoElement = null;
			// Sync the unblocked cells into the backup before restoring, so changes the player
			// made on allowed cells survive the restore.
			copyBlockingFromPreviousBlockingDefinitionIntoBackupBlocking();
			if (flash.Object.AreNotEqual(mIsoMapBackupBlockingVO, null)) {
				{
					row = 6;
					for (; row <= 251; row = row + 1) {
						// Must walk exactly the same rows and columns as
						// createBackupBlockingAndBlockAll, or cells outside the backed up range
						// would be overwritten with values that were never saved.
						lGridIdx = (row << 7) + 4;
						column = 4;
						for (; column < 127; column = column + 1) {
							isoElement = @global.ui.mIsoDataMap.mIsoMap_list[lGridIdx];
							isoElement.mFieldType = mIsoMapBackupBlockingVO.getFieldTypeByGridIndex(lGridIdx);
							++lGridIdx;
						}
					}
				}
				// when unmarking advisor positions release the bitmap memory
				// default restore value
				mIsoMapBackupBlockingVO = null;
			}
		}
		
		// /////////////////////////////////////////////////////////////////////////////////////////
		// ADVISOR Callbacks
		// /////////////////////////////////////////////////////////////////////////////////////////
		
		// <summary>
		// called if gotoButtonPressed
		// </summary>
		public static void gotoButtonPressed() {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			// Falls back to cycling arrow positions only when no goto-button action handled the press.
			if (executeAdvisorActionAdvisorDefinitionsForType(ActionAdvisorDefinition.TYPE_ADVISOR_GOTO_BUTTON_CLICKED) == false) {
				if (mCurrentMarkerDefinition.mAdvisorPositionDefinition.Length > 0) {
					@global.ui.mMapMarkerManager.gotoNextPosition();
				}
			}
		}
		
		/**
		* called if GUI element SetStreety is closed
		**/
		public static void streetCursorCanceled() {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			executeAdvisorActionAdvisorDefinitionsForType(ActionAdvisorDefinition.TYPE_STREET_PLACEMENT_CANCELED);
			@global.ui.mMapMarkerManager.setAllGhostStreetMapMakerElementsToInvisible();
		}
		
		/**
		* called if GUI element SetStreety is closed
		**/
		public static void streetStartPositionCanceled() {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			executeAdvisorActionAdvisorDefinitionsForType(ActionAdvisorDefinition.TYPE_STREET_START_POSITION_CANCELED);
		}
		
		/**
		* called if GUI element PlaceBuilding is closed
		**/
		public static void placeBuildingCanceled() {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			executeAdvisorActionAdvisorDefinitionsForType(ActionAdvisorDefinition.TYPE_BUILDING_PLACEMENT_CANCELED);
		}
		
		/**
		* called if Cursor Place building is new appears
		**/
		public static void startPlaceNewBuilding(string _name) {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			// ### here you need to block the position while you set the something on the restricted positions
			// ### see hint in markAllPositionsOnMap method for setting up the right methode to block
			// ### and see the inversion in setVisibilityForObjectsOnMap
			setVisibilityForObjectsOnMap(mCurrentMarkerDefinition, true);
		}
		
		public static void startPlaceNewStreet(string _name) {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			// ### here you need to block the position while you set the something on the restricted positions
			// ### see hint in markAllPositionsOnMap method for setting up the right methode to block
			// ### and see the inversion in setVisibilityForObjectsOnMap
			setVisibilityForObjectsOnMap(mCurrentMarkerDefinition, true);
		}
		
		/**
		* called when server sucessfull build the building that was requested by the player
		**/
		public static void placedNewBuilding(int _grid) {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			executeAdvisorActionAdvisorDefinitionsForType(ActionAdvisorDefinition.TYPE_BUILDING_PLACED);
		}
		
		public static void streetStartPointSet(int _grid) {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			executeAdvisorActionAdvisorDefinitionsForType(ActionAdvisorDefinition.TYPE_STREET_START_POSITION_SET);
		}
		
		public static void placedNewStreet() {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			executeAdvisorActionAdvisorDefinitionsForType(ActionAdvisorDefinition.TYPE_STREET_END_POSITION_SET);
		}
		
		// /////////////////////////////////////////////////////////////
		// activate blocking for actual set building if needed
		// /////////////////////////////////////////////////////////////
		// type: blocking
		public static void postInitSetBuildingMode() {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			// Blocking is rebuilt so it follows the building or street now on the cursor.
			if (isRestrictedPlacingBuildingActive()) {
				restoreBlocking();
				markAllPositionsOnMap(mCurrentMarkerDefinition);
			}
		}
		
		public static void postInitSetBuildingAgainMode() {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			if (isRestrictedPlacingBuildingActive()) {
				restoreBlocking();
				markAllPositionsOnMap(mCurrentMarkerDefinition);
				// Placement starts straight away here, so hidden markers are shown again right
				// after being marked.
				setVisibilityForObjectsOnMap(mCurrentMarkerDefinition, true);
			}
		}
		
		public static void postInitSetStreetMode(string _roadName) {
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return;
			}
			if (isRestrictedPlacingBuildingActive()) {
				restoreBlocking();
				markAllPositionsOnMap(mCurrentMarkerDefinition);
			}
			// Shows markers for street placement whether or not blocking was rebuilt.
			startPlaceNewStreet(_roadName);
		}
		
		// /////////////////////////////////////////////////////////////
		// restriction tests
		// /////////////////////////////////////////////////////////////
		
		public static bool isBuildingPlacable(com.alvoria.anno.go.Building _building, int _grid) {
			bool lAtLeastOneRestrictionFound = false;
			bool lSelectedBuildingMatchWithRestriction = false;
			AdvisorPositionDefinition lCurrentAdvisorPositionDefinition = null;
			if (isBlockingAllActivate()) {
				return false;
			}
			// if restriction is disabled (Dev-Key) dont check for restriction
			if (mGeneralDynamicAdvisorBlocking == false) {
				return true;
			}
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return true;
			}
			lAtLeastOneRestrictionFound = false;
			lSelectedBuildingMatchWithRestriction = false;
			{
				System.Collections.Generic.List<AdvisorPositionDefinition>.Enumerator positionEnumerator = flash.Object.GetForEachEnumerator<AdvisorPositionDefinition>(mCurrentMarkerDefinition.mAdvisorPositionDefinition);
				while (flash.Object.GetValueFromEnumerator(ref positionEnumerator, ref lCurrentAdvisorPositionDefinition)) {
					// If any definition has a ghost building cell, a building may only go on one
					// of those exact cells.
					if (lCurrentAdvisorPositionDefinition.restrictGhostBuildingGrid != 0) {
						lAtLeastOneRestrictionFound = true;
						if (lCurrentAdvisorPositionDefinition.restrictGhostBuildingGrid == _grid) {
							lSelectedBuildingMatchWithRestriction = true;
							break;
						}
					}
				}
			}
			if (lAtLeastOneRestrictionFound) {
				return lSelectedBuildingMatchWithRestriction;
			}
			return true;
		}
		
		public static bool isStreetPlacable(com.alvoria.anno.go.GO _go, int _grid) {
			if (isBlockingAllActivate()) {
				return false;
			}
			return true;
		}
		
		// <summary>
		// checks whether every blocking of the list is blocked on the map
		// returns 0 as soon as one blocking is not blocked
		// </summary>
		private static int checkIfBlockingListIsfBlocked(flash.Vector<flash.Object> _blockingList, int _blocked) {
			flash.Object lBlocking = null;
			if (flash.Object.AreNotEqual(_blockingList, null)) {
				if (_blocked == -1) {
					// initial call
					_blocked = 1;
				}
				{
					System.Collections.Generic.List<flash.Object>.Enumerator blockingEnumerator = flash.Object.GetForEachEnumerator<flash.Object>(_blockingList);
					while (flash.Object.GetValueFromEnumerator(ref blockingEnumerator, ref lBlocking)) {
						if (com.alvoria.anno.blocking.Blocking.checkIfPositionIsBlockedByAnyBlocking(flash.Object.@string(lBlocking["blocking"]), flash.Object.@int(lBlocking["grid"])) == false) {
							_blocked = 0;
							break;
						}
					}
				}
			}
			return _blocked;
		}
		
		
		
		// <summary>
		// called by cursor if click is positioned on a gridpostion
		// </summary>
		public static bool doesAdvisorAllowMouseClick(int _grid) {
			com.alvoria.anno.component.ComponentVO lDisableBlockingAchievement = null;
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				return true;
			}
			lDisableBlockingAchievement = @global.ui.mComponentController_Zone.getComponentDataForName(com.alvoria.anno.components.ComponentTypes.ACHIEVEMENT, "DisableDynamicAdvisorBlocking");
			if (flash.Object.AreNotEqual(lDisableBlockingAchievement, null)) {
				// if the achievement is present, disable the blocking for players
				return true;
			}
			// check if there is an valid defenition
			if (flash.Object.AreEqual(mCurrentMarkerDefinition.mAllowedClickPositions, null)) {
				return true;
			}
			// check if clickable_bitmap
			if (flash.Object.@bool(mCurrentMarkerDefinition.mAllowedClickPositions[_grid])) {
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Runs every action definition of the given type in list order and returns true if one
		/// changed visibility, started an advisor, stopped highlighting or clicked a UI element;
		/// returns true as well when no advisor is active.
		/// </summary>
		public static bool executeAdvisorActionAdvisorDefinitionsForType(int _type) {
			bool l_return = false;
			ActionAdvisorDefinition l_actionAdvisorDefinition = null;
			bool l_allowAction = false;
			flash.Vector<HighlightDefinitionElement> l_highlightingElements = null;
			HighlightDefinitionElement l_element = null;
			mx.core.UIComponent l_highlightComponent = null;
			string l_key = null;
			if (flash.Object.AreEqual(mCurrentMarkerDefinition, null)) {
				// nothing to do when no advisor is active mark set
				return true;
			}
			l_return = false;
			{
				System.Collections.Generic.List<ActionAdvisorDefinition>.Enumerator actionEnumerator = flash.Object.GetForEachEnumerator<ActionAdvisorDefinition>(mCurrentMarkerDefinition.mActionAdvisorDefinition);
				while (flash.Object.GetValueFromEnumerator(ref actionEnumerator, ref l_actionAdvisorDefinition)) {
					if (l_actionAdvisorDefinition.type == _type) {
						l_allowAction = true;
						if (flash.Object.AreNotEqual(l_actionAdvisorDefinition.conditionBlocked, null) && checkIfBlockingListIsfBlocked(l_actionAdvisorDefinition.conditionBlocked, -1) == 0) {
							// if conditionBlocked was defined and not blocked, action is not allowed
							l_allowAction = false;
						}
						if (l_allowAction) {
							if (flash.Object.AreNotEqual(l_actionAdvisorDefinition.deactivateMapElements, null)) {
								setVisibilityForObjectsOnMap(mCurrentMarkerDefinition, false);
								l_return = true;
							}
							if (flash.Object.AreNotEqual(l_actionAdvisorDefinition.startAdvisor, null)) {
								// Blocking is restored before the next advisor starts, so that
								// advisor builds its own backup from the real field types.
								restoreBlocking();
								startAdvisor(l_actionAdvisorDefinition.startAdvisor, true);
								// Uses mCurrentMarkerDefinition after startAdvisor, so this
								// applies to whatever definition is current at that point.
								setVisibilityForObjectsOnMap(mCurrentMarkerDefinition, true);
								l_return = true;
							}
							if (flash.Object.AreNotEqual(l_actionAdvisorDefinition.stopHighlighting, null)) {
								com.alvoria.anno.highlightSystem.HighlightManager.disableQuestChainUntilNextAdvisorStarts(l_actionAdvisorDefinition.stopHighlighting);
								l_return = true;
							}
							if (l_actionAdvisorDefinition.resetCursorMode) {
								@global.ui.setDefaultSelectMode();
							}
							if (flash.Object.AreNotEqual(l_actionAdvisorDefinition.allowToClickOnUIElement, null)) {
								// allow click for actual UI element
								l_highlightingElements = com.alvoria.anno.highlightSystem.HighlightManager.getHighlightingElements();
								if (l_highlightingElements.Length > 0) {
									{
										System.Collections.Generic.List<com.alvoria.anno.highlightSystem.HighlightDefinitionElement>.Enumerator highlightElementEnumerator = flash.Object.GetForEachEnumerator<com.alvoria.anno.highlightSystem.HighlightDefinitionElement>(l_highlightingElements);
										while (flash.Object.GetValueFromEnumerator(ref highlightElementEnumerator, ref l_element)) {
											l_highlightComponent = l_element.mGuiHighlightElement.mUIComponent;
											l_key = com.alvoria.anno.gui.model.RegisterElementProxy.retrieveGuiHighlightKey(l_highlightComponent);
											// The key "<>" allows a click on every highlighted
											// element.
											if (flash.Object.@bool(l_actionAdvisorDefinition.allowToClickOnUIElement[l_key]) || flash.Object.@bool(l_actionAdvisorDefinition.allowToClickOnUIElement["<>"])) {
												com.alvoria.anno.gui.utils.EventsUtil.performClickOnUIComponent(l_highlightComponent);
												l_return = true;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return l_return;
		}
		public AdvisorManager() : base() {
		}
	}
}
