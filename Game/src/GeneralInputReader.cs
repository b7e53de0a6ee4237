/*
 * Routes touch gestures from the tap, long-press, drag and pinch recognizers either to a GUI
 * object hit by a ray from the current camera or, when no such object is held, to gameInputReader.
 * Start selects uiCamera and subscribes the handlers, and OnDestroy unsubscribes the same set.
 * mPickedObject holds the GUI object being pressed or dragged, and most handlers branch on whether
 * it is null. GUI objects are reached through SendMessage with the names below. The public Vector2
 * overloads run the same logic without a recognizer.
 */
using UnityEngine;
using FGComponent;
using com.alvoria.anno;
using com.alvoria.anno.nlib;
using RalroTix.Util;

public class GeneralInputReader : MonoBehaviour {
	/// <summary>
	/// Static events shared by all instances; each instance subscribes in attachCameraEvents, so
	/// raising one switches the camera on every live reader.
	/// </summary>
	public static RalroTix.Event onActivateUiCamera;
	public static RalroTix.Event onActivateLoadingCamera;
	
	/// <summary>
	/// Method names passed to SendMessage on picked objects; a receiver must declare a method with
	/// exactly this name.
	/// </summary>
	protected const string ON_PRESS = "OnPress";
	protected const string ON_CLICK = "OnClick";
	protected const string ON_DRAG = "OnDrag";
	protected const string ON_DROP = "OnDrop";
	protected const string ON_TAP_FAILED = "OnTapFailed";
	protected const string ON_LONG_PRESS = "OnLongPress";
	protected const string ON_DOUBLE_CLICK = "OnDoubleClick";
	
	/// <summary>
	/// Sent to the dragged object after the drop target has received ON_DROP.
	/// </summary>
	protected const string ON_HAS_BEEN_DROPPED = "onHasBeenDropped";
	
	public Camera uiCamera;
	public Camera loadingCamera;
	private Camera mCurrentCamera;
	
	public GameInputReader gameInputReader;
	
	public TapWithFingerDownGestureRecognizer tapRecognizer;
	public MeltalorDragGestureRecognizer[] dragRecognizers;
	public PinchGestureRecognizer pinchRecognizer;
	public MeltalorLongPressGestureRecognizer longPressRecognizer;	
	
	/// <summary>
	/// GUI object that receives press, drag and drop messages; while null, gestures go to
	/// gameInputReader instead.
	/// </summary>
	protected GameObject mPickedObject;
	/// <summary>
	/// Set when a drag began as a multi-finger or non-first touch over an object, or when the held
	/// object went inactive mid-drag; while set, drag moves are not forwarded to the game, and
	/// onDragEnd clears it.
	/// </summary>
	private GameObject mDragedObject;
	/// <summary>
	/// Object and time of the previous tap-down, kept only for double-click detection.
	/// </summary>
	private GameObject mLastPickedObject;
	private int mLastTapDownTime;
	/// <summary>
	/// Nesting depth of tapObjectInternal; nested calls skip the double-click check and always
	/// press.
	/// </summary>
	private int mTapObjectInternalReentrancyCount;
	/// <summary>
	/// Largest gap between two tap-downs on the same object that still counts as a double click.
	/// </summary>
	public int doubleClickTimeInMilliSeconds = 500;	
	

	/// <summary>
	/// The camera is set before subscribing so UICamera.currentCamera is valid before the first
	/// gesture arrives.
	/// </summary>
	public void Start() {
		currentCamera = uiCamera;
		attachEvents();
	}
	
	/// <summary>
	/// Static camera events hold delegates to this instance, so they must be removed here or the
	/// destroyed reader keeps receiving them.
	/// </summary>
	public void OnDestroy() {
		detachEvents();
	}
	
	protected virtual void attachEvents() {
		attachTapEvents();
		attachDragEvents();
		attachPinchEvents();
		attachCameraEvents();		
	}
	
	protected virtual void detachEvents() {
		detachTapEvents();
		detachDragEvents();
		detachPinchEvents();
		detachCameraEvents();		
	}

