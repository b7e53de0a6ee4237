/*
 * Keeps the client-side view of one ship: its pixel position, facing, per-direction stacks of
 * animated layer objects, task type, and a render mode whose changes are announced as highlight
 * notifications. initWithShipVO has to run first, because it loads the ship definition, builds one
 * GO vector per direction in mGoMap and marks the ship dirty. setDirection then picks the
 * direction entry that render needs. On the first render after the ship becomes dirty, render
 * pushes the visual indices from the ShipVO into the layers, and it records the state that
 * checkIfLayerIsRendered reads later. Selection, centering and quest panels are reached through
 * application notifications and proxies.
 */
using System;
using System.Collections.Generic;
using RalroTix;
using flash.geom;
using com.alvoria.anno.task;
using com.alvoria.anno.ship;
using com.alvoria.anno.map;
using flash.display;
using com.alvoria.anno.good;
using com.alvoria.anno.gameobjects;
using flash.utils;
using com.alvoria.anno.gui;
using com.alvoria.anno.guild;
using com.alvoria.anno.gui.model;
using flash.filters;
using com.alvoria.anno.island;
using com.alvoria.anno.nlib;
using com.alvoria.anno.userTrigger;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;

namespace com.alvoria.anno.go
{
	public class Ship : flash.Object
	{
		/// <summary>
		/// Render states passed to render. checkIfLayerIsRendered hides layer types according to
		/// the last state seen, and mRenderMode compares against RENDER_STANDING to decide on
		/// highlighting.
		/// </summary>
		public const int RENDER_STANDING = 0;
		public const int RENDER_PREPARING = 1;
		public const int RENDER_MOVING = 2;
		public const int RENDER_SHIPYARD = 3;

		/// <summary>
		/// Set by render and cleared by resetRenderCalled, so a caller can tell whether the ship
		/// was rendered since its last reset.
		/// </summary>
		private bool mRenderCalled;
		/// <summary>
		/// Holds the state after render's sails adjustment, so a standing ship with
		/// mAlwaysDrawSails is stored as RENDER_PREPARING.
		/// </summary>
		private int lastRenderState;
		public int lastAlpha;

		private int mRenderModeValue = RENDER_STANDING;
		/// <summary>
		/// Setting the same value again sends nothing. Leaving RENDER_STANDING for any other mode
		/// sends SHIP_HILIGHT once, and returning to it sends SHIP_UNHILIGHT once. Switching
		/// between two non-standing modes, such as 1 to 2, sends neither.
		/// </summary>
		public int mRenderMode
		{
			get { return mRenderModeValue; }
			set
			{
				if (value == mRenderModeValue)
				{
					return;
				}

				int oldMode = mRenderModeValue;

				mRenderModeValue = value;

                if (value != RENDER_STANDING && oldMode == RENDER_STANDING)
                {
                    ApplicationFacade.sendNotification("SHIP_HILIGHT", this);
                }

                if (value == RENDER_STANDING && oldMode != RENDER_STANDING)
                {
                    ApplicationFacade.sendNotification("SHIP_UNHILIGHT", this);
                }

            }
		}

		private bool mBuffHilight;
		/// <summary>
		/// Turning this on while the ship is outside the standing mode sends SHIP_HILIGHT again.
		/// Turning it off sends nothing, and while the ship is standing the flag is only stored.
		/// </summary>
		public bool buffHilight
		{
			get { return mBuffHilight; }
			set
			{
				if (value == mBuffHilight)
				{
					return;
				}

				mBuffHilight = value;

				if (mBuffHilight && mRenderModeValue > RENDER_STANDING)
				{
					ApplicationFacade.sendNotification("SHIP_HILIGHT", this);
				}
			}
		}

        public ShipVO mShipVO;

		/// <summary>
		/// Stays -1 until initWithShipVO copies the entity number from the ShipVO; quest lookups in
		/// handleShipQuest use it.
		/// </summary>
		public int mEntityNummer = -1;

