using System;
using System.Collections.Generic;
using com.alvoria.anno.blocking;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.communication;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.influencearea;
using com.alvoria.anno.integration;
using com.alvoria.anno.map;
using com.alvoria.anno.nlib;
using com.alvoria.anno.population;
using com.alvoria.anno.production;
using com.alvoria.anno.zone;

namespace com.alvoria.anno.go
{
	/// <summary>
	/// A building on the map: its graphics, its definition, the server's data about it (mBuildingVO,
	/// null for a building still being placed) and its footprint (mBlockingDefinition). The grid
	/// cell it stands at is its building grid. Placing, moving and demolishing are sent to the
	/// server; placing and moving also change the local map at once, and the server's answer
	/// confirms or undoes that (BuildingController).
	/// </summary>
	public class Building : GO
	{
		public const int RENDER_MODE_NORMAL = 0;
		public const int RENDER_MODE_HIGHLIGHTED = 1;
		public const int RENDER_MODE_INFLUENCE = 2;
		public const int RENDER_MODE_TRANSPARENT = 3;

		/// <summary>
		/// Set whenever a building's render mode changes, so the renderer refreshes its colours;
		/// the renderer clears it.
		/// </summary>
		public static bool renderModeChanged;

		public BuildingVO mBuildingVO;
		public BuildingDefinitionVO mBuildingDefinition;
		public flash.Vector<com.alvoria.anno.map.BlockVO> mBlockingDefinition;
		public int mEntityNr = -1;
		public InfoLayerGO mInfoLayerGO = new InfoLayerGO();
		public bool mIsAffordable = true;
		public bool mIsClickable = true;
		public int mUpkeep;
		public int mCurrentUpgradeLevel;
		/// <summary>
		/// Set when the graphics were exchanged (variation, rotation) so the placement view redraws
		/// them.
		/// </summary>
		public bool hasModifiedGraphics;
		/// <summary>
		/// The work animation drawn over the building while it produces, if it has one.
		/// </summary>
		public SpriteLib spriteWorkAnim;
		/// <summary>
		/// 0 shows no productivity information, 1 the productivity, 2 also the change against the
		/// productivity the building had before it was picked up.
		/// </summary>
		public int mRenderWorkyardProductivityInfoMode;

		private int mRenderModeValue = RENDER_MODE_NORMAL;
		private bool mBuffHilight;
		private int mBuildingGrid = Calculations.INVALID_GRID;
		private ProductionVO mProductionVO;
		private InfluenceCacheVO mInfluenceCache;
		private PassivInfluenceCacheVO mPassivInfluenceCache;
		private double mExternalResourceEfficiencyNotCapped = 100;
		private double mBackupExternalResourceEfficiencyNotCapped = 100;

		public Building() : base()
		{
		}

		public int mRenderMode
		{
			get { return mRenderModeValue; }
			set
			{
				if (value != mRenderModeValue)
				{
					mRenderModeValue = value;
					renderModeChanged = true;
				}
			}
		}

		/// <summary>
		/// Marks the building while an item is dragged over it.
		/// </summary>
		public bool buffHilight
		{
			get { return mBuffHilight; }
			set
			{
				if (value != mBuffHilight)
				{
					mBuffHilight = value;
					renderModeChanged = true;
				}
			}
		}

		#region creation

		/// <summary>
		/// A building with the named graphics of the group and the definition of its meta name;
		/// null when the group has no such graphics.
		/// </summary>
		public static Building createFromString(GOGroup _goGroup, string _levelObject_string)
		{
			int nr = _goGroup.getNrFromName(_levelObject_string);
			if (nr < 0)
			{
				return null;
			}
			Building building = new Building();
			building.initFromNr(_goGroup, nr);
			building.setLevelEnumObjectType(LevelEnumObjectType.BUILDING);
			building.initDefinition(_levelObject_string);
			return building;
		}

