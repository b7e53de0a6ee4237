using System;
using System.Collections;
using AOT;
using AOT.Gui;
using AOT.Gui.Tree;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.map;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.nlib;
using RalroTix;
using RalroTix.Device;
using RalroTix.Resources;
using RalroTix.Gui;
using UnityEngine;

using Input = UnityEngine.Input;
using ApplicationFacade = com.alvoria.anno.gui.ApplicationFacade;

[System.Serializable]
public class GameInputState {

    public float mZoom = 1f;
    public Vector2 mCameraPosition = DEFAULT_POSITION;

    private const float ABSOLUTE_ZOOM_MIN = 0.4f;
    private const float ABSOLUTE_ZOOM_MAX = 2.5f;

    private static readonly Vector2 DEFAULT_POSITION = new Vector2( 6756.0f, 4352.0f );
    public static float DEFAULT_ZOOM_NO_DPI_SCALING = 2.0f;

    public RalroTix.Event< float, float > onZoomSet;

    /* Initial zoom values for a tablet-sized device. */ 
    public ZoomValues zoomDefaultTablet;
    /* Initial zoom values for a phone-sized device. */
    public ZoomValues zoomDefaultPhone;

    private ZoomValues mZoomDefines;
    private float mDpiScaleFactor;
    private bool mDpiIsPhone;
    private float mOldZoom;
    private bool mEnableZoom = true;

    private Vector2 mOffsetForCameraBoundsCheck;
    private Vector2 mCameraBoundsCheckPosition;

    private ZoneProxy mZoneProxy;
    private bool mConfirmIslandChange;
    private bool mAllowSwitch;

    private int? mGameStartGridIndexOverride;

    private float mPanStartTime;
    private float mPanEndTime;
    private Vector2 mPanStartPos;
    private Vector2 mPanTargetPos;
    private float mPanDuration;
    private Action mPanFinishCallback;
    private bool mPanMovementInProgress;
    private bool mCancelPanMovement;

    public ZoomValues zoomDefines {
        get {
            if ( mZoomDefines == null ) {
                initializeZoomAndDpiValues();
            }
            return mZoomDefines;
        }
    }

    public float dpiScaleFactor {
        get {
            if ( mDpiScaleFactor <= 0 ) {
                initializeZoomAndDpiValues();
            }
            return mDpiScaleFactor;
        }
    }

    /* Initialize pinch zoom and DPI scaling after the configurations are initialized. */
    public void initializeZoomAndDpiValues() {
        float currentDpi = ScreenDpiScaling.getDpi();

        mDpiIsPhone = ScreenDpiScaling.isPhoneSize( currentDpi );
        mDpiScaleFactor = ScreenDpiScaling.getDpiScale( currentDpi, mDpiIsPhone );

        var flsScaleFactor = ScaleFactorIndicator.scaleFactor;
        if (flsScaleFactor <= 0f) {
            flsScaleFactor = 1.0f;
        }
        mDpiScaleFactor /= flsScaleFactor;

        mZoomDefines = new ZoomValues( mDpiIsPhone ? zoomDefaultPhone : zoomDefaultTablet );
        DEFAULT_ZOOM_NO_DPI_SCALING = mZoomDefines.defaultZoom;
        mZoomDefines.setDpiFactor( mDpiScaleFactor );
    }

    /** Suppress switching to another screen even if carrying out actions that would normally initiate a screen
     * switch.
     */
    public void suppressIslandScreenTransition() {
        if ( !mEnableZoom ) {
            return;
        }

        mConfirmIslandChange = false;
        mAllowSwitch = false;
        UiViewExtensions.tryHideRequest(UiView.BTN_ISLAND_FRAME);
    }

    public void allowIslandScreenTransitionFlagChange() {
        if ( !mEnableZoom || @global.ui == null ) {
            return;
        }
        
        if ( mConfirmIslandChange ) {
            mAllowSwitch = true;
            mZoneProxy = (ZoneProxy)ApplicationFacade.getInstance().retrieveProxy( "ZoneProxy" );
            if ( mZoneProxy != null && mZoneProxy.isOwnZone() ) {
                UiViewExtensions.requestShow(UiView.BTN_ISLAND_FRAME);
            }
        }
        mConfirmIslandChange = true;
    }

    public void setEnableZoom( bool enable ) {
        mEnableZoom = enable;
    }

    public bool hasZoomChanged() {
        return !Mathf.Approximately( mZoom, mOldZoom );
    }

    public float zoom {
        get {
            return mZoom;
        }
    }

    /** The zoom value without DPI scale factor applied. This is mainly for rendering values that are not impacted by
     * DPI scaling (e.g., gui icons) to get the original logical data size of those values.
     *
     * @return The zoom value without any modification based on DPI settings. @see {@link #zoom}.
     */
    public float zoomNoDpiScaling {
        get {
            return mZoom / dpiScaleFactor;
        }
    }

