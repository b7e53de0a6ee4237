/*
 * Adds an island-cycle drag recognizer to the general input reader. A drag begin sends a SHOW
 * notification through the application facade, and move and end are passed on as
 * islandCycleDragMove, carrying the drag delta, and islandCycleDragEnd. These handlers are hooked
 * and unhooked together with the base events. A second set of drag handlers acts on the picked
 * object through a hand-made UICamera touch, or hands the drag to the game input reader when
 * nothing is picked.
 */
using AOT;
using AOT.Gui;
using AOT.Mediators;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Resources;
using PureMVC.Interfaces;
using UnityEngine;
using PureMVC.Core;
using PureMVC.Patterns;
using com.alvoria.anno.map;

public class ABEInputReader:GeneralInputReader {

	public MeltalorDragGestureRecognizer islandCycleRecognizer;
	public Event<Vector2> islandCycleDragMove;
	public RalroTix.Event islandCycleDragEnd;

	protected override void attachEvents() {
		attachIslandCyleEvents ();
		base.attachEvents ();
	}

	protected override void detachEvents() {
		detachIslandCyleEvents ();
		base.detachEvents ();
	}

	private void attachIslandCyleEvents() {
		islandCycleRecognizer.OnDragBegin += onIslandGestureDragBegin;
		islandCycleRecognizer.OnDragMove += onIslandGestureDragMove;
		islandCycleRecognizer.OnDragEnd += onIslandGestureDragEnd;
		islandCycleRecognizer.OnDragFailed += onIslandGestureDragFailed;
	}

	private void detachIslandCyleEvents() {
		islandCycleRecognizer.OnDragBegin -= onIslandGestureDragBegin;
		islandCycleRecognizer.OnDragMove -= onIslandGestureDragMove;
		islandCycleRecognizer.OnDragEnd -= onIslandGestureDragEnd;
		islandCycleRecognizer.OnDragFailed -= onIslandGestureDragFailed;
	}

	private void onIslandGestureDragBegin( DragGestureRecognizer source ) {
		global::com.alvoria.anno.gui.ApplicationFacade.sendNotification ("SHOW", null, null);
	}

	private void onIslandGestureDragMove( DragGestureRecognizer source ) {
		islandCycleDragMove.fire (source.MoveDelta);
	}

	private void onIslandGestureDragEnd( DragGestureRecognizer source ) {
		islandCycleDragEnd.fire ();
	}

	private void onIslandGestureDragFailed( DragGestureRecognizer source ) {
	}

	/// <summary>
	/// With an object picked, this installs a new UICamera touch at the drag position that is
	/// already marked as dragging; otherwise the drag goes to the game input reader.
	/// </summary>
	private void onIslandDragBegin(Vector2 position) {
		if( mPickedObject != null) {
			UICamera.currentTouch = new UICamera.MouseOrTouch {
				pos = position,
				dragStarted = true,
			};
		} else {
			gameInputReader.NullCheckedOnDragBegin();
		}
	}

	/// <summary>
	/// Relies on the UICamera touch created in onIslandDragBegin: it updates that touch and sends
	/// ON_DRAG with the delta to the picked object.
	/// </summary>
	private void onIslandDragMove(Vector2 delta, Vector2 position) {
		if( mPickedObject != null) {
			UICamera.currentTouch.pos = position;
			UICamera.currentTouch.delta = delta;
			notify(mPickedObject, ON_DRAG, delta, currentCamera);
		} else {
			gameInputReader.NullCheckedOnDragMove(delta);
		}
	}


	/// <summary>
	/// Sends ON_DROP to whatever lies under the release point, then ON_HAS_BEEN_DROPPED to the
	/// picked object with the hit object (or this reader's own gameObject when nothing was hit),
	/// then ON_PRESS false. The picked object and the fake touch are cleared only after all three
	/// notifications.
	/// </summary>
	private void onIslandDragEnd(Vector2 delta, Vector2 position) {
		if( mPickedObject != null) {
			GameObject hitGameObject = pick(position, currentCamera);
			notify(hitGameObject, ON_DROP, mPickedObject, currentCamera);
			notify(mPickedObject, ON_HAS_BEEN_DROPPED, hitGameObject != null ? hitGameObject : gameObject, currentCamera);
			notify(mPickedObject, ON_PRESS, false, currentCamera);
			mPickedObject = null;
			UICamera.currentTouch = null;
		} else {
			gameInputReader.NullCheckedOnDragEnd(delta);
		}
	}
}