		private void initDefinition(string _graphicsName)
		{
			GOSpriteLibContainer container = getContainerSafe();
			string metaName = container != null && !string.IsNullOrEmpty(container.mMetaName_string) ? container.mMetaName_string : _graphicsName;
			mBuildingDefinition = GameSettingsVO.getBuildingDefinitionVO(metaName);
			if (mBuildingDefinition != null)
			{
				mUpkeep = mBuildingDefinition.upkeep;
				setBlockingDefinition(getBlockingNameForVariantion(_graphicsName, mBuildingDefinition));
			}
		}

		/// <summary>
		/// Takes the footprint of the named blocking definition; an unknown name leaves the building
		/// without one.
		/// </summary>
		public virtual void setBlockingDefinition(string _blockingName)
		{
			BlockingDefinitionVO blockingDefinition = _blockingName == null ? null : BuildingDefinitionVO.getBlockingDefinitionFromName(_blockingName);
			if (blockingDefinition != null)
			{
				Blocking.calculateOptimizedGridBlocking(blockingDefinition);
				mBlockingDefinition = blockingDefinition.blocks;
			}
			else
			{
				mBlockingDefinition = null;
			}
		}

		/// <summary>
		/// A variation (graphics "name_suffix") may have a footprint of its own, named like the
		/// definition's footprint with the same suffix; otherwise the definition's footprint is used.
		/// </summary>
		public static string getBlockingNameForVariantion(string _variationName, BuildingDefinitionVO _standardVariation)
		{
			if (_standardVariation == null)
			{
				return null;
			}
			string standardBlocking = _standardVariation.blockingDefinitionName;
			int separator = _variationName == null ? -1 : _variationName.IndexOf('_');
			if (standardBlocking != null && separator >= 0)
			{
				string variantBlocking = standardBlocking + _variationName.Substring(separator);
				if (BuildingDefinitionVO.getBlockingDefinitionFromName(variantBlocking) != null)
				{
					return variantBlocking;
				}
			}
			return standardBlocking;
		}

		/// <summary>
		/// Gives the building the named graphics of the group, and the footprint that goes with
		/// them.
		/// </summary>
		public static void modifyBuildingGraphics(Building _building, GOGroup _goGroup, string _graphicsName)
		{
			int nr = _goGroup.getNrFromName(_graphicsName);
			if (nr < 0)
			{
				return;
			}
			_building.initWithSpriteLib(_goGroup.getSpriteLibFromNr(_goGroup.mGOList_vector, nr));
			_building.name = null;
			_building.@checked = false;
			if (_building.mBuildingDefinition != null)
			{
				_building.setBlockingDefinition(getBlockingNameForVariantion(_graphicsName, _building.mBuildingDefinition));
			}
			_building.hasModifiedGraphics = true;
		}

		/// <summary>
		/// Takes over the server's data of the building.
		/// </summary>
		public virtual void setBuildingVO(BuildingVO _buildingVO)
		{
			mBuildingVO = _buildingVO;
			if (_buildingVO == null)
			{
				return;
			}
			mEntityNr = _buildingVO.entityNr;
			mInfoLayerGO.copyFromVO(_buildingVO, false);
			mCurrentUpgradeLevel = _buildingVO.upgradeLevel;
			mUpkeep = _buildingVO.upkeep;
			if (_buildingVO.buildingDefinition != null)
			{
				mBuildingDefinition = _buildingVO.buildingDefinition;
			}
		}

		#endregion

		#region names and kind

		/// <summary>
		/// The graphics container, or null for a building without graphics.
		/// </summary>
		public virtual GOSpriteLibContainer getContainerSafe()
		{
			SpriteLib sprite = getSpriteSafe();
			return sprite == null ? null : sprite.getContainer() as GOSpriteLibContainer;
		}