	private void attachCameraEvents() {
		onActivateUiCamera += setGuiCameraActive;
		onActivateLoadingCamera += setLoadingCameraActive;		
	}
	
	private void detachCameraEvents() {
		onActivateUiCamera -= setGuiCameraActive;
		onActivateLoadingCamera -= setLoadingCameraActive;		
	}
		
	
	private void attachTapEvents() {
		tapRecognizer.OnTap += onGestureTapUp;
		tapRecognizer.OnTapFailed += onGestureTapFailed;
		tapRecognizer.OnFingerDownTap += onGestureTapDown;
		
		longPressRecognizer.OnLongPress += onGestureLongPress;	
		longPressRecognizer.OnLongPressStart += onGestureLongPressStart;
		longPressRecognizer.OnLongPressStop += onGestureLongPressStop;	
	}
	
	private void detachTapEvents() {
		tapRecognizer.OnTap -= onGestureTapUp;
		tapRecognizer.OnTapFailed -= onGestureTapFailed;
		tapRecognizer.OnFingerDownTap -= onGestureTapDown;
		
		longPressRecognizer.OnLongPress -= onGestureLongPress;	
		longPressRecognizer.OnLongPressStart -= onGestureLongPressStart;
		longPressRecognizer.OnLongPressStop -= onGestureLongPressStop;			
	}
	
	private void attachDragEvents() {
		// Every drag recognizer shares the same handlers, so picked and dragged state is shared
		// across them.
		foreach (MeltalorDragGestureRecognizer recognizer in dragRecognizers) {
			recognizer.OnDragBegin += onGestureDragBegin;
			recognizer.OnDragMove += onGestureDragMove;
			recognizer.OnDragEnd += onGestureDragEnd;
			recognizer.OnDragFailed += onGestureDragFailed;
		}
	}
	
	private void detachDragEvents() {
		foreach (MeltalorDragGestureRecognizer recognizer in dragRecognizers) {		
			recognizer.OnDragBegin -= onGestureDragBegin;
			recognizer.OnDragMove -= onGestureDragMove;
			recognizer.OnDragEnd -= onGestureDragEnd;
			recognizer.OnDragFailed -= onGestureDragFailed;
		}
	}
	
	private void attachPinchEvents() {
		pinchRecognizer.OnPinchBegin += onGesturePinchBegin;
		pinchRecognizer.OnPinchMove += onGesturePinchMove;
		pinchRecognizer.OnPinchEnd += onGesturePinchEnd;
		pinchRecognizer.OnPinchFailed += onGesturePinchFailed;
	}
	
	private void detachPinchEvents() {
		pinchRecognizer.OnPinchBegin -= onGesturePinchBegin;
		pinchRecognizer.OnPinchMove -= onGesturePinchMove;
		pinchRecognizer.OnPinchEnd -= onGesturePinchEnd;		
		pinchRecognizer.OnPinchFailed -= onGesturePinchFailed;
	}
		
	/// <summary>
	/// The setter also pushes the camera to UICamera.currentCamera so the UI system and pick use
	/// the same camera.
	/// </summary>
	protected Camera currentCamera { 
		get {
			return mCurrentCamera;
		}
		set {
			this.mCurrentCamera = value;
			UICamera.currentCamera = mCurrentCamera;
		}
	}
	
	public void setGuiCameraActive() {
		currentCamera = uiCamera;	
	}
	
	public void setLoadingCameraActive() {
		currentCamera = loadingCamera;	
	}
	
	private void onGestureTapDown(TapWithFingerDownGestureRecognizer source) {
		onGestureTapDown(source.Position);
	}
	
	/// <summary>
	/// An object still held from an earlier touch is released first, so at most one object is
	/// pressed at a time.
	/// </summary>
	public void onGestureTapDown(Vector2 position) {	
		if (mPickedObject != null) {
			unTapObject(mPickedObject);
		}
		GameObject pickedObject = pick(position, currentCamera);
		tapObjectInternal(pickedObject);
	}
	
