using System.Collections.Generic;
using com.alvoria.anno.achievement;
using com.alvoria.anno.avatar;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.communication;
using com.alvoria.anno.enums;
using com.alvoria.anno.go;
using com.alvoria.anno.good;
using com.alvoria.anno.guild;
using com.alvoria.anno.map.submaps;
using com.alvoria.anno.mobile;
using com.alvoria.anno.nlib;
using com.alvoria.anno.player;
using com.alvoria.anno.serverstate;
using com.alvoria.anno.settings;
using com.alvoria.anno.zone;

namespace com.alvoria.anno.map
{
	/// <summary>
	/// The running game (global.ui): holds the player, the zone and island shown, the iso map, the
	/// controllers and the server connection, and ticks them once per frame through compute().
	/// Game time is kept in seconds, as the server sends it; it is set from each server update and
	/// advanced by the real time between two frames.
	/// </summary>
	public class GeneralInterface : flash.Object
	{
		/// <summary>
		/// The zoom steps of the map; resetFactorAndPos starts at index 4, the default zoom.
		/// </summary>
		private static readonly double[] ZOOM_STEPS = { 200, 250, 300, 400, 500, 700, 1000 };

		/// <summary>
		/// Tint of the ghost building an advisor shows where the player should build.
		/// </summary>
		public static flash.geom.ColorTransform sDynamicAdvisorGhostBuildingColorTransform = new flash.geom.ColorTransform(1, 1, 1, 0.5, 0, 0, 0, 0);

		public int mEnumUIType = UITYPE.DUMMY;

		public PlayerVO mPlayerVO;
		public ClientGuildVO mPlayerGuild;
		public ClientSettingsVO mClientSettings;
		public ForeignZoneInfoVO mForeignZoneInfo;
		public GoodsContainerVO mCurrentGoodsContainer;
		/// <summary>
		/// Goods container of each island by island id, kept for islands that are not shown.
		/// </summary>
		public Dictionary<int, GoodsContainerVO> mGoodsContainerMap = new Dictionary<int, GoodsContainerVO>();

		public int mVisibleZoneId = -1;
		public int mVisibleIslandId = -1;

		public flash.Vector<SectorStatus> mSectorState = new flash.Vector<SectorStatus>();
		public flash.Array mExplorationSpotState = new flash.Array();

		public ClientMessagesII mClientMessages;
		public bool mDisableUpdatesMessages;
		/// <summary>
		/// Server responses waiting for compute(). While compute reads the first buffer
		/// (mLastServerResponseRead), responses arriving meanwhile go to the second one.
		/// </summary>
		public flash.Vector<ServerResponseVO> mLastServerResponse = new flash.Vector<ServerResponseVO>();
		public flash.Vector<ServerResponseVO> mLastServerResponseII = new flash.Vector<ServerResponseVO>();
		public bool mLastServerResponseRead;
		public bool mLastServerResponseIIRead;

		public ComponentController mComponentController;
		public ComponentController mComponentController_Zone;
		public ComponentEventExecutor mComponentEventExecutor;
		public GameLogicController mGameLogicController;
		public ServerZoneController mServerZoneController;

		public IsoDataMap mIsoDataMap;
		public Zoom mZoom;
		/// <summary>
		/// The map position each island was left at, by island id, so returning to it restores the
		/// view.
		/// </summary>
		public flash.utils.Dictionary mLastZoomPos = new flash.utils.Dictionary();
		public CalculateTicks mCalculateTicks;
		public Cursor mCurrentCursor;
		public MapCursor mBlockcursor;
		public MapCursor mAreaBlackBorderCursorFree;