		public virtual string getMetaName()
		{
			if (mBuildingDefinition != null)
			{
				return mBuildingDefinition.name;
			}
			GOSpriteLibContainer container = getContainerSafe();
			return container == null ? null : container.mMetaName_string;
		}

		/// <summary>
		/// The name of the graphics the building shows (with variation and direction).
		/// </summary>
		public virtual string getBuildingName_string()
		{
			return getName();
		}

		public virtual string getCursorName()
		{
			return getName();
		}

		public virtual BuildingType getBuildingType()
		{
			return mBuildingDefinition == null ? null : mBuildingDefinition.type;
		}

		public virtual int getCivilizationLevel()
		{
			return mBuildingVO != null ? mBuildingVO.upgradeLevel : mCurrentUpgradeLevel;
		}

		public virtual GOGroup getGoGroup()
		{
			GOSpriteLibContainer container = getContainerSafe();
			return container == null ? null : container.mGoGroup;
		}

		public virtual bool isSnappable()
		{
			GOSpriteLibContainer container = getContainerSafe();
			return container != null && container.mGlobalSnapping > 0;
		}

		public virtual bool isHidden()
		{
			return mBuildingVO != null && mBuildingVO.hidden;
		}

		public virtual bool isBuildingSelectable()
		{
			return mIsClickable && !isHidden();
		}

		/// <summary>
		/// A building whose definition names an achievement can only be clicked once the player has
		/// it.
		/// </summary>
		public virtual void updateClickableAchievement()
		{
			string achievement = mBuildingDefinition == null ? null : mBuildingDefinition.unlockClickableAchievement;
			mIsClickable = string.IsNullOrEmpty(achievement)
				|| @global.ui.mComponentController_Zone.getComponentDataForName(ComponentTypes.ACHIEVEMENT, achievement) != null;
		}

		#endregion

		#region grid

		public virtual int getBuildingGrid()
		{
			return mBuildingGrid;
		}

		public virtual void setBuildingGrid(int _grid)
		{
			mBuildingGrid = _grid;
		}

		/// <summary>
		/// The grid cell under the building's position.
		/// </summary>
		public virtual int calculateGridIndex()
		{
			return Calculations.convertPixelPosToStreetGridPos(mX, mY);
		}

		/// <summary>
		/// Where the next building of a row goes when the player keeps placing in one direction:
		/// the first cell in the direction whose footprint does not overlap this one's. Directions
		/// 0 to 3 are the quadrants of the placement handle (bit 0 left, bit 1 down).
		/// </summary>
		public virtual int getNextGridIndex(int _grid, int _direction)
		{
			int dir;
			switch (_direction & 3)
			{
				case 0: dir = 0; break;
				case 1: dir = 3; break;
				case 2: dir = 1; break;
				default: dir = 2; break;
			}
			HashSet<int> occupied = new HashSet<int>(Blocking.getBlockedGridIndices(mBlockingDefinition, _grid));
			occupied.Add(_grid);
			int next = _grid;
			for (int step = 0; step < 16; step++)
			{
				next = Calculations.moveStreetGridToDir8(next, dir);
				if (next == Calculations.INVALID_GRID)
				{
					return -1;
				}
				bool overlaps = occupied.Contains(next);
				foreach (int cell in Blocking.getBlockedGridIndices(mBlockingDefinition, next))
				{
					overlaps = overlaps || occupied.Contains(cell);
				}
				if (!overlaps)
				{
					return next;
				}
			}
			return -1;
		}

		#endregion

		#region placing, moving, demolishing

		/// <summary>
		/// Shows the building at the cell while it is being placed; the map is not changed.
		/// </summary>
		public virtual void snapPlaceAt(int _grid)
		{
			PosInt position = Calculations.getPixelPosFromStreetGridPos(_grid);
			setPosition(position.x, position.y);
		}

		public virtual void snapMoveTo(int _grid)
		{
			snapPlaceAt(_grid);
		}