	private void onGestureTapUp(TapGestureRecognizer source) {
		onGestureTapUp(source.Position);
	}
	
	public void onGestureTapUp(Vector2 position) {
		handleTap(position);
	}
	
	/// <summary>
	/// With a GUI object held this releases it; otherwise the game picks at the tap position and
	/// then receives the release.
	/// </summary>
	private void handleTap(Vector2 tapPosition) {
		if (mPickedObject != null) {
			unTapObject(mPickedObject);			
		} else {
			gameInputReader.NullCheckedPickGameObject(tapPosition);
			gameInputReader.NullCheckedOnPress(false);
		}
	}
	
	private void onGestureTapFailed(TapWithFingerDownGestureRecognizer source) {
		onGestureTapFailed();
	}
	
	/// <summary>
	/// The held object gets OnTapFailed with false but stays in mPickedObject until a later
	/// tap-down or tap-up releases it.
	/// </summary>
	public void onGestureTapFailed() {
		if (mPickedObject != null) {
			notify(mPickedObject, ON_TAP_FAILED, false, currentCamera);			
		} else {
			gameInputReader.NullCheckedOnPress(false);
		}
	}
	
	/// <summary>
	/// A held GUI object receives OnLongPress with this reader as its argument; otherwise the game
	/// handles the long press at the finger position.
	/// </summary>
	private void onGestureLongPress(LongPressGestureRecognizer source) {
		if (mPickedObject != null) {
			onLongPress();
		} else {
			gameInputReader.NullCheckedLongPressGameObject(source.Position);
		}
	}
	
	/// <summary>
	/// Start and stop are forwarded only when no GUI object is held, passing the recognizer's
	/// remaining press amount.
	/// </summary>
	private void onGestureLongPressStart(MeltalorLongPressGestureRecognizer source) {
		if (mPickedObject == null) {
			gameInputReader.NullCheckedLongPressStartGameObject(source.Position, source.getAmountLeftForPress());
		}
	}
	
	private void onGestureLongPressStop(MeltalorLongPressGestureRecognizer source) {
		if (mPickedObject == null) {
			gameInputReader.NullCheckedLongPressStopGameObject(source.Position);
		}
	}
	
	/// <summary>
	/// Picks only when nothing is held. A single-finger drag with no earlier touches makes the hit
	/// object mPickedObject so it is dragged; any other drag stores it in mDragedObject, which
	/// keeps the drag from moving the game view if a GUI object was hit.
	/// </summary>
	private void onGestureDragBegin(DragGestureRecognizer source) {
		if (mPickedObject == null && mDragedObject == null) {
			GameObject pickedInstance = pick(source, currentCamera);
			if (source.RequiredFingerCount == 1 && source.lastTouchesCountBeforeStart == 0) {
				mPickedObject = pickedInstance;
			} else {
				mDragedObject = pickedInstance;
			}
		}
		onDragBegin(source.Position);
	}
	
	/// <summary>
	/// Treats every call as a single-finger drag, so the hit object always becomes mPickedObject.
	/// </summary>
	public void onGestureDragBegin(Vector2 position) {
		if (mPickedObject == null && mDragedObject == null) {
			GameObject pickedInstance = pick(position, currentCamera);
			mPickedObject = pickedInstance;
		}
		onDragBegin(position);
	}
	
	private void onGestureDragMove(DragGestureRecognizer source) {
		onGestureDragMove(source.MoveDelta, source.Position);
	}
	
	public void onGestureDragMove(Vector2 delta, Vector2 position) {
		onDragMove(delta, position);
	}
	
	private void onGestureDragEnd(DragGestureRecognizer source) {
		onGestureDragEnd(source.MoveDelta, source.Position);
	}
	
	public void onGestureDragEnd(Vector2 delta, Vector2 position) {
		onDragEnd(delta, position);
	}
	
