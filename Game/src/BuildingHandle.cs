/*
 * Drives a draggable on-screen handle used to place new buildings, move existing ones, lay or
 * delete roads, and apply dragged items. One of the four set*Params methods starts a session:
 * initMembers resets state, setInitialPosition places the transform, a BuildingPlacementBase
 * subclass is created, setup configures icons, costs and rubber banding, and startPlacement begins
 * placement. While the handle is expanded and unlocked, Update syncs rubber banding, handle and
 * camera position, costs, attraction and efficiency previews, and road flags with the placement
 * each frame. Confirm and cancel fade the background through the fader tween, then send a
 * disappearance reason and request that a building list toolbar hide.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using com.alvoria.util;
using flash;
using com.alvoria.anno.gui;
using com.alvoria.anno.map;
using com.alvoria.anno.building;
using RalroTix;
using RalroTix.Gui;
using AOT;
using AOT.Gui;
using RalroTix.Resources;
using com.alvoria.anno.item;
using RalroTix.Util;

public class BuildingHandle : MonoBehaviour
{
	/// <summary>
	/// Used both as the fadeOut tween duration and as the semi-transparent background alpha set by
	/// makeHandleBackgroundTransparent.
	/// </summary>
	public const float FADE_DURATION_SEC = 0.4f;

	// inspector Fields


	[SerializeField] public UISpriteBase handleBackground;
	/// <summary>
	/// initMembers captures the starting positions of the label and its decorator as offsets that
	/// updateResourceEfficiency adds back each frame.
	/// </summary>
	[SerializeField] public UILabel efficiencyLabel;
	[SerializeField] public UILabel efficiencyDecorator;

	/// <summary>
	/// When the handle spawns under the finger, positionBuildingAndStartDragging starts a drag
	/// through this without a real press.
	/// </summary>
	[SerializeField] public UIDragObjectExtended dragObjectExtended;
	/// <summary>
	/// fadeOut reconfigures from, to, duration and onFinished on every call, so one tween serves
	/// both confirm and cancel.
	/// </summary>
	[SerializeField] public TweenAlpha fader;

	/// <summary>
	/// setNewIcon destroys this object and replaces the reference with the loaded instance, so do
	/// not cache it elsewhere.
	/// </summary>
	[SerializeField] public GameObject icon;




	/// <summary>
	/// If its first spring position is enabled, the handle counts as centered and
	/// updatePositionModeOthers pushes the handle position to the placement.
	/// </summary>
	[SerializeField] public SpringPositionTrigger centerHandleTrigger;


	/// <summary>
	/// Supplies the rubber-banding overflow that moves the camera when the handle is dragged past
	/// the allowed range.
	/// </summary>
	[SerializeField] public RubberBandingPosition scroller;
	/// <summary>
	/// Only used on iPad platforms; elsewhere the range is derived from the screen size.
	/// </summary>
	[SerializeField] public Vector2 scrollRangeMin;
	[SerializeField] public Vector2 scrollRangeMax;


	// expanders / collapsers of inidividual inspector parts
	[SerializeField] public ExpanderCollapser expander;
	/// <summary>
	/// The rotate button is only expanded when the placement is rotatable.
	/// </summary>
	[SerializeField] public ExpanderCollapser rotateButtonExpanderCollapser;
	[SerializeField] public ExpanderCollapser confirmButtonExpanderCollapser;
	[SerializeField] public ExpanderCollapser cancelButtonExpanderCollapser;

	/// <summary>
	/// Expanded with the basic controls but never collapsed by collapseControls.
	/// </summary>
	[SerializeField] public ExpanderCollapser bodyOffsetExpanderCollapser;


	/// <summary>
	/// May be unassigned, so every use checks it with ReferenceEquals first.
	/// </summary>
	[SerializeField] public BuildingCostsVisualizer buildingCostsVisualizer;
	/// <summary>
	/// The attraction preview and its offsets are only used when this has exactly four labels.
	/// </summary>
	[SerializeField] public AttractionInfluenceVisualizer attractionInfluenceVisualizer = new AttractionInfluenceVisualizer();

	[SerializeField] public GameObject rotateIcon;
	[SerializeField] public GameObject swapIcon;

	// Public profile members

	[SerializeField] public float dragSpeed = 0.5f;
	/// <summary>
	/// setPosition and clampPosition always force this z value, so only x and y come from callers.
	/// </summary>
	[SerializeField] public float setPositionZ = 210.0f;

	/// <summary>
	/// Fired from OnPress with the new pressed state.
	/// </summary>
	public Event<BuildingHandle, bool> onTouch = new Event<BuildingHandle, bool>();
	/// <summary>
	/// Fired on every drag with the raw delta, after OnPress(true) if the handle was not yet held.
	/// </summary>
	public Event<BuildingHandle, Vector2> onDragEvent = new Event<BuildingHandle, Vector2>();
	public RalroTix.Event onSnapToCenterEvent = new RalroTix.Event();

	// private members
	private Vector2 mPreviousCameraPosition;
	/// <summary>
	/// Together with the previous camera position, this is the baseline that updateCameraState
	/// compares against and then overwrites.
	/// </summary>
	private float mPreviousCameraZoom;
	/// <summary>
	/// True while the handle is pressed or dragged; it suppresses expandControls and switches
	/// position updates to drag mode.
	/// </summary>
	private bool mIsBeingHeld;
	/// <summary>
	/// Update does nothing until expand sets this and after collapse clears it.
	/// </summary>
	private bool mIsExpanded;
	/// <summary>
	/// Positions captured at init, added to the per-frame handle-to-building offset to place the
	/// efficiency widgets.
	/// </summary>
	private Vector3 mEfficiencyLabelOffset;
	private Vector3 mEfficiencyDecoratorOffset;
	/// <summary>
	/// Four slots each, filled in initMembers and indexed by how many influences are shown so far.
	/// </summary>
	private List<Vector3> mAttractionPreviewLabelOffset;
	private List<Vector3> mAttractionPreviewIconOffset;
	/// <summary>
	/// The forced grid modes fall back to UNKNOWN once no rubber-band adjustment is needed.
	/// </summary>
	private PositionMode mPositionMode;
	private GeneralInputReader mInputReader;
	/// <summary>
	/// Lets close send CANCELLED only when no disappearance reason has been sent since show.
	/// </summary>
	private bool mDisappearanceReasonWasSend;

	// Classes

	public class BuildingHandleParams
	{
		/// <summary>
		/// Input bundle for setBuildingParams.
		/// </summary>
		public Vector3 location;
		public string buildingMetaName;
		public string iconName;
		public GeneralInputReader input;
		public Action<string> handleProxy; // optional proxy action to be called when the buildingparams are set
		public SetMode setMode;
		public PositionMode positionMode;

		public BuildingHandleParams(Vector3 location, string buildingMetaName, string iconName, GeneralInputReader input,
			Action<string> handleProxy, SetMode setMode, PositionMode positionMode)
		{
			this.location = location;
			this.buildingMetaName = buildingMetaName;
			this.iconName = iconName;
			this.input = input;
			this.handleProxy = handleProxy;
			this.setMode = setMode;
			this.positionMode = positionMode;
		}

		/// <summary>
		/// True only for CREATE_NEW and SET_FROM_ITEM; for example SET_PRODUCTION_FIELD yields
		/// false, so no cost preview is set up.
		/// </summary>
		public bool hasCosts
		{
			get { return setMode == SetMode.CREATE_NEW || setMode == SetMode.SET_FROM_ITEM; }
		}
	}

	/// <summary>
	/// Input bundle for setRoadHandleParams; unlike BuildingHandleParams, hasCosts is a stored flag
	/// rather than derived from setMode.
	/// </summary>
	public class RoadHandleParams
	{
		public Vector3 location;
		public string buildingMetaName;
		public string iconName;
		public GeneralInputReader input;
		public Action<string> handleProxy; // optional proxy action to be called when the buildingparams are set
		public SetMode setMode;
		public PositionMode positionMode;
		public bool hasCosts;


		public RoadHandleParams(Vector3 location, string buildingMetaName, string iconName, GeneralInputReader input,
			Action<string> handleProxy, SetMode setMode, PositionMode positionMode, bool hasCosts)
		{
			this.location = location;
			this.buildingMetaName = buildingMetaName;
			this.iconName = iconName;
			this.input = input;
			this.handleProxy = handleProxy;
			this.setMode = setMode;
			this.positionMode = positionMode;
			this.hasCosts = hasCosts;
		}
	}

	/// <summary>
	/// Input bundle for setBuildingMoveParams; the entity number, moving building name and grid
	/// index identify the building being moved.
	/// </summary>
	public class BuildingMoveParams
	{
		public Vector3 location;
		public string buildingMetaName;
		public GeneralInputReader input;
		public string iconName;
		public int gridIndex;

		public int buildingEntityNr;
		public string movingBuildingName;
		public SetMode setMode;
		public PositionMode positionMode;

		public BuildingMoveParams(Vector3 location, int buildingEntityNr, string buildingMetaName, string movingBuildingName,
			int gridIndex, string iconName, GeneralInputReader input, SetMode setMode, PositionMode positionMode)
		{
			this.location = location;
			this.buildingEntityNr = buildingEntityNr;
			this.buildingMetaName = buildingMetaName;
			this.movingBuildingName = movingBuildingName;
			this.gridIndex = gridIndex;
			this.iconName = iconName;
			this.input = input;
			this.setMode = setMode;
			this.positionMode = positionMode;
		}
	}


	/// <summary>
	/// Input bundle for setDragParams; item is handed to the DragPlacement.
	/// </summary>
	public class DragHandleParams
	{
		public Vector3 location;
		public string iconName;
		public GeneralInputReader input;
		public PositionMode positionMode;
		public ItemVO item;

		public DragHandleParams(Vector3 location, string iconName, GeneralInputReader generalInputReader, PositionMode positionMode,
			ItemVO item)
		{
			this.location = location;
			this.iconName = iconName;
			this.input = generalInputReader;
			this.positionMode = positionMode;
			this.item = item;
		}
	}

	/// <summary>
	/// Per-frame snapshot returned by updateCameraState and consumed by updatePositionModeOthers.
	/// </summary>
	private struct CameraState
	{
		public float currentZoom;
		public float previousZoom;
		public float deltaZoom;
		public bool hasChanged;
	}

	public enum PositionMode : byte
	{
		/// <summary>
		/// Not handled by setInitialPosition; after the forced grid modes settle, positioning falls
		/// through to updatePositionModeOthers.
		/// </summary>
		UNKNOWN = 0,
		UNDERNEATH_FINGER = 1,
		TRANSITIONING_TO_CENTER = 2,
		/// <summary>
		/// Handle is re-snapped to the building's grid position every frame instead of following
		/// the finger.
		/// </summary>
		FORCE_GRID_POSITION = 3,
		/// <summary>
		/// Like FORCE_GRID_POSITION, but while held the finger position drives the building.
		/// </summary>
		FORCE_GRID_POSITION_UNDERNEATH_FINGER = 4,
		TO_RIGHT_OF_FINGER = 5,
	}

	public enum SetMode : byte
	{
		/// <summary>
		/// CREATE_NEW and SET_FROM_ITEM are the modes for which BuildingHandleParams reports costs.
		/// </summary>
		CREATE_NEW = 0,
		SET_FROM_ITEM = 1,
		SET_PRODUCTION_FIELD = 2,
		SET_ROAD = 3,
		DELETE_ROAD = 4,
	}

	/// Propherties

	public GameInputReader gameInputReader { get; private set; }
	public string buildingMetaName { get; private set; }
	public BuildingPlacementBase placement { get; private set; }

	/// <summary>
	/// Reads false and ignores writes when no placement exists; the lock itself lives on the
	/// placement.
	/// </summary>
	private bool isLocked
	{
		get { return placement != null && placement.isLocked; }
		set
		{
			if (placement != null)
			{
				placement.isLocked = value;
			}
		}
	}

	public bool isBeingHeld
	{
		get { return mIsBeingHeld; }
	}

	/// <summary>
	/// True only for a BuildingPlacement whose nextgridIndex is not -1.
	/// </summary>
	public bool isContinuousMode
	{
		get { return placement is BuildingPlacement && ((BuildingPlacement)placement).nextgridIndex != -1; }
	}

	/// <summary>
	/// True only for a DragPlacement that is building and still has inventory items available.
	/// </summary>
	private bool isContinuousBuff
	{
		get
		{
			DragPlacement dragPlacement = (placement as DragPlacement);
			return (dragPlacement != null
			        && dragPlacement.isBuilding
			        && dragPlacement.areInventoryItemEntityAvailable());
		}
	}

	/// initialization

	public void setRoadHandleParams(RoadHandleParams data, bool delete, BuildingPlacementBase slave, bool hasCosts)
	{
		// Initialization order matters: initMembers clears placement, then the transform is
		// positioned, then a new placement is created from that position.
		initMembers(data.positionMode, data.buildingMetaName, data.input);
		setInitialPosition(mPositionMode, data.location);

		// The slave placement is passed to either subclass; the separate hasCosts argument, not
		// data.hasCosts, decides costs for RoadPlacement.
		placement = delete
			? new RoadDeletePlacement(this, IslandRender.instance, slave)
			: new RoadPlacement(this, IslandRender.instance, slave, hasCosts);

		/// initialize final params

		buildingMetaName = data.buildingMetaName;

		// setup runs after placement exists because costs and rubber banding query it.
		setup(data.iconName, data.handleProxy);
		startPlacement();

		// Snaps the building to the handle, re-aligns the handle, then starts dragging if the mode
		// requires it.
		positionBuildingAndStartDragging(mPositionMode, this.transform.position);
	}

	public void setBuildingParams(BuildingHandleParams data)
	{
		initMembers(data.positionMode, data.buildingMetaName, data.input);
		setInitialPosition(mPositionMode, data.location);

		// hasCosts derives from setMode, so CREATE_NEW and SET_FROM_ITEM show costs.
		placement = new BuildingPlacement(this, IslandRender.instance, data.setMode, data.hasCosts);

		/// initialize final params

		setup(data.iconName, data.handleProxy);
		startPlacement();

		positionBuildingAndStartDragging(data.positionMode, this.transform.position);
	}

	public void setBuildingMoveParams(BuildingMoveParams data)
	{
		initMembers(data.positionMode, data.buildingMetaName, data.input);

		// The location only sets the starting transform; setPosition below immediately moves the
		// handle onto the existing building.
		setInitialPosition(mPositionMode, data.location);

		placement = new BuildingMovement(this, IslandRender.instance, data.setMode, data.buildingEntityNr, data.movingBuildingName,
			data.gridIndex);
		// No positionBuildingAndStartDragging here, so a moved building is not re-snapped from the
		// handle and no drag starts.
		setPosition(placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom));
		// A null icon name hides the icon, which is only re-shown below when the parameters supply
		// one.
		setup(null, null);


		if (!string.IsNullOrEmpty(data.iconName))
		{
			setIcon(data.iconName);
		}

		startPlacement();
	}

	public void setDragParams(DragHandleParams data)
	{
		// Drag items carry no building meta name, so buildingMetaName stays null for this session.
		initMembers(data.positionMode, null, data.input);
		setInitialPosition(mPositionMode, data.location);

		placement = new DragPlacement(this, IslandRender.instance, data.item);

		setup(data.iconName, null);
		startPlacement();

		positionBuildingAndStartDragging(data.positionMode, this.transform.position);
	}

	/// setup

	public void initMembers(PositionMode positionMode, string metaName, GeneralInputReader inputReader)
	{
		// Resets per-session state so a reused handle starts unexpanded, not held and without a
		// placement.
		this.mPositionMode = positionMode;
		mIsExpanded = false;
		mIsBeingHeld = false;

		placement = null;
		gameInputReader = null;

		buildingMetaName = string.Empty;

		buildingMetaName = metaName;
		mInputReader = inputReader;
		// inputReader must not be null; both the general and the game input reader come from it.
		gameInputReader = inputReader.gameInputReader;

		// Positions at init time are stored and later combined with the handle-to-building offset
		// when the labels are repositioned.
		mEfficiencyLabelOffset = efficiencyLabel.transform.position;
		mEfficiencyDecoratorOffset = efficiencyDecorator.transform.position;

		// Builds four stacked slots: label i is shifted by x+50 and y+300+100*i, and its icon sits
		// 100 to the left, so slot 2 is at y+500 with the icon at x-50.
		if (attractionInfluenceVisualizer.labels.Count == 4)
		{
			float spaceBetween = 0;
			mAttractionPreviewLabelOffset = new List<Vector3>();
			mAttractionPreviewIconOffset = new List<Vector3>();

			for (int i = 0; i < 4; ++i)
			{
				Vector3 offset = attractionInfluenceVisualizer.labels[i].transform.position;
				offset.y += spaceBetween;
				offset.x += 50.0f;
				offset.y += 300.0f;

				mAttractionPreviewLabelOffset.Add(offset);

				Vector3 iconOffset = offset;
				iconOffset.x -= 100.0f;

				mAttractionPreviewIconOffset.Add(iconOffset);

				spaceBetween +=
					100.0f;
			}
		}
	}

	void setInitialPosition(PositionMode positionMode, Vector3 newPosition)
	{
		// Modes other than the three cases leave the transform where it is.
		switch (positionMode)
		{
			case PositionMode.UNDERNEATH_FINGER:
				/// if the handle will be under the finger from start, set position already now
				transform.position = newPosition;
				break;

			case PositionMode.TO_RIGHT_OF_FINGER:
				Vector3 position = newPosition;
				position.x = position.x * 0.5f;
				transform.position = newPosition;
				break;

			case PositionMode.TRANSITIONING_TO_CENTER:
				/// else wait until the movement to the center has finished.
				transform.position = Globals.screenCenter.position;
				break;
		}
	}

	void positionBuildingAndStartDragging(PositionMode positionMode, Vector3 newPosition)
	{
		// Moves the building to the grid cell under the handle, then pulls the handle onto that
		// cell's screen position so both line up.
		placement.setBuildingPosition(transform.localPosition, gameInputReader.gameInputState.zoom, false);
		setPosition(placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom));

		switch (positionMode)
		{
			case PositionMode.UNDERNEATH_FINGER:
				/// if the handle will be under the finger, start dragging now

				dragObjectExtended.startDragWithoutPress(newPosition);
				mIsBeingHeld = true;
				break;

			case PositionMode.TO_RIGHT_OF_FINGER:
				/// no, it'll stay in the toolbar and not move
				mIsBeingHeld = false;
				break;
		}
	}

	void setup(string iconName, Action<string> handleProxy)
	{
		// The optional proxy runs first, receiving the meta name before icons and costs are set
		// up.
		if (handleProxy != null)
		{
			handleProxy(buildingMetaName);
		}

		// Each call only activates icons, so a reused handle keeps icons turned on by earlier
		// sessions.
		setupRotateSwapIcon();
		setupCosts(buildingMetaName);
		setupRubberBanding();
		setIcon(iconName);
	}

	void setupRotateSwapIcon()
	{
		// Road placements show the swap icon; every other placement shows the rotate icon.
		if (placement is RoadPlacement)
		{
			if (!object.ReferenceEquals(swapIcon, null))
			{
				swapIcon.SetActive(true);
			}
		}
		else
		{
			if (!object.ReferenceEquals(rotateIcon, null))
			{
				rotateIcon.SetActive(true);
			}
		}
	}

	public void setupCosts(string metaname)
	{
		if (!object.ReferenceEquals(buildingCostsVisualizer, null))
		{
			// With costs, the visualizer is filled in green and red from FloatingElementItem and
			// placed at a fixed local offset; without them it is hidden.
			if (placement.hasCosts)
			{
				List<com.alvoria.anno.cost.CostEntryVO> costs = placement.getCosts(metaname);
				buildingCostsVisualizer.initialize(costs, FloatingElementItem.mGreen, FloatingElementItem.mRed, null);
				buildingCostsVisualizer.transform.localPosition = new Vector3(-30, 70, 0);
				// The gauges and the finances button preview what the building will cost.
				ApplicationFacade.sendNotification(PlanningViewNotifications.BUILDING_COST_DETERMINED,
					new com.alvoria.anno.cost.CostContainerVO { list = new Vector<com.alvoria.anno.cost.CostEntryVO>(costs) });
			}
			else
			{
				buildingCostsVisualizer.gameObject.SetActive(false);
			}
		}
	}

	private void setupRubberBanding()
	{
		// The range comes from the calculate helpers; dragSpeed is clamped to [0,1], so 1.5
		// becomes 1.
		scroller.setRubberBandingRange(calculateScrollRangeMin(), calculateScrollRangeMax());
		dragSpeed = Mathf.Clamp01(dragSpeed);
		updateRubberBanding();
	}

	/// <summary>
	/// Outside iPad the range is half the screen in UI units; for example a 1920-wide screen with
	/// adjustment 1 gives -960 on x.
	/// </summary>
	private Vector2 calculateScrollRangeMin()
	{
		if (isIpad())
		{
			return scrollRangeMin;
		}
		float pixelSizeAdjustment = UIRoot.GetPixelSizeAdjustment(gameObject);
		return new Vector2(
			-Screen.width * pixelSizeAdjustment * 0.5F,
			-Screen.height * pixelSizeAdjustment * 0.5F);
	}

	private Vector2 calculateScrollRangeMax()
	{
		if (isIpad())
		{
			return scrollRangeMax;
		}
		float pixelSizeAdjustment = UIRoot.GetPixelSizeAdjustment(gameObject);
		return new Vector2(
			Screen.width * pixelSizeAdjustment * 0.5F,
			Screen.height * pixelSizeAdjustment * 0.5F);
	}

	private bool isIpad()
	{
		return PlatformIndicator.currentPlatform == CurrentPlatform.IPAD ||
		       PlatformIndicator.currentPlatform == CurrentPlatform.IPAD_RETINA ||
		       PlatformIndicator.currentPlatform == CurrentPlatform.IPAD_MINI;
	}

	// call sparingly
	private void updateRubberBanding()
	{
		// Clamping only applies while held so a released handle can still be placed outside the
		// range by camera updates.
		if (mIsBeingHeld)
		{
			clampPosition();
		}

		// The placement decides whether overflow should move the camera.
		if (placement.shouldEnableRubberBanding())
		{
			scroller.enableRubberBanding();
		}
		else
		{
			scroller.disableRubberBanding();
		}
	}

	public void setIcon(string iconName)
	{
		// Null or empty names hide the icon instead of loading a prefab.
		if (E.isNullOrEmpty(iconName))
		{
			// hide if parameter is null or empty
			icon.SetActive(false);
			return;
		}

		icon.SetActive(true);
		// The prefab name is the icon name converted from camel case to lower case; loading
		// reports back through setNewIcon or onIconErrorCallback.
		Prefab iconSourcePrefab = new Prefab(StringUtil.camelCaseToLowerCase(iconName));
		iconSourcePrefab.instantiate(icon.transform, icon.transform, setNewIcon, onIconErrorCallback);
	}

	private void setNewIcon(GameObject iconPrototype)
	{
		// icon is not destroyed properly -> remove from hierarchy
		// destroy after iconInstance is acquired properly
		if (iconPrototype != null)
		{
			GameObject iconParent = icon;
			// The new instance is created beside the placeholder under the same parent, gets the
			// island icon material, then replaces the placeholder.
			GameObject iconInstance = iconPrototype.instantiate(iconParent.transform, iconParent.transform.parent);
			ClippedMeshBase.applyMaterialToRenderersInChildren(true, iconInstance, IslandMaterials.global.iconMaterial);
			GameObject.Destroy(iconParent);

			icon = iconInstance;
		}
	}

	void onIconErrorCallback(string err)
	{
		// A failed load hides the icon rather than keeping a placeholder.
		icon.SetActive(false);
	}

	public void startPlacement()
	{
		// If the placement refuses to start, the handle is cancelled at once through
		// finalizeCancel, which sends CANCELLED and requests that a list hide.
		if (placement.startPlacement(buildingMetaName))
		{
			if (placement is BuildingPlacement)
			{
				ApplicationFacade.sendNotification(ApplicationMessages.BULDING_HANDLE_VIEW_ENTERED_GAMEPLAY,
					((BuildingPlacement)placement).building);
			}

			placement.setShowGridRequest(true);

			// Only modes that do not start moving toward or under the finger get the blocked tint
			// immediately.
			if (mPositionMode != PositionMode.TRANSITIONING_TO_CENTER && mPositionMode != PositionMode.UNDERNEATH_FINGER)
			{
				placement.setTintBlocked(placement.blockingMode);
			}

			// Resets the camera baseline so the first Update does not treat earlier camera
			// movement as a change.
			updateCameraState();
			makeHandleBackgroundTransparent();
			placement.prepareExternalStateForBuildingPlacement();
		}
		else
		{
			finalizeCancel(null);
		}
	}

	private void setPosition(Vector3 newPosition)
	{
		// z is always replaced, so callers can pass 2D positions converted to Vector3.
		newPosition.z = setPositionZ;
		this.transform.localPosition = newPosition;
	}

	private void adjustPosition(Vector3 delta)
	{
		// Only x and y shift; z keeps the value set by setPosition.
		delta.z = 0;
		this.transform.localPosition += delta;
	}

	private void updateCosts()
	{
		// Costs refresh only when the placement asks, the visualizer exists and reports it can
		// update; its visibility result is fed back as affordability.
		if (placement.needsUpdateCosts()
		    && !ReferenceEquals(buildingCostsVisualizer, null)
		    && buildingCostsVisualizer.canUpdateCosts())
		{
			placement.updateBuildingAffordable(buildingCostsVisualizer.updateCostsVisibility());
		}
	}

	private void updateAttractionPreview()
	{
		// Without exactly four labels the offset lists were never built, so the preview is skipped
		// entirely.
		if (attractionInfluenceVisualizer.labels.Count != 4)
		{
			return;
		}

		Vector<int> influences = placement.getAttractionInfluence();

		// Influences are only shown for a non-blocked placement; otherwise all four labels and
		// icons are hidden.
		if (influences != null && influences.length > 0
		    && placement.blockingMode == BuildingPlacementBase.BlockingMode.NOT_BLOCKED)
		{
			int iconsActive = 0;
			for (int i = 0; i < 4; ++i)
			{
				UILabel label = attractionInfluenceVisualizer.labels[i];
				GameObject icon = attractionInfluenceVisualizer.icons[i];

				// Assumes at least four entries once length is positive.
				int influence = influences[i];
				if (influence > 0)
				{
					label.text = E.toString(influence);
					label.enable();
					icon.SetActive(true);

					// handleAdjust is the offset from the handle to the building's screen
					// position, so labels follow the building rather than the finger.
					Vector2 newLocation = placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom);
					Vector3 oldLocation = transform.localPosition;
					Vector3 handleAdjust = new Vector3(newLocation.x, newLocation.y, 0) - oldLocation;

					// Positive influences fill slots in order: with influences [0,3,0,5], entry 1
					// goes to slot 0 and entry 3 to slot 1.
					label.transform.localPosition = handleAdjust + mAttractionPreviewLabelOffset[iconsActive];
					icon.transform.localPosition = handleAdjust + mAttractionPreviewIconOffset[iconsActive];

					iconsActive++;
				}
				else
				{
					label.disable();
					icon.SetActive(false);
				}
			}
		}
		else
		{
			for (int i = 0; i < 4; ++i)
			{
				GameObject icon = attractionInfluenceVisualizer.icons[i];
				UILabel label = attractionInfluenceVisualizer.labels[i];
				label.disable();
				icon.SetActive(false);
			}
		}
	}

	void updateRoadFlags()
	{
		if (placement is RoadPlacement || placement is RoadDeletePlacement)
		{
			if (!object.ReferenceEquals(icon, null))
			{
				// Delete placements reposition icon child 0, road placements child 1.
				int index = placement is RoadDeletePlacement ? 0 : 1;
				Transform deleteTransform = icon.transform.childCount > index ? icon.transform.GetChild(index) : null;

				// is road
				// connectors have no child so far, so skip here
				if (!object.ReferenceEquals(deleteTransform, null))
				{
					Vector2 newLocation = placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom);
					// The icon's grandparent offset is added so the child lands on the road's
					// screen position relative to the handle.
					Vector3 oldLocation = transform.localPosition + icon.transform.parent.parent.localPosition;
					deleteTransform.transform.localPosition = new Vector3(newLocation.x - oldLocation.x,
						newLocation.y - oldLocation.y, 0);
				}
			}
		}
	}

	private void updateResourceEfficiency()
	{
		// -1 means the placement has no efficiency to show.
		int efficiency = placement.getResourceEfficiency();

		if (efficiency != -1 && placement.blockingMode == BuildingPlacementBase.BlockingMode.NOT_BLOCKED)
		{
			efficiencyLabel.text = E.toString(efficiency);
			efficiencyLabel.enable();
			efficiencyDecorator.enable();

			Vector2 newLocation = placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom);
			Vector3 oldLocation = transform.localPosition + efficiencyLabel.transform.parent.parent.localPosition;

			// Both widgets follow the building: building screen position minus handle position,
			// plus the offsets captured in initMembers.
			efficiencyLabel.transform.localPosition = new Vector3(newLocation.x, newLocation.y, 0)
			                                          - oldLocation
			                                          + mEfficiencyLabelOffset;

			efficiencyDecorator.transform.localPosition = new Vector3(newLocation.x, newLocation.y, 0)
			                                              - oldLocation
			                                              + mEfficiencyDecoratorOffset;
		}
		else
		{
			efficiencyLabel.disable();
			efficiencyDecorator.disable();
		}
	}

	public void rotate()
	{
		if (isLocked)
		{
			return;
		}

		if (placement.rotatable)
		{
			// Only an actual direction change re-snaps to center and rebuilds the controls;
			// collapsing then expanding re-evaluates the confirm button.
			bool changedDirection = placement.rotate(buildingMetaName, transform.localPosition, gameInputReader.gameInputState.zoom);

			if (changedDirection)
			{
				onSnapToCenter();
				collapseControls();
				expandControls();
			}
		}
	}

	// stay within the viewport
	private void clampPosition()
	{
		if (isLocked)
		{
			return;
		}

		// Uses 95% of the scroll range, so a limit of 960 clamps the handle at 912.
		Vector2 maxRange = this.calculateScrollRangeMax() * 0.95F;
		Vector2 minRange = this.calculateScrollRangeMin() * 0.95F;

		Vector2 newPosition = Vector2.Max(Vector2.Min(maxRange, transform.localPosition), minRange);
		Vector3 newPositionVector = new Vector3(newPosition.x, newPosition.y, setPositionZ);

		transform.localPosition = newPositionVector;
	}

	private void makeHandleBackgroundTransparent()
	{
		// Sets alpha to 0.4; fadeOut later tweens from whatever alpha is current down to 0.
		handleBackground.alpha = FADE_DURATION_SEC;
	}

	private CameraState updateCameraState()
	{
		// Each call replaces the stored baseline, so any extra call between frames hides that
		// change from the next Update.
		float currentZoom = gameInputReader.gameInputState.zoom;
		float deltaZoom = currentZoom - mPreviousCameraZoom;

		Vector2 currentCameraPosition = gameInputReader.gameInputState.cameraPosition;

		CameraState cameraState = new CameraState
		{
			currentZoom = currentZoom,
			previousZoom = mPreviousCameraZoom,
			deltaZoom = deltaZoom,
			hasChanged =
				(currentCameraPosition - mPreviousCameraPosition).sqrMagnitude > 0 ||
				Mathf.Abs(deltaZoom) >= 0.00001f
		};

		mPreviousCameraZoom = currentZoom;
		mPreviousCameraPosition = currentCameraPosition;

		return cameraState;
	}

	public void show()
	{
		// Clears the sent flag so close can report CANCELLED again for this showing.
		mDisappearanceReasonWasSend = false;
		expand();
		// Picking on the island is disabled while the handle is active and re-enabled in hide,
		// buildingPlacedFail and unlocked responses.
		InputGameInterface.enablePicking = false;
		ensureHandleIsDraggable();

		// The highlight check runs one frame later through HighlightLookup.
		HighlightLookup.execNextFrameForActiveHighlight(tryRestartProperUiHighlight);
	}

	private void ensureHandleIsDraggable()
	{
		// Only the master placement taps the handle; transitioning and forced grid modes untap it
		// immediately after.
		if (placement.isMaster)
		{
			mInputReader.tapObject(gameObject);

			if (mPositionMode == PositionMode.TRANSITIONING_TO_CENTER)
			{
				mInputReader.unTapObject(gameObject);
			}
			else if (mPositionMode == PositionMode.FORCE_GRID_POSITION)
			{
				mInputReader.unTapObject(gameObject);
			}
		}
	}

	private void tryRestartProperUiHighlight(HighlightChain chain, HighlightItem ignored)
	{
		// When a building-list highlight chain no longer references this building, the highlight
		// restarts and the building menu closes.
		if (chain.containsMediator("BuildingListMediator") && !chain.containsHighlightItem(buildingMetaName))
		{
			ApplicationFacade.sendNotification(ApplicationMessages.HIGHLIGHT_RESTART);
			UiViewExtensions.hide(UiViews.BUILDING_MENU, null);
		}
	}

	public void hide()
	{
		// In continuous mode hiding cancels the continuous build first.
		if (isContinuousMode)
		{
			buildingPlacedFail();
		}

		// A locked handle stays expanded and keeps picking disabled.
		if (!isLocked)
		{
			collapse();
			InputGameInterface.enablePicking = true;
		}
	}

	public void onItemApplied()
	{
		// For a buff that can continue, the handle resets onto the next target; otherwise a drag
		// placement is locked and picking re-enabled.
		if (isContinuousBuff)
		{
			((DragPlacement)placement).setLastBuffedTarget();
			isLocked = false;
			collapseControls();
			((DragPlacement)placement).prepareContinuousBuild(buildingMetaName);

			Vector2 newPosition = placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom);
			Vector3 oldPosition = this.transform.localPosition;

			/// reset position
			setPosition(newPosition);

			/// clamp if we're on the edge
			/// adjust cameras to match new position with old on-screen position
			if (scroller.calculateRubberBanding(this.transform.localPosition).sqrMagnitude > 0.0f)
			{
				gameInputReader.gameInputState.cameraPosition += new Vector2(newPosition.x - oldPosition.x,
					oldPosition.y - newPosition.y);
				// Resets the camera baseline so Update does not react to this deliberate camera
				// shift.
				updateCameraState();
				newPosition = placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom);
				setPosition(newPosition);
			}

			if (!object.ReferenceEquals(icon, null))
			{
				icon.SetActive(true);
			}

			expandControls();

			InputGameInterface.enablePicking = false;
		}
		else if (placement is DragPlacement)
		{
			isLocked = true;
			InputGameInterface.enablePicking = true;
		}
	}

	public void buildingPlacedFail()
	{
		// Continuous mode ends here: the build is cancelled and the matching list toolbar is asked
		// to hide.
		if (isContinuousMode)
		{
			if (placement is BuildingPlacement)
			{
				((BuildingPlacement)placement).cancelContinuousBuild();
			}

			UiView buildingListToolbar = placement is BuildingPlacement ? UiViews.BUILDING_LIST : UiViews.ROAD_BUILDING_LIST;
			buildingListToolbar.requestHide();
		}

		// Always unlocks, including outside continuous mode.
		isLocked = false;
		InputGameInterface.enablePicking = true;
	}

	public void buildingPlacedResponse()
	{
		// In continuous mode the handle jumps to the next building position and stays active;
		// otherwise it just unlocks.
		if (isContinuousMode)
		{
			isLocked = false;
			((BuildingPlacement)placement).prepareContinuousBuild(buildingMetaName);

			Vector2 newPosition = placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom);
			Vector3 oldPosition = this.transform.localPosition;

			/// reset position
			setPosition(newPosition);

			/// clamp if we're on the edge
			/// adjust cameras to match new position with old on-screen position
			if (scroller.calculateRubberBanding(this.transform.localPosition).sqrMagnitude > 0.0f)
			{
				gameInputReader.gameInputState.cameraPosition += new Vector2(newPosition.x - oldPosition.x,
					oldPosition.y - newPosition.y);
				// Same camera correction as in onItemApplied, so the handle stays where it was on
				// screen.
				updateCameraState();
				newPosition = placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom);
				setPosition(newPosition);
			}

			makeHandleBackgroundTransparent();

			if (!object.ReferenceEquals(icon, null))
			{
				icon.SetActive(true);
			}

			expandControls();

			InputGameInterface.enablePicking = false;
		}
		else
		{
			isLocked = false;
			InputGameInterface.enablePicking = true;
		}
	}

	public void buildingDeleteResponse(BuildingVO building)
	{
		BuildingMovement buildingMovement = (placement as BuildingMovement);
		// Cancels only when the deleted building is the one this BuildingMovement is moving.
		if (building != null && buildingMovement != null && buildingMovement.isBuildingEntityNrSame(building.entityNr))
		{
			onCancelClick();
		}
	}

	public void OnDrag(Vector2 delta)
	{
		// A drag without a prior press is treated as a press, which collapses the controls.
		if (!mIsBeingHeld)
		{
			OnPress(true);
		}

		onDragEvent.fire(this, delta);
	}

	public void OnDoubleClick()
	{
		this.OnPress(true);
	}

	public void OnPress(bool isPressed)
	{
		// Locked handles ignore presses, so held state and controls stay frozen during confirm or
		// cancel fades.
		if (isLocked)
		{
			return;
		}

		mIsBeingHeld = isPressed;

		// Any press resets the continuous grid direction of a BuildingPlacement to -1.
		if ((placement as BuildingPlacement) is BuildingPlacement)
		{
			((BuildingPlacement)placement).nextGridIndexDirection = -1;
		}

		// Releasing shows the controls again; pressing hides them while dragging.
		if (!isPressed)
		{
			expandControls();
		}
		else
		{
			collapseControls();
		}

		onTouch.fire(this, isPressed);
	}

	public void onSnapToCenter()
	{
		onSnapToCenterEvent.fire();
	}

	public void Update()
	{
		if (!mIsExpanded || isLocked)
		{
			// for instance if dragging out of bound started or the milestone was mot reached yet 
			return;
		}

		/// update rubber band only if handle is being manipulated (shortly after placing, long after selecting)
		updateRubberBanding();

		/// stop when clamped (on screen), resume in the center
		// keep this here, so cameras check for rubber banding before positioning
		BuildingPlacementBase.BlockingMode oldBlockingMode = placement.blockingMode;
		// Blocking mode is sampled before positioning and compared after placement.update, so a
		// change within this frame is caught.
		updatePosition();

		/// track updates on the costs of the building and its affordability
		updateCosts();

		updateAttractionPreview();

		placement.update();
		// For BuildingPlacement a blocking change refreshes the building and rebuilds controls,
		// which shows or hides confirm.
		if (oldBlockingMode != placement.blockingMode && (placement as BuildingPlacement) is BuildingPlacement)
		{
			placement.updateBuilding();
			collapseControls();
			expandControls();
		}

		updateResourceEfficiency();
		updateRoadFlags();
	}

	private void updatePositionModeForceGridPosUnderneathFinger(ref Vector2 adjustedRubberBanding, bool needRubberBandAdjustment)
	{
		if (mIsBeingHeld)
		{
			// While held the finger drives the building; when released the handle is snapped back
			// to the building's grid position.
			placement.setBuildingPosition(this.transform.localPosition, gameInputReader.gameInputState.zoom, false);
		}
		else
		{
			setPosition(placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom));

			// just in case it's out of bounds after setting grid index: move minimally backward and relocate
			Vector2 move = new Vector2(adjustedRubberBanding.x * -0.1f, adjustedRubberBanding.y * 0.1f);
			gameInputReader.gameInputState.cameraPosition += move;
		}

		// Once no overflow remains the forced mode ends and regular positioning takes over.
		if (!needRubberBandAdjustment)
		{
			mPositionMode = PositionMode.UNKNOWN;
		}
	}

	private void updatePositionModeForceGridPos(ref Vector2 adjustedRubberBanding, bool needRubberBandAdjustment)
	{
		// Snaps every frame regardless of whether the handle is held.
		setPosition(placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom));

		// just in case it's out of bounds: move minimally backwards and relocate
		Vector2 move = new Vector2(adjustedRubberBanding.x * -0.1f, adjustedRubberBanding.y * 0.1f);
		gameInputReader.gameInputState.cameraPosition += move;

		if (!needRubberBandAdjustment)
		{
			mPositionMode = PositionMode.UNKNOWN;
		}
	}

	private void updatePositionModeOthers(ref CameraState cameraState, ref Vector2 adjustedRubberBanding,
		bool needRubberBandAdjustment)
	{
		if (mIsBeingHeld)
		{
			// While held, overflow scaled by dragSpeed scrolls the camera with y flipped: overflow
			// (40,10) at 0.5 gives (20,-5).
			Vector2 rubberBanding = scroller.overflow * dragSpeed;
			rubberBanding.Scale(new Vector2(1, -1));
			gameInputReader.gameInputState.cameraPosition += rubberBanding;
		}
		else
		{
			// if camera position changes, re-position the handle to that position
			if (cameraState.hasChanged)
			{
				// The handle follows the building when the camera pans or zooms.
				setPosition(placement.handleCoordinatesFromBuildingPosition(gameInputReader.gameInputState.zoom));
			}

			// if zoom scales, find the building coordinates this handle shows at the *former* scale and display it accordingly
			if (Mathf.Abs(cameraState.deltaZoom) > 0.001f && cameraState.previousZoom > 0.001f)
			{
				// Rescales by the zoom ratio: local (200,100) at zoom 2 going to zoom 1 becomes
				// (100,50); z is then replaced by setPositionZ.
				Vector3 originalLocation = transform.localPosition / cameraState.previousZoom;
				Vector3 zoomedLocation = originalLocation * cameraState.currentZoom;
				setPosition(zoomedLocation);
			}

			// A released handle is moved by the rubber-band vector, with z ignored.
			adjustPosition(adjustedRubberBanding);
		}

		bool handleIsInCenter = centerHandleTrigger != null && centerHandleTrigger.springPositions.Any() &&
		                        centerHandleTrigger.springPositions[0].enabled;

		// The building follows the handle only while held, overflowing or centered; otherwise the
		// handle follows the building.
		if (mIsBeingHeld || needRubberBandAdjustment || handleIsInCenter)
		{
			placement.setBuildingPosition(this.transform.localPosition, gameInputReader.gameInputState.zoom, false);
		}
	}

	void updatePosition()
	{
		// Overflow is measured before any camera update in this frame.
		Vector2 rubberBanding = scroller.calculateRubberBanding(this.transform.localPosition);
		bool needRubberBandAdjustment = rubberBanding.sqrMagnitude > 0.0F;
		CameraState cameraState = updateCameraState();

		if (mPositionMode == PositionMode.FORCE_GRID_POSITION_UNDERNEATH_FINGER)
		{
			updatePositionModeForceGridPosUnderneathFinger(ref rubberBanding, needRubberBandAdjustment);
		}
		else if (mPositionMode == PositionMode.FORCE_GRID_POSITION)
		{
			updatePositionModeForceGridPos(ref rubberBanding, needRubberBandAdjustment);
		}
		else
		{
			updatePositionModeOthers(ref cameraState, ref rubberBanding, needRubberBandAdjustment);
		}
	}

	// handle positioning visibility
	public void expand()
	{
		expander.expand();
		expandControls();

		mIsExpanded = true;
	}

	// handle positioning visibility
	public void collapse()
	{
		collapseControls();
		expander.collapse();
		mIsExpanded = false;
	}

	public void expandControls()
	{
		// Controls appear only when released, unlocked and master; confirm additionally needs a
		// non-blocked placement.
		if (!mIsBeingHeld && !isLocked && placement.isMaster)
		{
			expandBasicElements();

			// A drag placement whose current target is already buffed hides the confirm button.
			bool currentItemIsBuffProvider = (placement as DragPlacement is DragPlacement)
			                                 && ((DragPlacement)placement).currentBuffedTarget();

			if (placement.blockingMode == BuildingPlacementBase.BlockingMode.NOT_BLOCKED && !currentItemIsBuffProvider)
			{
				confirmButtonExpanderCollapser.expand();
			}
		}
	}

	private void expandBasicElements()
	{
		bodyOffsetExpanderCollapser.expand();
		cancelButtonExpanderCollapser.expand();

		if (placement.rotatable)
		{
			rotateButtonExpanderCollapser.expand();
		}
	}

	public void expandCancelButton()
	{
		// Unlike expandControls, this ignores blocking and master state.
		if (!mIsBeingHeld && !isLocked)
		{
			cancelButtonExpanderCollapser.expand();
		}
	}

	public void collapseControls()
	{
		cancelButtonExpanderCollapser.collapse();
		confirmButtonExpanderCollapser.collapse();
		rotateButtonExpanderCollapser.collapse();
	}

	/// Events

	private void onConfirmClick()
	{
		// Locks before fading so Update and presses stop during the tween.
		ApplicationFacade.sendNotification(ApplicationMessages.HIGHLIGHT_CONTINUE);
		isLocked = true;
		collapseControls();

		if (!object.ReferenceEquals(icon, null))
		{
			icon.SetActive(false);
		}

		// The placement is confirmed only after the fade completes.
		fadeOut(finalizeConfirm);
	}

	private void finalizeConfirm(UITweener tween)
	{
		// Clears the callback so the shared tween cannot re-run confirm on a later finish.
		fader.onFinished = null;

		// If confirm fails, no reason is sent and the handle stays locked.
		if (placement.confirm())
		{
			disappearAndHide(DragHandleView.DisappearanceReason.ACCEPTED);
		}
	}

	public void onCancelClick()
	{
		// Drag placements forget their last buffed target on cancel.
		if (placement as DragPlacement is DragPlacement)
		{
			((DragPlacement)placement).resetLastBuffedTarget();
		}

		ApplicationFacade.sendNotification(ApplicationMessages.HIGHLIGHT_RESTART);
		isLocked = true;
		fadeOut(finalizeCancel);
	}

	private void finalizeCancel(UITweener tween)
	{
		// Also called directly from startPlacement with a null tween.
		disappearAndHide(DragHandleView.DisappearanceReason.CANCELLED);
	}

	private void disappearAndHide(DragHandleView.DisappearanceReason reason)
	{
		// Marks the reason as sent so close does not send CANCELLED again.
		sendDisapperanceReason(reason);
		requestHide();
	}

	private void sendDisapperanceReason(DragHandleView.DisappearanceReason reason)
	{
		ApplicationFacade.sendNotification(ApplicationMessages.BUILDING_HANDLE_DISAPPEARED, reason);
		mDisappearanceReasonWasSend = true;
	}

	private void requestHide()
	{
		// Only BuildingPlacement hides the building list; every other placement type hides the
		// road building list.
		if (placement as BuildingPlacement is BuildingPlacement)
		{
			UiViews.BUILDING_LIST.tryHideRequest();
		}
		else
		{
			UiViews.ROAD_BUILDING_LIST.tryHideRequest();
		}
	}

	public void fadeOut(UITweener.OnFinished finalzeAction)
	{
		// Starts from the current alpha, so a faded background continues to 0 without a jump.
		fader.from = handleBackground.alpha;
		fader.to = 0;
		fader.duration = FADE_DURATION_SEC;
		fader.onFinished = finalzeAction;
		fader.enable();
	}

	public void close()
	{
		if (placement != null)
		{
			// Cancels any placement, including one already confirmed.
			placement.cancel();
		}

		// Guarantees exactly one CANCELLED notification when the handle closes without a reason
		// sent since show.
		if (!mDisappearanceReasonWasSend)
		{
			sendDisapperanceReason(DragHandleView.DisappearanceReason.CANCELLED);
		}
	}
}
