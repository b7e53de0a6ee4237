using System;
using System.Diagnostics;
using AOT;
using AOT.Gui;
using AOT.Gui.Tree;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.nlib;
using com.alvoria.anno.map;
using com.alvoria.anno.gui.model;
using RalroTix;
using RalroTix.Device;
using RalroTix.Resources;
using RalroTix.Util;
using UnityEngine;

using RalroTix.Gui;

/// <summary>
/// This class handles the changes to the game state based on input. This class checks which type of input
/// is being given and what values and fields of the game state should be changed to create the desired behaviour.
/// </summary>
public class GameInputReader : MonoBehaviour, IPressAble {
    public GameInputState gameInputState;
    public RubberBandingPosition rubberBandPosition;
    public RubberBandingZoom rubberBandZoom;
    public ScrollInertia scrollInertiaProperties;
    public float maxCamMovement = 256f;

    /** Maintains the current state of each potential input gesture to insure that states cannot mix (e.g., the user
     * cannot initiate a drag while pinching and vice versa).
     */
    private bool[] mInputInProgress = new bool[(int)GameInputGesture.GESTURE_COUNT];


    public enum GameInputGesture {
        PRESS,
        DRAG,
        PINCH,
        GESTURE_COUNT // Always last
    }

    public void Start() {
        gameInputState.initializeZoomAndDpiValues();
        rubberBandZoom.setRubberBandingRange(gameInputState.zoomDefines.zoomMin, gameInputState.zoomDefines.zoomMax);
        resetInputState();
    }

    public void OnPress( bool isDown ) {
        setInputStatus( GameInputGesture.PRESS, isDown );
    }

    /** Set the active status of an input gesture and make any necessary changes to enable/disable rubber banding,
     * inertia, etc.
     *
     * @param guesture The type of gesture with its active status set.
     * @param active The new state of the gesture identified by @param gesture.
     */
    private void setInputStatus(GameInputGesture guesture, bool active) {
        int guestureType = (int)guesture;
        if (guestureType < 0 || guestureType >= mInputInProgress.Length) {
            return;
        }
        mInputInProgress[guestureType] = active;
        setRubberBandingAndIntertiaBasedOnInput( guesture, active );
    }

    private bool isInputInProgress(GameInputGesture guesture) {
        int guestureType = (int)guesture;
        if (guestureType < 0 || guestureType >= mInputInProgress.Length) {
            return false;
        }
        return mInputInProgress[(int)guesture];
    }

    /** Change the rubber banding and inertia class parameters based on a pinch/drag (i.e., a movement-related touch)
     * input.
     *
     * @param guesture The type of gesture with its active status set.
     * @param active The new state of the gesture identified by @param gesture.
     */
    private void setRubberBandingAndIntertiaBasedOnInput( GameInputGesture guesture, bool active ) {
        if ( guesture == GameInputGesture.PRESS || guesture == GameInputGesture.DRAG ) {
            if ( active ) {
                rubberBandPosition.disableRubberBanding();
                scrollInertiaProperties.disableInertia();
            } else if ( !isInputInProgress( GameInputGesture.PRESS ) && !isInputInProgress( GameInputGesture.DRAG ) ) {
                rubberBandPosition.enableRubberBanding();
                scrollInertiaProperties.enableInertia();
            }
        }
        if ( guesture == GameInputGesture.PRESS || guesture == GameInputGesture.PINCH ) {
            if ( active ) {
                rubberBandZoom.disableRubberBanding();
            } else if ( !isInputInProgress( GameInputGesture.PRESS ) && !isInputInProgress( GameInputGesture.PINCH ) ) {
                rubberBandZoom.enableRubberBanding();
            }
        }

    }

    /** Invoke the game logic to pick an object at some location. The game logic may or may not use the position.
     *
     * @param fingerPosition Position (in screen pixels) at which to pick an object. (0,0) is the bottom-left corner.
     */
    public void pickGameObject( Vector2 fingerPosition ) {
        gameInputState.suppressIslandScreenTransition();
        InputGameInterface.pickGameObject( fingerPosition, gameInputState );
    }

    /** Invoke the game logic to automatically take some action for an object at some location. The game logic may or
     * may not use the position.
     *
     * @param fingerPosition Position (in screen pixels) at which to pick an object. (0,0) is the bottom-left corner.
     */
    public void longPressGameObject( Vector2 fingerPosition ) {
        gameInputState.suppressIslandScreenTransition();
        InputGameInterface.longPressGameObject( fingerPosition, gameInputState );
    }