		public BuildingController mBuildingController;
		public ShipController mShipController;
		public StreetController mStreetController;
		public CostMatrixController mCostMatrixController;
		public MapUnitController mMapUnitController;
		public MapDecorationUnitController mMapDecorationUnitController;
		public FakeShipController mFakeShipController;
		public FakeLogisticController mFakeLogisticController;
		public TransporterController mTransporterController;
		public MapMarkerManager mMapMarkerManager;
		public MarkInfluences mMarkInfluences;
		public RealtimeBlockingPreview mRealtimeBlockingPreview;
		public LayeredObjectManager mLayeredObjectManager;
		public FloatingElementManager mFloatingElementManager;
		public GoSetListAnimationManager mGoSetListAnimationManager;
		public StreamController mStreamController;

		public Building mCurrentlySelectededBuilding;
		public com.alvoria.anno.go.Ship mCurrentlySelectedShip;

		public bool mForcedReturnHome;
		public bool mRefreshZoneIsActive;
		public bool mRenderBuildingShadows = true;

		public bool mJumpToActive;
		public int mJumpToEntityId = -1;
		public int mJumpToIslandId = -1;
		public int mJumpToXP = -1;
		public int mJumpToYP = -1;

		private double mGameTime;
		private double mGameTimeFriend;

		public GeneralInterface()
		{
			mCalculateTicks = new CalculateTicks();
			mZoom = new Zoom();
			mIsoDataMap = new IsoDataMap(this);
			mComponentController = new ComponentController(this);
			mComponentController_Zone = new ComponentController(this);
			mComponentEventExecutor = new ComponentEventExecutor(this);
			mClientMessages = new ClientMessagesII(this);
			mGameLogicController = new GameLogicController(this);
			mServerZoneController = new ServerZoneController(this);
			mCurrentCursor = new Cursor(this);
			mBuildingController = new BuildingController(this);
			mShipController = new ShipController(this);
			mStreetController = new StreetController(this);
			mCostMatrixController = new CostMatrixController(this);
			mMapUnitController = new MapUnitController(this);
			mMapDecorationUnitController = new MapDecorationUnitController();
			mFakeShipController = new FakeShipController();
			mFakeLogisticController = new FakeLogisticController();
			mTransporterController = new TransporterController();
			mMapMarkerManager = new MapMarkerManager(this);
			mMarkInfluences = new MarkInfluences(this);
			mRealtimeBlockingPreview = new RealtimeBlockingPreview(this);
			mLayeredObjectManager = new LayeredObjectManager();
			mLayeredObjectManager.init();
			mFloatingElementManager = new FloatingElementManager(this);
			mGoSetListAnimationManager = new GoSetListAnimationManager(this);
			mStreamController = new StreamController();
			mCalculateTicks.initFpsCounter();
		}

		/// <summary>
		/// Called once when the game UI starts, after the graphics lists are read: the game mode is
		/// set, the zoom steps are given to the zoom and the map cursors of the blocking preview
		/// are made.
		/// </summary>
		public virtual void init()
		{
			mEnumUIType = UITYPE.GAME;
			mBlockcursor = MapCursor.createFromString(@global.mapCursorGroup, "block_cursor");
			mAreaBlackBorderCursorFree = MapCursor.createFromString(@global.mapCursorGroup, "area_black_border");
			mZoom.init(new flash.Vector<double>(ZOOM_STEPS));
			setDefaultSelectMode();
		}

		/// <summary>
		/// One frame: time advances by the real time since the last frame, the logic ticks, and the
		/// server responses that arrived since the last frame are applied to the component
		/// controllers, oldest first.
		/// </summary>
		public virtual void compute()
		{
			mCalculateTicks.calculateDeltaTicks();
			double deltaSeconds = mCalculateTicks.mDeltaTicksMs / 1000d;
			mGameTime += deltaSeconds;
			mGameTimeFriend += deltaSeconds;

			mGameLogicController.computeLogic();
			readServerResponses();

			mShipController.compute();
			mMapUnitController.compute();
		}

		private void readServerResponses()
		{
			mLastServerResponseRead = true;
			applyServerResponses(mLastServerResponse);
			mLastServerResponseRead = false;

			mLastServerResponseIIRead = true;
			applyServerResponses(mLastServerResponseII);
			mLastServerResponseIIRead = false;
		}