    public void setZoom( float value ) {
        if ( !mEnableZoom ) {
            return;
        }

        /* Zoom on screen center */
        Vector2 center = new Vector2( Screen.width, Screen.height ) * 0.5f;
        setZoom( value, center );
    }

    public void setZoom( float value, Vector2 center ) {
        if ( !mEnableZoom ) {
            return;
        }

        mOldZoom = mZoom;
        mZoom = Mathf.Clamp( value, zoomDefines.absoluteZoomMin, zoomDefines.absoluteZoomMax );
        
        center.y = Screen.height - center.y;    /* Flip vertically for game input coordinate space */

        Vector2 posInGame = center;
        posInGame /= RalroTix.Render.Configuration.render.displayScale;

        Vector2 posBeforeZoom = posInGame / mOldZoom;
        Vector2 posAfterZoom = posInGame / mZoom;

        updateOffsetForCameraBoundsCheck( mZoom );
        cameraPosition += posBeforeZoom - posAfterZoom;

        float zoomDiff = Mathf.Abs( value - mOldZoom );
        onZoomSet.fire( mZoom, zoomDiff );

        if ( @global.ui != null ) {
            @global.ui.mZoom.updateScaleFactorFromGameInputZoom( zoomNoDpiScaling );
        }
    }

    /// <summary>
    /// Minimum x and y value of the camera.
    /// </summary>
    public Vector2 CameraPositionMin {
        get;
        private set;
    }

    /// <summary>
    /// Maximum x and y value of the camera.
    /// </summary>
    public Vector2 CameraPositionMax {
        get;
        private set;
    }

    public Vector2 cameraPosition {
        get {
            return mCameraPosition;
        }
        set {
            Vector2 oldPosition = mCameraPosition;

            mCameraPosition = value;

            Vector2 cameraPositionWithBoundOffset = mCameraPosition + mOffsetForCameraBoundsCheck;
            mCameraBoundsCheckPosition = Vector2.Min( Vector2.Max( cameraPositionWithBoundOffset, CameraPositionMin ),
                                                      CameraPositionMax );
            Vector2 camBoundsDelta = mCameraBoundsCheckPosition - cameraPositionWithBoundOffset;
            mCameraPosition += camBoundsDelta;

            if ( mCameraPosition != oldPosition && @global.ui != null ) {
                @global.ui.mZoom.setScrollPosFromGameInputCameraPos( mCameraPosition.x, mCameraPosition.y );
            }
        }
    }

    private void updateOffsetForCameraBoundsCheck( float zoom ) {
        Vector2 offset = new Vector2( Screen.width , Screen.height );
        offset *= 0.5f;
        offset /= RalroTix.Render.Configuration.render.displayScale;
        offset /= zoom;

        mOffsetForCameraBoundsCheck = offset;
    }

    /// <summary>
    /// Sets the camera range bounds.
    /// </summary>
    /// <param name="cameraPositionMin">Minimum value for cameraPosition.
    /// If this doesn't represent a bottom-left corner <seealso cref="CameraPositionMax"/>,
    /// these values will be swapped appropriately.</param>
    /// <param name="cameraPositonMax">Maximum value for cameraPosition.
    /// If this doesn't represent a bottom-left corner <seealso cref="CameraPositionMax"/>,
    /// these values will be swapped appropriately.</param>
    public void setCameraRange( Vector2 cameraPositionMin, Vector2 cameraPositonMax ) {
        CameraPositionMin = Vector2.Min( cameraPositionMin, cameraPositonMax );
        CameraPositionMax = Vector2.Max( cameraPositionMin, cameraPositonMax );
        resetPosition();
        resetToStart();
    }

    /** Check whether the game state camera position is at the boundary of the camera (i.e., limited by min/max values
     * of the camera rubber banding).
     *
     * @return True if the camera is at the boundary
     */
    public bool isCameraAtBounds() {
        return ( mCameraBoundsCheckPosition.x == CameraPositionMin.x || mCameraBoundsCheckPosition.y == CameraPositionMin.y ||
                 mCameraBoundsCheckPosition.x == CameraPositionMax.x || mCameraBoundsCheckPosition.y == CameraPositionMax.y ) ;
    }

    public void reset() {
        resetZoom();
        resetPosition();
        resetToStart();
    }

    public void resetZoom() {
        setZoom( zoomDefines.defaultZoom );
    }

    public void resetZoomForWaterOnlyRendering() {
        setZoom( zoomDefines.noIslandZoom );
    }

    public void resetPosition() {
        cameraPosition = DEFAULT_POSITION;
    }