		/// <summary>
		/// Direction entry chosen by setDirection; while it is null, render returns at once.
		/// </summary>
		public com.alvoria.anno.ship.ShipDirectionDefinitionVO mDirInfo;

		public int mPositionX;
		public int mPositionY;

		public bool wasRenderCalled()
		{
			return this.mRenderCalled;
		}

		public void resetRenderCalled()
		{
			this.mRenderCalled = false;
		}

		public virtual void render(int _renderState, int alpha)
		{
			if (this.mDirInfo == null)
			{
				return;
			}

			// Standing (0) is raised to preparing (1) to force the sails on; moving (2) and
			// shipyard (3) are left unchanged.
			if (this.mAlwaysDrawSails && _renderState == RENDER_STANDING)
			{
				_renderState = RENDER_PREPARING;
			}

			// mIsDirty starts true and initWithShipVO sets it again, so the first render after
			// init copies the task and the sail, capacity, banner and skill indices into the
			// layers.
			if (this.mIsDirty)
			{
				updateDirtyWithoutcheck();
				this.mIsDirty = false;
			}

			lastRenderState = _renderState;
			this.lastAlpha = alpha;
			this.mRenderCalled = true;
		}

		/// <summary>
		/// Reads the visual ship from mShipVO, so mShipVO and its visualShip must be set. Each of
		/// the four layer types receives its own index.
		/// </summary>
		public void updateDirtyWithoutcheck()
		{
			VisualShipVO v = this.mShipVO.visualShip;
			mTaskType = v.task;
			setTypeVariationWithoutcheck(global::com.alvoria.anno.ship.ShipLayerType.SPEED, v.sailIndex);
			setTypeVariationWithoutcheck(global::com.alvoria.anno.ship.ShipLayerType.CAPACITY, v.capacityIndex);
			setTypeVariationWithoutcheck(global::com.alvoria.anno.ship.ShipLayerType.BANNER, v.guildIndex);
			setTypeVariationWithoutcheck(global::com.alvoria.anno.ship.ShipLayerType.SKILL, v.taskIndex);
		}

		public bool checkIfLayerIsRendered(ShipLayerEntryDefinitionVO entry)
		{
			return checkIfLayerIsRendered(lastRenderState, entry);
		}