		/// <summary>
		/// Places the building at the cell: refused (and _onFail called) when its footprint does not
		/// fit there, otherwise it stands on the map at once (PlacedTemporaryBuilding) and the server
		/// is asked to build it.
		/// </summary>
		public virtual bool placeAt(int _grid, BuildingHandle.SetMode _mode, Action _onFail)
		{
			if (!@global.ui.mBuildingController.placeBuilding(this, _grid, _mode))
			{
				if (_onFail != null)
				{
					_onFail();
				}
				return false;
			}
			com.alvoria.anno.gui.ApplicationFacade.sendNotification(com.alvoria.anno.gui.ApplicationFacade.PLACED_TEMPORARY_BUILDING, this, null);
			// Without the server's answer in time, placing fails (_onFail) and ends.
			((AOT.Mediators.IslandRenderMediator)com.alvoria.anno.gui.ApplicationFacade.instance.retrieveMediator(AOT.Mediators.IslandRenderMediator.NAME)).waitForBuildingResponse(_onFail);
			return true;
		}

		/// <summary>
		/// After a building was placed: its influence on the landscape is marked. The views hear of
		/// it (PlacedBuilding) when the server has built it.
		/// </summary>
		public virtual void placementLogicDone(int _grid)
		{
			@global.ui.mMarkInfluences.markAllInfluencedLandscapesSetOrEraseBuilding(this, INFLUENCEAREA_MODE.PLAYER_HAS_SET_A_BUILDING);
		}

		/// <summary>
		/// Moves the placed building with the entity number to the cell; false when it does not fit
		/// there.
		/// </summary>
		public virtual bool moveTo(int _entityNr, int _grid)
		{
			return @global.ui.mBuildingController.moveBuilding(_entityNr, this, _grid);
		}

		/// <summary>
		/// Asks the server to tear the building down and tells the views it goes (DELETE_BUILDING);
		/// the map changes when the server removes its component.
		/// </summary>
		public virtual void demolish()
		{
			IntegerVO entity = new IntegerVO();
			entity.setValue(mEntityNr);
			@global.ui.mClientMessages.sendMessage(COMMAND.ANNO_ERASE_BUILDING, entity);
			com.alvoria.anno.gui.ApplicationFacade.sendNotification(com.alvoria.anno.gui.ApplicationFacade.DELETE_BUILDING, mBuildingVO, null);
		}

		public virtual void select()
		{
			@global.ui.SelectBuilding(this);
		}

		public virtual void center()
		{
			@global.ui.scrollToGrid(mBuildingGrid);
		}

		public virtual void selectAndCenter()
		{
			select();
			center();
		}

		#endregion

		#region production and efficiency

		public virtual ProductionVO getProductionVO()
		{
			return mProductionVO;
		}

		public virtual void setProductionVO(ProductionVO _productionVO)
		{
			mProductionVO = _productionVO;
			if (_productionVO != null)
			{
				mExternalResourceEfficiencyNotCapped = _productionVO.externalResourceEfficiency;
			}
		}

		/// <summary>
		/// The production of the building, from its production data or, before that arrived, from
		/// its definition.
		/// </summary>
		public virtual ProductionDefinitionVO getProductionDefinitionSafe()
		{
			if (mProductionVO != null && mProductionVO.productionDefinitionVO != null)
			{
				return mProductionVO.productionDefinitionVO;
			}
			if (mBuildingDefinition == null || mBuildingDefinition.definitionProductionID <= 0)
			{
				return null;
			}
			return GameSettingsVO.getProductionDefinitionVO(mBuildingDefinition.definitionProductionID);
		}

		/// <summary>
		/// A production waiting for what it needs.
		/// </summary>
		public virtual bool isInAlertState()
		{
			return mProductionVO != null && mProductionVO.state == ProductionState.WAITING;
		}