	/// <summary>
	/// A failed drag is finished like a normal end so held objects are dropped and state is
	/// cleared.
	/// </summary>
	private void onGestureDragFailed(DragGestureRecognizer source) {
		onDragEnd(source.MoveDelta, source.Position);
	}
	
	private void onGesturePinchBegin(PinchGestureRecognizer source) {
		gameInputReader.NullCheckedOnPinchBegin();
	}	
	
	private void onGesturePinchMove(PinchGestureRecognizer source) {
		onGesturePinchMove(source.DeltaFactor, source.CenterPoint);
	}
	
	public void onGesturePinchMove(float delta, Vector2 center) {	
		gameInputReader.NullCheckedOnPinchMove(delta, center);
	}
	
	private void onGesturePinchEnd(PinchGestureRecognizer source) {
		gameInputReader.NullCheckedOnPinchEnd(source.DeltaFactor, source.CenterPoint);
	}
	
	private void onGesturePinchFailed(PinchGestureRecognizer source) {
		gameInputReader.NullCheckedOnPinchEnd(source.DeltaFactor, source.CenterPoint);
	}

	/// <summary>
	/// The return value is not used; the ray cast at the object's screen point can update
	/// UICamera.lastHit through its ref argument. The object is then tapped even if null.
	/// </summary>
	public void tapObject(GameObject obj) {
		if (obj != null) {
			pick(obj, currentCamera);
		}
		tapObjectInternal(obj);
	}

	/// <summary>
	/// Sets mPickedObject only for the duration of onPress so the release targets obj (or the game
	/// when obj is null), then clears it.
	/// </summary>
	public void unTapObject(GameObject obj) {		
		mPickedObject = obj;
		onPress(false);
		mPickedObject = null;
	}
		
	/// <summary>
	/// A detected double click sends OnDoubleClick instead of OnPress(true). The finally block
	/// keeps the nesting counter balanced when a handler throws.
	/// </summary>
	private void tapObjectInternal(GameObject obj) {
		try {
			mTapObjectInternalReentrancyCount++;
			mPickedObject = obj;
			handleSelectedObject(mPickedObject);
			if (mTapObjectInternalReentrancyCount > 1 || !updateDoubleClickState()) {
				onPress(true);			
			}
		} finally {
			mTapObjectInternalReentrancyCount--;
		}
	}
	
	/// <summary>
	/// Example with the default 500: taps on the same object at 1000 and 1400 give 400 &lt;= 500, a
	/// double click; time and object are stored every call, so a third tap at 1700 is measured
	/// against 1400. ReferenceEquals also matches two taps that both hit nothing.
	/// </summary>
	private bool updateDoubleClickState() {
		bool doubleClick = false;
		int currentTapTime = Misc.GetTimeSinceStartup();
		if ((Misc.GetTimeSinceStartup() - mLastTapDownTime) <= doubleClickTimeInMilliSeconds
			&& ReferenceEquals(mLastPickedObject, mPickedObject)) {
			onDoubleClick();
			doubleClick = true;
		}
		mLastTapDownTime = currentTapTime;
		mLastPickedObject = mPickedObject;
		return doubleClick;
	}
	
	private void onDoubleClick() {
		if (null != mPickedObject) {
			notify(mPickedObject, ON_DOUBLE_CLICK, null, currentCamera);	
		}
	}
	
	/// <summary>
	/// A press sends OnPress(true); a release sends OnPress(false) then OnClick. Every release,
	/// whether GUI or game, also suppresses the island screen transition.
	/// </summary>
	private void onPress(bool isFingerDown) {		
		if (mPickedObject != null){
			notify(mPickedObject, ON_PRESS, isFingerDown, currentCamera);
			if (!isFingerDown) {
				notify(mPickedObject, ON_CLICK, null, currentCamera);
			}			
		} else {
			gameInputReader.NullCheckedOnPress(isFingerDown);
		}	
		if (!isFingerDown) {
			gameInputReader.gameInputState.suppressIslandScreenTransition();
		}
		
	}
	