    /** Invoke the game logic to provide an indicator that a long press is ongoing, which needs to be stopped using
     * {@link #longPressStopGameObject}. The game logic may or may not use the position.
     *
     * @param fingerPosition Position (in screen pixels) at which to pick an object. (0,0) is the bottom-left corner.
     * @param amountLeftForPress Amount of time (in seconds) until the press starts.
     */
    public void longPressStartGameObject( Vector2 fingerPosition, float amountLeftForPress ) {
        InputGameInterface.possibleHoldGameObject( fingerPosition, amountLeftForPress, gameInputState );
    }

    /** Invoke the game logic to end any indicator for an ongoing long press gesture. The game logic may or may not use
     * the position.
     *
     * @param fingerPosition Position (in screen pixels) at which an object was picked. (0,0) is the bottom-left
     * corner.
     */
    public void longPressStopGameObject( Vector2 fingerPosition ) {
        InputGameInterface.possibleHoldStopGameObject( fingerPosition, gameInputState );
    }

    /** Called when a drag begins. Disables rubber banding and inertia. */
    public void OnDragBegin() {
        setInputStatus( GameInputGesture.DRAG, true );
        if (! isInputInProgress(GameInputGesture.PINCH)) {
            gameInputState.suppressIslandScreenTransition();
        }
    }

    /** Called when a drag is in progress. Move the game state camera position based on the input movement.
     *
     * @param delta The amount by which the touch point moved this frame (in screen pixels).
     */
    public void OnDragMove(Vector2 delta) {
        gameInputState.cameraPosition += cameraMovementFromTouchDelta(delta, gameInputState.zoom);
    }

    /** Called when the drag ends. Enables rubber banding and inertia and updates the game state based on remaining
     * inertia.
     *
     * @param delta The amount by which the touch point moved in the last frame (in screen pixels).
     */
    public void OnDragEnd( Vector2 delta ) {
        setInputStatus( GameInputGesture.DRAG, false );
        Vector2 cameraMovement = cameraMovementFromTouchDelta(delta, gameInputState.zoom);
        gameInputState.cameraPosition += cameraMovement;
        scrollInertiaProperties.setDelta( cameraMovement );
    }

    /** Called when a pinch gesture begins. Disables rubber banding. */
    public void OnPinchBegin() {
        if (!InputGameInterface.enableZoom) {
            return;
        }

        setInputStatus( GameInputGesture.PINCH, true );
        gameInputState.allowIslandScreenTransitionFlagChange();
    }

    /** Called during a pinch gesture. Updates the game state zoom based on the scale change from the last frame.
     *
     * @param deltaFactor The multiplicative factor by which the distance between pinching fingers has changed this
     * frame (e.g., 2.0 means that that the distance doubled since last frame).
     * @param center The center point between the fingers used for pinching.
     */
    public void OnPinchMove( float deltaFactor, Vector2 center ) {
        if (!InputGameInterface.enableZoom) {
            return;
        }

        gameInputState.setZoom( gameInputState.zoom * deltaFactor, center );
    }

    /** Called when a pinch gesture ends or its intensity drops below a threshold value. Enables rubber banding again
     * and updates the game state based on remaining pinch inertia.
     *
     * @param deltaFactor The multiplicative factor by which the distance between pinching fingers has changed in the
     *                   last frame.
     * @param center The center point between the fingers used for pinching.
     */
    public void OnPinchEnd( float deltaFactor, Vector2 center ) {

        if (!InputGameInterface.enableZoom) {
            return;
        }
        gameInputState.setZoom(gameInputState.zoom * deltaFactor, center);

        setInputStatus( GameInputGesture.PINCH, false );
        if (gameInputState.zoom < gameInputState.zoomDefines.zoomIslandScreenTransition) {
            if (InputGameInterface.enableIslandScreen && UiStateController.isEnabled(UiButton.NAVI)) {
                gameInputState.checkForIslandScreenTransition();
            }
        } else {
            gameInputState.suppressIslandScreenTransition();
        }
    }

    /** Adjust the camera movement after translating the movement amount from screen pixels to game units, taking
     * current zoom into account.
     *
     * @param touchDelta Movement of a touch (drag position) for one frame.
     *
     * @return The input movement in game units.
     */
    private Vector2 cameraMovementFromTouchDelta( Vector2 touchDelta, float zoom ) {
        /* Invert movement direction and reduce movement based on zoom level. */
        float zoomInverse = 1.0f/zoom;
        touchDelta.Scale( new Vector2( -zoomInverse, zoomInverse ) );

        /* Scale movement to screen resolution. */
        float scaleInverse = 1.0f / RalroTix.Render.Configuration.render.displayScale;
        touchDelta.Scale( new Vector2( scaleInverse, scaleInverse ) );

        /* Limit maximum movement. If not limited, the user can move the camera too far outside of camera bounds due to
         * rubber banding resulting in the camera hanging in place momentarily. Limiting the maximum movement of the
         * camera makes the camera return to valid coordinates quicker, before the user notices a stuck camera.
         */

        float movementDistance = touchDelta.magnitude;
        if ( movementDistance > maxCamMovement ) {
            float maxReductionFactor = maxCamMovement / movementDistance;
            touchDelta *= maxReductionFactor;
        }

        return touchDelta;
    }