    public void center( float posX, float posY, bool _resetZoom = false ) {
        if ( _resetZoom ) {
            resetZoom();
        }
        float scaleFactor = 1.0f / RalroTix.Render.Configuration.render.displayScale;
        float posXAfterScale = posX - Screen.width * 0.5f * scaleFactor / mZoom;
        float posYAfterScale = posY - Screen.height * 0.5f * scaleFactor / mZoom;

        cameraPosition = new Vector2( posXAfterScale, posYAfterScale );
    }

    public Vector2 getInputCameraPosFromZoom(float x, float y)
    {
        return new Vector2((x - @global.ui.mIsoDataMap.mMapPos.minX) * RalroTix.Render.Configuration.render.displayScale - Screen.width, (y - @global.ui.mIsoDataMap.mMapPos.minY) * RalroTix.Render.Configuration.render.displayScale - Screen.height);
    }

    public void setToSavedPos() {
        if ( @global.ui != null && @global.ui.mZoom != null ) {
            var savedPos = @global.ui.mLastZoomPos[@global.ui.mVisibleIslandId] as MapPos;
            if (savedPos != null)
            {
                @global.ui.zoneSetStartZoomInternal();
                applyRawZoomFromFlashScale();
                cameraPosition = getInputCameraPosFromZoom((float)@global.ui.mZoom.mScrollPosX, (float)@global.ui.mZoom.mScrollPosY);
            }
            else
            {
                resetToStart();
            }
        }
    }

    public void setGameStartGridIndexOverride(int gridIndex)
    {
        mGameStartGridIndexOverride = gridIndex;
    }

    public void resetGameStartGridIndexOverride()
    {
        mGameStartGridIndexOverride = null;
    }

    private void applyRawZoomFromFlashScale() {
        if ( @global.ui != null && @global.ui.mZoom != null ) {
            float flsZoom = (float)(@global.ui.mZoom.getScaleFactor() / 1000f);
            mZoom = Mathf.Clamp( flsZoom * dpiScaleFactor, zoomDefines.zoomMin, zoomDefines.zoomMax );

            @global.ui.mZoom.updateScaleFactorFromGameInputZoom( zoomNoDpiScaling );
        }
    }

    private void resetToStart() {
        if ( @global.ui != null && @global.ui.mZoom != null ) {
            if ( mGameStartGridIndexOverride.HasValue ) {
                center( mGameStartGridIndexOverride.Value );
            } else {
                @global.ui.zoneSetStartZoomInternal();
                float savedPosX = (float)(@global.ui.mZoom.mScrollPosX - @global.ui.mIsoDataMap.mMapPos.minX);
                float savedPosY = (float)(@global.ui.mZoom.mScrollPosY - @global.ui.mIsoDataMap.mMapPos.minY);
                center( savedPosX, savedPosY, true );
            }
        }
    }

    public void handleBackButton() {
        if ( UiViewExtensions.isShown(UiView.ALERT_WINDOW_QUESTION) ) {
            ( ApplicationFacade.instance.retrieveMediator( "AlertScreenQuestionMediator" ) as AlertScreenQuestionMediator ).doCancel();
        } else if ( UiViewExtensions.isShown(UiView.GAME_LOGO) ) {
            UiViewExtensions.requestHide(UiView.GAME_LOGO);
        } else {
            UiViewStateMediator uiViewStateMediator =
                ApplicationFacade.instance.retrieveMediator( "UiViewStateMediator" ) as UiViewStateMediator;
            if ( uiViewStateMediator != null ) {
                var item = uiViewStateMediator.layoutController.currentItem;
                if ( item != null ) {
                    UiView view = (UiView)item.view;
                    switch ( view ) {
                        case UiView.ALERT_WINDOW_OK: {
                            AlertScreenOkMediator mediator =
                                ApplicationFacade.instance.retrieveMediator( "AlertScreenOkMediator" ) as
                                    AlertScreenOkMediator;
                            if ( !mediator.doCancel() ) {
                                doQuitGame();
                            }
                            break;
                        }
                        case UiView.ALERT_WINDOW_OK_CANCEL: {
                            AlertScreenOkCancelMediator mediator =
                                ApplicationFacade.instance.retrieveMediator( "AlertScreenOkCancelMediator" ) as
                                    AlertScreenOkCancelMediator;
                            mediator.doCancel();
                            break;
                        }
                        case UiView.ALERT_WINDOW_INPUT: {
                            AlertScreenInputMediator mediator =
                                ApplicationFacade.instance.retrieveMediator( "AlertScreenInputMediator" ) as
                                    AlertScreenInputMediator;
                            mediator.doCancel();
                            break;
                        }
                        case UiView.ALERT_WINDOW_QUESTION: {
                            AlertScreenQuestionMediator mediator =
                                ApplicationFacade.instance.retrieveMediator( "AlertScreenQuestionMediator" ) as
                                    AlertScreenQuestionMediator;
                            mediator.doCancel();
                            break;
                        }
                        case UiView.LOGIN_PANEL: {
                            if ( UiViewExtensions.isShown(UiView.LOGIN_LANGUAGE) ) {
                                (ApplicationFacade.instance.retrieveMediator( "LoginScreenMediator" ) as LoginScreenMediator)
                                    .backPressedOnView();
                            } else {
                                askQuitGame();
                            }
                            break;
                        }
                        case UiView.GO_HOME: {
                            GoHomeMediator goHomeMediator =
                                ApplicationFacade.instance.retrieveMediator( "GoHomeMediator" ) as GoHomeMediator;
                            goHomeMediator.returnToHomeIsland();
                            break;
                        }
                        case UiView.LOADING_SCREEN:
                        case UiView.BANNER_NEW_CONTENT: {
                            askQuitGame();
                            break;
                        }
                        default: {
                            UiViewExtensions.requestHide(view);
                            break;
                        }
                    }
                }
            } else {
                AlertScreenOkMediator okMediator =
                    ApplicationFacade.instance.retrieveMediator( "AlertScreenOkMediator" ) as AlertScreenOkMediator;
                if ( okMediator != null && okMediator.viewIsActive ) {
                    doQuitGame();
                }
            }
        }
    }