	private void onLongPress() {
		if (mPickedObject != null) {
			notify(mPickedObject, ON_LONG_PRESS, this, currentCamera);
		}
	}	
	
	/// <summary>
	/// Creates a fresh UICamera.currentTouch marked as started, which onDragMove then updates in
	/// place.
	/// </summary>
	private void onDragBegin(Vector2 position) {
		if (mPickedObject != null) {
			
			UICamera.currentTouch = new UICamera.MouseOrTouch(){
				pos = position,
				dragStarted = true
			};
		} else {
			gameInputReader.NullCheckedOnDragBegin();
		}
	}
	
	/// <summary>
	/// If the held object became inactive mid-drag, it is released and moved to mDragedObject so
	/// the rest of the drag is swallowed; otherwise the touch is updated and the object gets OnDrag
	/// with the delta.
	/// </summary>
	private void onDragMove(Vector2 delta, Vector2 position) {
		if (mPickedObject != null) {
			if (!mPickedObject.activeInHierarchy) {
				notify(mPickedObject, ON_PRESS, false, currentCamera);
				mDragedObject = mPickedObject;
				mPickedObject = null;
				UICamera.currentTouch = null;				
			} else {
				UICamera.currentTouch.pos = position;
				UICamera.currentTouch.delta = delta;
				notify(mPickedObject, ON_DRAG, delta, currentCamera);	
			}
		} else if (mDragedObject == null){	//only set, if no gui is involved
			gameInputReader.NullCheckedOnDragMove(delta);
		}
	}
	
	/// <summary>
	/// The object under the finger gets OnDrop with the dragged object; the dragged object then
	/// gets onHasBeenDropped with that target, or this reader's gameObject when nothing was hit,
	/// and finally OnPress(false). The game sees the drag end only if neither object was held.
	/// </summary>
	private void onDragEnd(Vector2 delta, Vector2 position) {
		if (mPickedObject != null || mDragedObject != null) {
			if (mPickedObject != null) {
				GameObject dropTarget = pick(position, currentCamera);
				notify(dropTarget, ON_DROP, mPickedObject, currentCamera);
				notify(mPickedObject, ON_HAS_BEEN_DROPPED, dropTarget ?? gameObject, currentCamera);
				notify(mPickedObject, ON_PRESS, false, currentCamera);
				mPickedObject = null;
				UICamera.currentTouch = null;
			}
			mDragedObject = null;
		} else {
			gameInputReader.NullCheckedOnDragEnd(delta);			
		}
	}

	private void handleSelectedObject(GameObject newSelected) {
		UICamera.selectedObject = newSelected;
	}
	
	protected void notify(GameObject obj, string funcName, object value, Camera currentCamera) {
		if (obj == null) {
			return;
		}
		
		// DontRequireReceiver means an object without a matching method is skipped silently.
		obj.SendMessage(funcName, value, SendMessageOptions.DontRequireReceiver);
	}
	
	protected static GameObject pick(AveragedGestureRecognizer source, Camera currentCamera) {
		return pick(source.Position, currentCamera);
	}
	
	/// <summary>
	/// Layers whose bit is set in GuiInputState's ignore state are excluded, because ignoreMask
	/// returns the inverted mask.
	/// </summary>
	protected static GameObject pick(Vector2 pos, Camera currentCamera) {
		return currentCamera.castRay(pos, ref UICamera.lastHit, GuiInputState.ignoreMask());
	}
	
	/// <summary>
	/// Projects the object's world position to screen space and picks there.
	/// </summary>
	protected static GameObject pick(GameObject obj, Camera currentCamera) {		
		return pick(currentCamera.WorldToScreenPoint(obj.transform.position), currentCamera);
	}
	
	public void resetLongPressRecognizerState(float repeatInterval) {	
		// SendMessage without options requires a receiver, so the recognizer's GameObject must
		// implement ResetAndRepeat.
		longPressRecognizer.SendMessage("ResetAndRepeat", repeatInterval);
	}
}