		private void applyServerResponses(flash.Vector<ServerResponseVO> _responses)
		{
			// A response may add more responses while it is handled; they are applied in the same
			// pass, after it. Each leaves the queue before it is handled, so one that fails is not
			// handled again next frame.
			while (_responses.Length > 0)
			{
				ServerResponseVO response = _responses[0];
				_responses.splice(0, 1);
				mClientMessages.receivedMessageFromServer(response);
			}
		}

		#region time

		public virtual void setGameTime(double _serverTime)
		{
			mGameTime = _serverTime;
		}

		/// <summary>
		/// The time of the zone being visited, which runs apart from the own zone's time.
		/// </summary>
		public virtual void setGameTimeFriend(double _serverTime)
		{
			mGameTimeFriend = _serverTime;
		}

		/// <summary>
		/// The client keeps no clock of its own besides the game time; nothing reads one.
		/// </summary>
		public virtual void setClientTime(int _clientTime)
		{
		}

		public virtual int getGameTime()
		{
			return (int)mGameTime;
		}

		public virtual double getGameTimeFloat()
		{
			return mGameTime;
		}

		public virtual int getGameTimeMSec()
		{
			return (int)(mGameTime * 1000d);
		}

		public virtual int getOwnZoneTime()
		{
			return (int)mGameTime;
		}

		/// <summary>
		/// The own zone's time at home, the visited zone's time while visiting.
		/// </summary>
		public virtual int getCurrentlyVisibleZoneTime()
		{
			if (isOwnZoneVisible())
			{
				return (int)mGameTime;
			}
			return (int)mGameTimeFriend;
		}

		public virtual double getGfxDeltaTicks()
		{
			return mCalculateTicks.mDeltaTicksMs;
		}

		private bool isOwnZoneVisible()
		{
			return mPlayerVO == null || mVisibleZoneId == mPlayerVO.playerID;
		}

		#endregion

		#region zone and level

		/// <summary>
		/// Empties the map and the visual objects of the island shown, before another island is
		/// loaded. The ships are the zone's (made with the zone's data) and stay.
		/// </summary>
		public virtual void clearLevel()
		{
			unselectBuilding();
			unselectShip();
			mBuildingController.clear();
			mMapUnitController.clear();
			mMapMarkerManager.removeMoveGhostBuilding();
			mGoSetListAnimationManager.reset();
			mIsoDataMap.clear();
		}

		/// <summary>
		/// Stops the server connection and drops the player's state, as at logout.
		/// </summary>
		public virtual void reset()
		{
			mClientMessages.stopLongPolling();
			mLastServerResponse.length = 0;
			mLastServerResponseII.length = 0;
			mComponentController.clear();
			mComponentController_Zone.clear();
			mGoodsContainerMap.Clear();
			mPlayerVO = null;
			mPlayerGuild = null;
			mVisibleZoneId = -1;
			mVisibleIslandId = -1;
			mZoom.reset();
		}

		/// <summary>
		/// No view waits for the end of a zone load; updateGuiOnZoneLoad and zoneFinished have
		/// nothing to do.
		/// </summary>
		public virtual void updateGuiOnZoneLoad()
		{
		}

		public virtual void zoneFinished()
		{
		}

		public virtual void setBackgroundHasChanged(bool _changed)
		{
			if (_changed)
			{
				mIsoDataMap.needsUpdate = true;
			}
		}

		public virtual void levelBackgroundHasChanged()
		{
			setBackgroundHasChanged(true);
		}

		public virtual void updatePlayerVO(PlayerVO _playerVO)
		{
			mPlayerVO = _playerVO;
			com.alvoria.anno.gui.ApplicationFacade.sendNotification("GlobalPlayerDataChanged", _playerVO, null);
		}

		/// <summary>
		/// No view listens for a change of cheats at zone start.
		/// </summary>
		public virtual void initCheatsAtZoneStart(PlayerVO _playerVO)
		{
		}