    private static void askQuitGame() {
        AlertScreenOkCancelData data = new AlertScreenOkCancelData(
            "quitConfirmTitle".asLocalizedLabel(),  
            "quitConfirm".asLocalizedLabel(),  
            AlertScreenOkMediator.ok,
            AlertScreenOkMediator.cancel, ( s, go ) => {
                doQuitGame();
            } );

        UiViewExtensions.requestShow(UiView.ALERT_WINDOW_OK_CANCEL, data);
    }

    private static void doQuitGame() {
        #if UNITY_EDITOR
            UnityEditor.EditorApplication.isPlaying = false;
        #else
            UnityEngine.Application.Quit();
        #endif
    }

    public void checkForIslandScreenTransition() {
        if ( mZoom < zoomDefines.zoomIslandScreenTransition && mAllowSwitch ) {
            UiViewExtensions.requestShow(UiView.MOVE_CAM_TO_OWN_ISLAND);
            mAllowSwitch = false;
            mConfirmIslandChange = false;
        }
    }

    private Vector2 getCenterPos( int gridIndex ) {
        PosInt pos = new PosInt();
        Calculations.convertStreetGridToPixelPos( gridIndex, ref pos );
        return new Vector2( pos.x, pos.y + 21 );
    }

    public void center(int gridIndex) {
        Vector2 posInPixels = getCenterPos(gridIndex);
        center( posInPixels.x, posInPixels.y, false );
    }

    public void panToPosition( int targetGridIndex, float duration, Action finishCallback = null, bool callPreviousFinishCallback = false ) {
        Vector2 posInPixels = getCenterPos( targetGridIndex );

        mPanStartTime = 0.001f * Misc.GetTimeSinceStartupFloat();
        mPanEndTime = mPanStartTime + duration;

        float invScale = 1.0f / RalroTix.Render.Configuration.render.displayScale;

        mPanStartPos = new Vector2(cameraPosition.x + invScale * ( Screen.width * 0.5f / mZoom ),
                            cameraPosition.y + invScale * ( Screen.height * 0.5f / mZoom ));
        mPanTargetPos = posInPixels;
        mPanDuration = duration;

        Action prevCallback = mPanFinishCallback;
        mPanFinishCallback = finishCallback;

        if ( callPreviousFinishCallback && prevCallback != null ) {
            E.call( prevCallback );
        }

        mCancelPanMovement = false;

        if(!mPanMovementInProgress)
        {
            mPanMovementInProgress = true;
            E.startCoroutine( panMovement() );
        }
    }

    public void cancelPanToPosition() {
        mCancelPanMovement = true;
    }

    IEnumerator panMovement() {
        float currentTime;
        Vector2 currentPos;
        do {
            currentTime = 0.001f * Misc.GetTimeSinceStartupFloat();
            float t = ( currentTime - mPanStartTime ) / mPanDuration;
            float v = t * t * ( 3f - 2f * t );
            currentPos = Vector2.Lerp( mPanStartPos, mPanTargetPos, v );
            center( currentPos.x, currentPos.y, false );
            yield return null;
        } while ( currentTime < mPanEndTime && !mCancelPanMovement );

        mPanMovementInProgress = false;
        if ( !mCancelPanMovement ) {
            if ( currentPos != mPanTargetPos ) {
                center( mPanTargetPos.x, mPanTargetPos.y, false );
            }
            E.call( mPanFinishCallback );
            mPanFinishCallback = null;
        }
        yield return null;
    }
}