		/// <summary>
		/// Decides from lastRenderState, as set by the latest render. Standing hides SPEED, BANNER
		/// and WAVE_ANIM layers; preparing hides only WAVE_ANIM; moving hides only STAND_ANIM;
		/// shipyard or any other value shows every layer.
		/// </summary>
		public bool checkIfLayerIsRendered(int renderstate_, ShipLayerEntryDefinitionVO entry)
		{
			if (lastRenderState == RENDER_STANDING)
			{
				if (entry.type == ShipLayerType.SPEED ||
					entry.type == ShipLayerType.BANNER ||
					entry.type == ShipLayerType.WAVE_ANIM)
				{
					return false;
				}
			}
			else if (lastRenderState == RENDER_PREPARING)
			{
				if (entry.type == ShipLayerType.WAVE_ANIM)
				{
					return false;
				}
			}
			else if (lastRenderState == RENDER_MOVING)
			{
				if (entry.type == ShipLayerType.STAND_ANIM)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Walks every direction of the ship definition. For each layer entry of the given type, it
		/// sets the sub type on the GO at the same index in that direction's vector in mGoMap, so
		/// all facings show the same variation.
		/// </summary>
		public virtual void setTypeVariationWithoutcheck(com.alvoria.anno.ship.ShipLayerType _type, int _var)
		{
			ShipLayerDefinitionVO layerDef_shipdef = null;
			int layers = 0;
			int which = 0;
			ShipLayerEntryDefinitionVO info = null;
			GO layer = null;
			layerDef_shipdef = this.mShipDefinition.layerInfos;
			foreach (ShipDirectionDefinitionVO dirInfo in layerDef_shipdef.list) {
				layers = dirInfo.layer.Length;
				for (which = 0; which < layers; which++) {
					info = dirInfo.layer[which];
					if (AreEqual(info.type, _type)) {
						layer = (this.mGoMap[dirInfo.direction] as flash.Vector<GO>)[which];
						layer.setSubType(_var);
					}
				}
			}
			return;
		}

		private bool AreEqual<T>(T lhs, T rhs) where T : System.IEquatable<T>
		{
			return lhs.Equals(rhs);
		}

		public bool mTaskWillBeStarted;
		public ShipState mLastState = null;
		public int evadeStartA = 0;
		public int evadeEndA = 0;
		public int evadeStartB = 0;
		public int evadeEndB = 0;

		public PosInt startPos = new PosInt();
		public PosInt endPos = new PosInt();
		public PosInt evadeDeltaA = new PosInt();
		public PosInt evadeDeltaB = new PosInt();
		public int startTime = 0;
		public int duration = 0;
		public bool mIsDirty = true;

		public bool mAlwaysDrawSails = false;

		/// <summary>
		/// Looks up the ship definition by the visual ship's definition id. Then, for each
		/// direction, it creates one looping GO per layer file found in the ship sprite group; a
		/// file the group does not know (index -1) gets no GO. The new vector replaces any earlier
		/// entry for that direction, and the method returns true.
		/// </summary>
		public virtual bool initWithShipVO(ShipVO _shipVO, GeneralInterface _generalInterface)
		{
			int i = 0;
			ShipLayerDefinitionVO layerDef_shipdef = null;
			flash.Vector<GO> goVector = null;
			int shipAnimIndex = 0;
			GO shipAnim = null;
			i = 0;
			this.mShipDefinition = GameSettingsVO.getShipDefinition(_shipVO.visualShip.definitionId);
			layerDef_shipdef = this.mShipDefinition.layerInfos;
			this.mEntityNummer = _shipVO.entityNr;
			this.mShipVO = _shipVO;
			this.mInfoLayerGO.copyFromVO(_shipVO, false);
			foreach (ShipDirectionDefinitionVO dirInfo in layerDef_shipdef.list) {
				goVector = new flash.Vector<GO>();
				foreach (ShipLayerEntryDefinitionVO shipLayerEntry in dirInfo.layer) {
					shipAnimIndex = @global.shipGroup.getNrFromName(shipLayerEntry.file);
					if (shipAnimIndex != -1) {
						shipAnim = new GO();
						shipAnim.initFromNr(@global.shipGroup, shipAnimIndex);
						shipAnim.setLevelEnumObjectType(5);
						shipAnim.setAnim(shipAnim.getGOContainer().mAnimationSpeed, true);
						goVector.push(shipAnim);
					}
				}
				(this.mGoMap[dirInfo.direction]) = goVector;
				i++;
			}
			this.mIsDirty = true;
			return true;
		}

		public virtual void setPosition(int _x, int _y)
		{
			this.mPositionX = _x;
			this.mPositionY = _y;
		}

		public virtual int getXInt()
		{
			return this.mPositionX;
		}

		public virtual int getYInt()
		{
			return this.mPositionY;
		}

		public virtual IslandDirection getDirection()
		{
			return this.mDirInfo.direction;
		}

		public virtual bool setDirection(IslandDirection _dir)
		{
			ShipLayerDefinitionVO layerDef_shipdef = null;
			layerDef_shipdef = this.mShipDefinition.layerInfos;
			foreach (ShipDirectionDefinitionVO dirInfo in layerDef_shipdef.list) {
				if (AreEqual(dirInfo.direction, _dir)) {
					this.mDirInfo = dirInfo;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The task tested is mTaskType. EXPLORE and COLONIZE match only their small, medium and
		/// large types, so the shop variants counted by isExploration give false here. TRADE
		/// matches only PLAYER_TRADE, and any other category returns false.
		/// </summary>
		public virtual bool isCategory(TaskType _shipTask, TaskCategory _category)
		{
			// Branches 0, 1 and 2 follow the order EXPLORE, COLONIZE, TRADE given to
			// EvaluateSwitch.
			switch (flash.Object.EvaluateSwitch<TaskCategory>(_category, TaskCategory.EXPLORE, TaskCategory.COLONIZE, TaskCategory.TRADE)) {
			case 0:
				//regionStart EXPLORE
				switch (flash.Object.EvaluateSwitch<TaskType>(mTaskType, TaskType.EXPLORE_SMALL, TaskType.EXPLORE_MEDIUM, TaskType.EXPLORE_LARGE)) {
				case 0:
				case 1:
				case 2:
					{
						return true;
					}
				case 3:
					{
						return false;
					}
				}
				//regionEnd EXPLORE
				break;
			case 1:
				//regionStart COLONIZE
				switch (flash.Object.EvaluateSwitch<TaskType>(mTaskType, TaskType.COLONIZE_SMALL, TaskType.COLONIZE_MEDIUM, TaskType.COLONIZE_LARGE)) {
				case 0:
				case 1:
				case 2:
					{
						return true;
					}
				case 3:
					{
						return false;
					}
				}
				//regionEnd COLONIZE
				break;
			case 2:
				//regionStart TRADE
				return AreEqual(mTaskType, TaskType.PLAYER_TRADE);
				//regionEnd TRADE
			}
			return false;
		}

		/// <summary>
		/// One prefab per ship size, created once and shared by all ships.
		/// </summary>
		private static readonly Prefab sSmallShipIcon = new Prefab("ship_small");
		private static readonly Prefab sMediumShipIcon = new Prefab("ship_medium");
		private static readonly Prefab sLargeShipIcon = new Prefab("ship_large");

		/// <summary>
		/// Matches the size by its name string; a null size, or any name other than SMALL, MEDIUM
		/// or LARGE, yields null.
		/// </summary>
		public static Prefab getShipIconPrefab(ShipSize size)
		{
			if (size != null)
			{
				switch (size.name)
				{
				case "SMALL":
					return sSmallShipIcon;
				case "MEDIUM":
					return sMediumShipIcon;
				case "LARGE":
					return sLargeShipIcon;
				}
			}
			return null;
		}

		public Prefab getIconPrefab()
		{
			return getShipIconPrefab(mShipDefinition.size);
		}

		/// <summary>
		/// Hit test for a point given relative to the ship, strictly inside radius 3: (2, 2) gives
		/// 8 and hits, while (3, 0) gives 9 and misses.
		/// </summary>
		public virtual bool isInside(int _xp, int _yp)
		{
			return _xp * _xp + _yp * _yp < 9;
		}

		/// <summary>
		/// Counts both plain and shop exploration types, unlike the EXPLORE branch of isCategory.
		/// </summary>
		public bool isExploration()
		{
			return hasType(TaskType.EXPLORE_SMALL) ||
				   hasType(TaskType.EXPLORE_SMALL_SHOP) ||
				   hasType(TaskType.EXPLORE_MEDIUM) ||
				   hasType(TaskType.EXPLORE_MEDIUM_SHOP) ||
				   hasType(TaskType.EXPLORE_LARGE) ||
				   hasType(TaskType.EXPLORE_LARGE_SHOP);
		}

		public bool isTreasureHunter()
		{
			return hasType(TaskType.TREASURE_SMALL) ||
				   hasType(TaskType.TREASURE_MEDIUM) ||
				   hasType(TaskType.TREASURE_LARGE) ||
				   hasType(TaskType.TREASURE_EASTER);
		}

		private bool hasType(TaskType taskType)
		{
			return mTaskType.Equals(taskType);
		}

		public com.alvoria.anno.ship.ShipDefinitionVO mShipDefinition;

		/// <summary>
		/// Returns -1 when either the ShipVO or its visual ship is missing; otherwise returns the
		/// owning player id from the visual ship.
		/// </summary>
		public int ownerId
		{
			get
			{
				if (mShipVO == null) {
					return -1;
				}
				VisualShipVO vShip = mShipVO.visualShip;
				if (vShip == null) {
					return -1;
				}
				return vShip.ownerPlayerId;
			}
		}

		/// <summary>
		/// Stays NONE until updateDirtyWithoutcheck copies the task from the visual ship during a
		/// dirty render.
		/// </summary>
		public TaskType mTaskType = TaskType.NONE;

		/// <summary>
		/// Maps each direction to the GO vector built by initWithShipVO. Layer indices in
		/// setTypeVariationWithoutcheck point into these vectors.
		/// </summary>
		public flash.utils.Dictionary mGoMap = new flash.utils.Dictionary();

		/// <summary>
		/// The ship becomes the active ship only when a ShipProxy is registered, but quest handling
		/// runs in either case.
		/// </summary>
		public void select()
		{
			ShipProxy shipProxy = ApplicationFacade.getInstance().retrieveProxy("ShipProxy") as ShipProxy;
			if (shipProxy != null)
			{
				shipProxy.setCurrentlyActiveShip(this);
			}
			handleShipQuest();
		}

		/// <summary>
		/// If the ship is a quest target, its quest zone is selected. Separately, if a quest is
		/// tied to this ship and has not been read, the quest opener panel is requested.
		/// </summary>
		private void handleShipQuest()
		{
			int questIndex = QuestSystemProxy.isQuestTarget(mEntityNummer, -1);
			if (questIndex != -1) {
				UserTriggerController.selectQuestObjectZone(mShipVO, questIndex);
			}
			int questEntityNr = QuestSystemProxy.getQuestEntityNrForShip(this);
			if (questEntityNr != -1)
			{
				QuestGVO quest = QuestSystemProxy.getInstance().findQuest(questEntityNr);
				if (!quest.read)
				{
					ApplicationFacade.sendNotification("ViewPanel", new PanelGVO("ViewQuestOpener", questEntityNr, true, false, false));
				}
			}
		}

		public void center()
		{
			ApplicationFacade.sendNotification("CENTER_SHIP", this);
		}

		public void selectAndCenter()
		{
			// Selection runs before the centering notification is sent.
			this.select();
			this.center();
		}

		public int calculateGridIndex()
		{
			return Calculations.ConvertPixelPosToStreetGridPosNoBorderCheck(mPositionX, mPositionY);
		}

		public override string toString()
		{
			return mShipDefinition.toString();
		}

		/// <summary>
		/// Reads straight from the visual ship VO, so mShipVO must be set before this is used.
		/// </summary>
		public double capacity
		{
			get { return this.mShipVO.visualShip.capacity; }
		}

		/// <summary>
		/// Kept static so every cargo sum shares one delegate.
		/// </summary>
		private static readonly System.Func<com.alvoria.anno.good.GoodVO, double> GET_GOOD_AMOUNT = (com.alvoria.anno.good.GoodVO good) => {
			{
				return good.amount;
			}
		};

		public List<GoodVO> cargo
		{
			get { return this.mShipVO.cargo.getInternalList(); }
		}

		/// <summary>
		/// Sum of the amounts of all cargo goods; for example, goods of 20 and 15.5 give 35.5.
		/// </summary>
		public double totalCargoAmount
		{
			get
			{
				return RalroTix.F.sum(this.cargo, GET_GOOD_AMOUNT);
			}
		}

		/// <summary>
		/// Filled from the ShipVO in initWithShipVO.
		/// </summary>
		public InfoLayerGO mInfoLayerGO = new InfoLayerGO();
	}
}