		public virtual void updateSectorStatus(SectorVO _sector)
		{
			while (mSectorState.Length <= _sector.id)
			{
				mSectorState.push(SectorStatus.NOT_DISCOVERED);
			}
			mSectorState[_sector.id] = _sector.status;
			mIsoDataMap.fogChanged = true;
			com.alvoria.anno.gui.ApplicationFacade.sendNotification("SectorStatusChanged", _sector, null);
		}

		public virtual void updateExplorationSpotStatus(ExplorationStepVO _explorationStep)
		{
			while (mExplorationSpotState.Length <= _explorationStep.entityNr)
			{
				mExplorationSpotState.push(ExplorationStatus.NOT_DISCOVERED);
			}
			mExplorationSpotState[_explorationStep.entityNr] = _explorationStep.status;
		}

		public virtual void selectSector(SectorVO _sector)
		{
			com.alvoria.anno.gui.ApplicationFacade.sendNotification("SectorSelected", _sector, null);
		}

		/// <summary>
		/// The achievements the player has reached, from the zone components.
		/// </summary>
		public virtual List<AchievementVO> currentAchievements()
		{
			List<AchievementVO> achievements = new List<AchievementVO>();
			foreach (ComponentVO component in mComponentController_Zone.getComponentDataList(ComponentTypes.ACHIEVEMENT))
			{
				AchievementVO achievement = component as AchievementVO;
				if (achievement != null)
				{
					achievements.Add(achievement);
				}
			}
			return achievements;
		}

		public virtual bool isGuestAccountActive()
		{
			MobileDataVO mobileData = mComponentController_Zone.getFirstComponentData(ComponentTypes.MOBILE) as MobileDataVO;
			return mobileData != null && mobileData.guestAccountActive;
		}

		/// <summary>
		/// Sets the guest state locally, for example right after the player registered, before the
		/// server sends the changed component.
		/// </summary>
		public virtual void forceMobileGuestState(bool _guestAccountActive)
		{
			MobileDataVO mobileData = mComponentController_Zone.getFirstComponentData(ComponentTypes.MOBILE) as MobileDataVO;
			if (mobileData != null)
			{
				mobileData.guestAccountActive = _guestAccountActive;
			}
		}

		/// <summary>
		/// Sends a command for another zone and island than the visible ones.
		/// </summary>
		public virtual void sendServerAction(COMMAND _command, int _zoneId, int _islandId, int _entityId, VODynamicType _data)
		{
			mClientMessages.sendMessageWithDifferentPlayerIdAndDifferentIslandId(_command, _zoneId, _islandId, _data);
		}

		#endregion

		#region selection and cursor

		public virtual void SelectBuilding(Building _building)
		{
			if (_building == null)
			{
				return;
			}
			if (mCurrentlySelectededBuilding != null && mCurrentlySelectededBuilding != _building)
			{
				unselectBuilding();
			}
			mCurrentlySelectededBuilding = _building;
			mBuildingController.selectBuilding(_building);
			com.alvoria.anno.gui.ApplicationFacade.sendNotification("BuildingSelected", _building, null);
			com.alvoria.anno.gui.ApplicationFacade.sendNotification(com.alvoria.anno.gui.ApplicationFacade.BUILDING_HILIGHT, _building, null);
			com.alvoria.anno.gui.ApplicationFacade.sendNotification(com.alvoria.anno.gui.ApplicationFacade.BUILDING_SELECTED_DONE, _building, null);
		}

		public virtual void unselectBuilding()
		{
			if (mCurrentlySelectededBuilding == null)
			{
				return;
			}
			Building building = mCurrentlySelectededBuilding;
			mCurrentlySelectededBuilding = null;
			mBuildingController.unselectBuilding(building);
			com.alvoria.anno.gui.ApplicationFacade.sendNotification("BuildingUnselected", building, null);
			com.alvoria.anno.gui.ApplicationFacade.sendNotification(com.alvoria.anno.gui.ApplicationFacade.BUILDING_UNHILIGHT, building, null);
		}