    public void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            gameInputState.handleBackButton();
        }

        Vector2 rubberBandMovement = calculatePositionRubberBanding( gameInputState.cameraPosition );
        float zoomRubberBandingDelta = rubberBandZoom.calculateRubberBanding( gameInputState.zoom );
        Vector2 scrollInertia = scrollInertiaProperties.calculateScrollInertia();

        // Don't execute scroll inertia if we're rubber banding in that that direction
        if ( rubberBandMovement.sqrMagnitude >= scrollInertia.sqrMagnitude
             || gameInputState.isCameraAtBounds() ) {
            scrollInertiaProperties.disableInertia();
        }

        if ( rubberBandMovement != Vector2.zero ) {
            gameInputState.cameraPosition += rubberBandMovement;
        }
        if ( Math.Abs (zoomRubberBandingDelta) > 0 ) {
            gameInputState.setZoom( gameInputState.zoom + zoomRubberBandingDelta );
        }
        if ( scrollInertia != Vector2.zero ) {
            gameInputState.cameraPosition += scrollInertia;
        }

    }

    /** Calculate the rubber banding for the game state camera position, resulting in an automatic camera movement
     * that ensures that the camera position stays inside the boundaries.
     *
     * @param camPosition The current camera position.
     *
     * @returns The necessary movement to end up inside the camera boundaries.
     */
    private Vector2 calculatePositionRubberBanding( Vector2 camPosition ) {
        Vector2 offset = new Vector2( Screen.width , Screen.height ) * 0.5f;
        offset /= RalroTix.Render.Configuration.render.displayScale;
        offset /= gameInputState.zoom;

        camPosition += offset;
        return rubberBandPosition.calculateRubberBanding( camPosition );
    }

    public void resetInputState() {
        if (gameInputState != null) {
            gameInputState.reset();
        }
    }

    [Conditional("ENABLE_LAYER_DEBUGGING")]
    public void DEBUG_createInputMoveAnimation() {
    }

    [Conditional("ENABLE_RENDER_DEBUG")]
    public void DEBUG_updateInputMoveAnimation() {
    }
}

/// <summary>
/// Extension classes to avoid having to explicitly handling the null-case whenever a value is being passed to
/// a mediator. The input system may still be loaded even though we're in the Facebook login scene (it would require
/// a lot of refactoring to fully unload everything). In this case, however, none of the inputs should take effect
/// anyway (unless we were to automatically get transition to the game scene, which we don't want ATM).
/// </summary>
public static class GameInputReaderExtensions {
    public static void NullCheckedOnPress( this GameInputReader gameInputReader, bool isDown ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.OnPress( isDown );
    }

    public static void NullCheckedPickGameObject( this GameInputReader gameInputReader, Vector2 fingerPosition ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.pickGameObject( fingerPosition );
    }

    public static void NullCheckedLongPressGameObject( this GameInputReader gameInputReader, Vector2 fingerPosition ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.longPressGameObject( fingerPosition );
    }

    public static void NullCheckedLongPressStartGameObject( this GameInputReader gameInputReader, Vector2 fingerPosition,
                                                            float amountLeftForPress ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.longPressStartGameObject( fingerPosition, amountLeftForPress );
    }

    public static void NullCheckedLongPressStopGameObject( this GameInputReader gameInputReader, Vector2 fingerPosition ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.longPressStopGameObject( fingerPosition );
    }

    public static void NullCheckedOnDragBegin( this GameInputReader gameInputReader ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.OnDragBegin();
    }

    public static void NullCheckedOnDragMove( this GameInputReader gameInputReader, Vector2 delta ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.OnDragMove( delta );
    }

    public static void NullCheckedOnDragEnd( this GameInputReader gameInputReader, Vector2 delta ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.OnDragEnd( delta );
    }

    public static void NullCheckedOnPinchBegin( this GameInputReader gameInputReader ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.OnPinchBegin();
    }

    public static void NullCheckedOnPinchMove( this GameInputReader gameInputReader, float deltaFactor, Vector2 center ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.OnPinchMove( deltaFactor, center );
    }

    public static void NullCheckedOnPinchEnd( this GameInputReader gameInputReader, float deltaFactor, Vector2 center ) {
        if ( gameInputReader == null ) {
            return;
        }
        gameInputReader.OnPinchEnd( deltaFactor, center );
    }
}