		public virtual bool isInPausedState()
		{
			return mProductionVO != null
				&& (mProductionVO.state == ProductionState.STOPPED_ACTIVE || mProductionVO.state == ProductionState.STOPPED_WAITING);
		}

		/// <summary>
		/// The share (percent) of the resources around it the building can use, at most 100; -1 for
		/// a building without production.
		/// </summary>
		public virtual int getExternalResourceEfficiency()
		{
			if (mBuildingDefinition == null || mBuildingDefinition.definitionProductionID <= 0)
			{
				return -1;
			}
			return (int)Math.Min(100d, mExternalResourceEfficiencyNotCapped);
		}

		public virtual double getExternalResourceEfficiencyNotCapped()
		{
			return mExternalResourceEfficiencyNotCapped;
		}

		public virtual void setExternalResourceEfficiencyNotCapped(double _efficiency)
		{
			mExternalResourceEfficiencyNotCapped = _efficiency;
		}

		public virtual double getBackupExternalResourceEfficiencyNotCapped()
		{
			return mBackupExternalResourceEfficiencyNotCapped;
		}

		/// <summary>
		/// Remembers the efficiency before the building is picked up, so the change can be shown.
		/// </summary>
		public virtual void prepareExternalStateForBuildingPlacement()
		{
			mBackupExternalResourceEfficiencyNotCapped = mExternalResourceEfficiencyNotCapped;
		}

		/// <summary>
		/// The efficiency the building would have at the cell: the percentage of the cells in its
		/// area that carry a resource no other building uses.
		/// </summary>
		public virtual void updateExternalPlacementState(int _grid)
		{
			int radius = getAreaRadius();
			if (radius <= 0 || !Calculations.isGridInsideMap(_grid))
			{
				return;
			}
			int cells = 0;
			int resources = 0;
			foreach (IsoElement element in @global.ui.mIsoDataMap.getIsoElementsInArea(_grid, radius))
			{
				cells++;
				if (element.mExternalResourceTyp != 0 && element.mExternalResourceUsageCounter == 0)
				{
					resources++;
				}
			}
			mExternalResourceEfficiencyNotCapped = cells == 0 ? 0 : 100d * resources / cells;
		}

		public virtual int getAreaRadius()
		{
			if (mBuildingVO != null && mBuildingVO.areaRadius > 0)
			{
				return mBuildingVO.areaRadius;
			}
			return mBuildingDefinition == null ? 0 : mBuildingDefinition.baseAreaRadius;
		}

		public virtual InfluenceCacheVO getInfluenceCache()
		{
			return mInfluenceCache;
		}

		public virtual void setInfluenceCache(InfluenceCacheVO _influenceCache)
		{
			mInfluenceCache = _influenceCache;
		}

		public virtual void setPassivInfluenceCache(PassivInfluenceCacheVO _passivInfluenceCache)
		{
			mPassivInfluenceCache = _passivInfluenceCache;
		}

		public virtual InhabitantVO getInhabitants()
		{
			return mBuildingVO == null ? null : mBuildingVO.getInhabitants();
		}

		/// <summary>
		/// The next upgrade of the building's definition after its current level, or null at the
		/// last level.
		/// </summary>
		public virtual UpgradeVO getNextUpgrade(bool _ignoreLevel = false)
		{
			if (mBuildingDefinition == null || mBuildingDefinition.upgrades == null)
			{
				return null;
			}
			int next = _ignoreLevel ? 0 : mCurrentUpgradeLevel;
			return next < mBuildingDefinition.upgrades.Length ? mBuildingDefinition.upgrades[next] : null;
		}

		/// <summary>
		/// The type of the info layer drawn last over the building, or null.
		/// </summary>
		public virtual InfoLayerType getLastInfoLayerType()
		{
			flash.Vector<InfoLayerVO> layers = mInfoLayerGO.getRenderInfoLayers();
			return layers.Length == 0 ? null : layers[layers.Length - 1].type;
		}

		#endregion
	}
}