		public virtual void unselectShip()
		{
			mShipController.unselectShip();
		}

		/// <summary>
		/// Leaves whatever the cursor was doing (placing, moving, erasing) and returns to selecting.
		/// </summary>
		public virtual void cancelAction()
		{
			mBuildingController.cancelAction();
			mMapMarkerManager.removeMoveGhostBuilding();
			mRealtimeBlockingPreview.resetPreviewOfBlockedAreas();
			setDefaultSelectMode();
		}

		public virtual void setDefaultSelectMode()
		{
			mCurrentCursor.setCursorEditMode(EditMode.ANNO_SELECT_BUILDING);
		}

		public virtual void mouseMove(flash.events.MouseEvent _event)
		{
			mCurrentCursor.mouseMove(_event);
		}

		#endregion

		#region view

		/// <summary>
		/// Centres the view on the street grid cell; without a cell, on the selected building.
		/// </summary>
		public virtual void scrollToGrid(int _grid)
		{
			PosInt position = Calculations.getPixelPosFromStreetGridPos(_grid);
			scrollTo(position.x + mIsoDataMap.mMapPos.minX, position.y + mIsoDataMap.mMapPos.minY, 0);
		}

		public virtual void scrollToGrid()
		{
			if (mCurrentlySelectededBuilding != null)
			{
				scrollToGrid(mCurrentlySelectededBuilding.getBuildingGrid());
			}
		}

		/// <summary>
		/// Scrolls to the map position; a zero speed jumps there at once.
		/// </summary>
		public virtual void scrollTo(int _x, int _y, int _speed)
		{
			if (_speed == 0)
			{
				mZoom.setScrollPos(_x, _y);
			}
			else
			{
				mZoom.setScrollTo(_x, _y);
			}
		}

		public virtual void zoomHasChanged()
		{
			mIsoDataMap.needsUpdate = true;
		}

		/// <summary>
		/// Remembers where the player looked at the visible island.
		/// </summary>
		public virtual void saveZoneStartZoom()
		{
			MapPos position = new MapPos();
			position.mZoomScaleFactor = mZoom.getScaleFactor();
			position.mScaleIndex = mZoom.getScaleIndex();
			position.mScrollposX = mZoom.mScrollPosX;
			position.mScrollposY = mZoom.mScrollPosY;
			mLastZoomPos[mVisibleIslandId] = position;
		}

		public virtual void zoneSetStartZoom()
		{
			zoneSetStartZoomInternal();
		}

		/// <summary>
		/// Restores the view saved for the visible island, or centres the map at the default zoom.
		/// </summary>
		public virtual void zoneSetStartZoomInternal()
		{
			MapPos saved = mLastZoomPos[mVisibleIslandId] as MapPos;
			if (saved == null)
			{
				mZoom.resetFactorAndPos();
				return;
			}
			mZoom.setScaleIndex(saved.mScaleIndex);
			mZoom.setScrollPos(saved.mScrollposX, saved.mScrollposY);
		}

		public virtual void renderTextCenter(flash.display.BitmapData _target, string _text, int _x, int _y)
		{
			FontRenderer.mRenderTextSmallFont.writeCenter(_target, _text, _x, _y);
		}

		#endregion

		#region tasks

		/// <summary>
		/// The exploration running on the sector with the id on the island shown, or null.
		/// </summary>
		public virtual com.alvoria.anno.task.TaskExploreSectorVO getExploreSectorTask(int _sectorId)
		{
			foreach (ComponentVO component in mComponentController_Zone.getComponentDataList(ComponentTypes.TASK))
			{
				com.alvoria.anno.task.TaskExploreSectorVO task = component as com.alvoria.anno.task.TaskExploreSectorVO;
				if (task != null && task.sectorId == _sectorId)
				{
					return task;
				}
			}
			return null;
		}

		#endregion
	}
}
