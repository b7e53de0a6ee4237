/*
 * Boots the game, runs its per-frame loop and reacts to platform lifecycle events. Awake hooks the
 * HTTP failure callback, points the global coroutine helpers at this component and starts the
 * facade. Start then initializes the facade, first downloading a revision when mobile
 * authentication is configured. Callbacks only set flags, and each LateUpdate turns them into
 * alert screens; confirming an alert sends TEARDOWN or retries the download. Pause and quit events
 * reach the facade only after Awake has set mIsAwake.
 */
using System;
using System.Collections;
using AOT;
using AOT.Commands;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.gui;
using com.alvoria.anno.map;
using RalroTix;
using RalroTix.Device;
using RalroTix.Error;
using RalroTix.Gui;
using RalroTix.Http;
using RalroTix.Logging;
using RalroTix.Marketing;
using RalroTix.Network;
using RalroTix.Render;
using RalroTix.Resources;
using mx.amf;
using UnityEngine;

public class Main : PureMVCBehaviour
{
	/// <summary>
	/// Compared with getSystemUiVisibility after a delay; any other value makes ensureImmersiveMode
	/// request immersive mode again.
	/// </summary>
	private const int IMMERSIVE_MODE_ACTIVE = 5894;

	public bool useAssetBundles;
	public bool enableHttpPool;
	public bool focusCausesPause;
	public StartupLoca startupLoca;

	/// <summary>
	/// Stays false until two frames after Globals.finishedStartup fires, and reset clears it; while
	/// false, tickGame skips ui.compute.
	/// </summary>
	private bool mCanUpdateGame;
	/// <summary>
	/// Keeps prepareGame from being subscribed to finishedStartup twice when both reset and Start
	/// call ensureEventHandlersAreAdded.
	/// </summary>
	private bool mEventsAdded;
	private bool mIsAwake;
	/// <summary>
	/// True while a connection alert is open, which stops new network or session alerts from
	/// stacking and makes each frame show or hide the alert's OK button.
	/// </summary>
	private bool mConnectionErrorShowing;
	/// <summary>
	/// Set by the HTTP failure callback and read on the next LateUpdate, so the alert is raised
	/// from the frame loop rather than inside the callback.
	/// </summary>
	private bool mShowHandleHttpRequestCallbackError;
	private bool mSessionIdChanged;
	/// <summary>
	/// Holds the revision passed to showServerError so the delayed coroutine can check whether it
	/// is deprecated.
	/// </summary>
	private Revision mRevision;

	public void OnApplicationPause(
		bool pauseStatus)
	{
		this.logPlatformEvent(
		    "OnApplicationPause",
		    RalroTix.E.toString(pauseStatus));
        // A true status means the app is going to the background, and false means it is returning.
        if (pauseStatus)
        {
            this.onDeactivate();
        }
        else
        {
            this.onActivate();
        }
	}

	public void OnApplicationFocus(
		bool focusStatus)
	{
        if (focusStatus)
        {
            RalroTix.Device.DeviceImmersiveMode.startImmersiveMode();
            // Runs a second check 3 seconds later that requests immersive mode again if the
            // visibility value does not match.
            RalroTix.E.startCoroutine(this.ensureImmersiveMode(3.0F));
        }
	}

	private IEnumerator ensureImmersiveMode( float seconds)
	{
        yield return RalroTix.E.waitForSeconds(seconds);
        if (RalroTix.Device.DeviceImmersiveMode.getSystemUiVisibility() !=
            IMMERSIVE_MODE_ACTIVE)
        {
            RalroTix.Device.DeviceImmersiveMode.startImmersiveMode();
        }
	}

	public void onActivate()
	{
		RalroTix.Marketing.MarketingBinding.init(RalroTix.Resources.Definitions.instance.flurryAppId);
        UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
        this.logPlatformEvent("onActivate", null);
        RalroTix.Network.Heartbeat.activate( true);
        updateWebProxy();

        // Foreground and background notifications are sent only after Awake has started the
        // facade.
        if (this.mIsAwake)
        {
            this.sendNotification("APP_IN_FOREGROUND");
        }
	}
	
	public void onDeactivate()
	{
		FlurryAndroid.onEndSession();
        this.logPlatformEvent("onDeactivate", null);
        RalroTix.Network.Heartbeat.activate( false);

        if (this.mIsAwake)
        {
            this.sendNotification("APP_IN_BACKGROUND");
        }
	}

	public void onTerminate()
	{
		// Removes the handler that Awake added, so a failure after termination no longer sets the
		// error flag.
		RalroTix.Http.HttpRequest.HttpRequestFailedCallback -=
		new HttpRequest.HttpRequestFailedDelegate(this.HandleHttpRequestCallback);
		
		this.logPlatformEvent("onTerminate", null);

        if (this.mIsAwake)
        {
            this.endApplication("APP_ON_DESTROY");
        }
	}

	public void OnApplicationQuit()
	{
		FlurryAndroid.onEndSession();
		
		this.logPlatformEvent("OnApplicationQuit");

        if (this.mIsAwake)
        {
            this.endApplication("ON_APPLICATION_QUIT");
        }
	}

	/// <summary>
	/// Notifies the facade first, while the game is still running, then stops polling, AMF and
	/// asset bundle task processing, and the heartbeat.
	/// </summary>
	private void endApplication( string notificationName)
	{
		this.sendNotification(notificationName);
		stopGame();
        AMFContext.stopTaskProcessing();
        RalroTix.Resources.AssetBundleLoader.stopTaskProcessing();
        Heartbeat.stop();
	}

	private void logPlatformEvent(
		string funcname,
		object arg = null)
	{
		RalroTix.Logging.Log.xwarn("SCRIPT", "Main.{0}({1})(awake={2}, canUpdateGame={3})", funcname, arg, RalroTix.E.toString(this.mIsAwake), RalroTix.E.toString(this.mCanUpdateGame));
	}

    /// <summary>
    /// Does nothing when the global UI has not been created; otherwise it blocks update messages
    /// and stops long polling if a client message channel exists.
    /// </summary>
    private static void stopGame()
    {
        GeneralInterface gi = @global.ui;
        if (gi == null)
        {
            return;
        }

        gi.mDisableUpdatesMessages = true;

        if (gi.mClientMessages != null)
        {
            gi.mClientMessages.stopLongPolling();
        }
    }

	public void Awake()
	{
		RalroTix.Http.HttpRequest.HttpRequestFailedCallback +=
                new HttpRequest.HttpRequestFailedDelegate(this.HandleHttpRequestCallback);
        RalroTix.Render.Render.disableDithering();

        System.Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
        UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
        // The value is forced to true here, and initializeFacade later passes it to
        // ApplicationFacade.initialize.
        Globals.useAssetBundles = true;
        UnityEngine.Application.targetFrameRate = 60;

        UnityEngine.Object.DontDestroyOnLoad(this.gameObject);

        // prepareInfrastructure runs first, so E.waitForSeconds and E.startCoroutine already point
        // at this component when the loca setup and facade startup run.
        this.prepareInfrastructure();
        this.setupStartupLoca();
        ApplicationFacade.startup();
        this.registerMediator(new IslandChangedMediator());

		// Set last, so lifecycle callbacks that arrive earlier only log.
		this.mIsAwake = true;
	}

    private void prepareInfrastructure()
    {
        this.gameObject.AddComponent(typeof(FatalServerErrorHandler));

        RalroTix.Http.HttpResponse.useChunkPool = this.enableHttpPool;

        updateWebProxy();

        // Routes the global helpers through Unity: waitForSeconds yields a WaitForSeconds and
        // startCoroutine runs on this component.
        RalroTix.E.waitForSeconds = waitForSeconds;
        RalroTix.E.startCoroutine = this.startCoroutine;
    }

    private static void updateWebProxy()
    {
        HttpVerbs.webProxy = HttpProxy.getSystemProxy();

        Log.xwarn("SCRIPT", "Main.updateWebProxy({0})", HttpVerbs.webProxy);
    }

    private static object waitForSeconds(float seconds)
    {
        return new WaitForSeconds(seconds);
    }

    private void startCoroutine(IEnumerator enumerator)
    {
        this.StartCoroutine(enumerator);
    }

    private void setupStartupLoca()
    {
        if (this.startupLoca != null)
        {
            this.startupLoca.setupLocaManager();
        }
    }

	public void showUsageStatistics()
	{
	}

	/// <summary>
	/// Turns off game updates and subscribes prepareGame again, so the next finishedStartup event
	/// turns them back on.
	/// </summary>
	public void reset()
	{
		this.mCanUpdateGame = false;
		
        this.ensureEventHandlersAreAdded();
	}

	private void ensureEventHandlersAreAdded()
	{
		if (!this.mEventsAdded)
		{
			Globals.finishedStartup += this.prepareGame;
			this.mEventsAdded = true;
		}
	}

	private void ensureEventHandlersAreRemoved()
	{
		if (this.mEventsAdded)
		{
			Globals.finishedStartup -= this.prepareGame;
			this.mEventsAdded = false;
		}
	}

	public void Start()
	{
		this.ensureEventHandlersAreAdded();
		AMFContext.sessionIdChanged += this.onSessionIdChanged;

        // With mobile auth, the facade starts only after the revision download succeeds, and a
        // failure shows the server error. Without it, the facade starts at once.
        if (Definitions.instance.annoAuthMethod == AuthenticationMethod.USE_MOBILE_AUTH)
        {
			Revision.downloadAndApplyFromDefinitions(
					initializeFacade,
                    this.showServerError);
        }
        else
        {
            initializeFacade(null);
        }
	}

	private static void initializeFacade(Revision revision)
	{
        ApplicationFacade.initialize(Globals.useAssetBundles);
	}

	private void HandleHttpRequestCallback()
	{
        this.mShowHandleHttpRequestCallbackError = true;
	}

	public void handleRefreshClientFunction(flash.events.Event e)
	{
        ApplicationFacade.sendNotification("TEARDOWN", null, null);
    }

	private void onHttRequestFailedConfirmed()
	{
        this.mConnectionErrorShowing = false;
	}

	private void showServerError(Revision revision)
	{
        this.mRevision = revision;
        RalroTix.E.startCoroutine(this.showServerErrorAfterDelay());
	}

	private IEnumerator showServerErrorAfterDelay()
	{
		// Awake normally adds this handler already; it is added again only if it has been removed.
		if (this.gameObject.GetComponent(typeof(FatalServerErrorHandler)) == null)
		{
			this.gameObject.AddComponent(typeof(FatalServerErrorHandler));
		}
		
		yield return RalroTix.E.waitForSeconds(2.0F);

        // A deprecated revision gives the version error. Anything else shows a MAS error whose
        // confirmation retries the download.
        if (this.mRevision.isDeprecated())
        {
            RalroTix.E.showFatalServerError(ErrorCode.GAME_VERSION_DEPRECATED, null);
        }
        else
        {
            this.showFatalMasConnectionError(ErrorCode.MAS_SERVER_ERROR);
        }
	}

	private void onSessionIdChanged()
	{
		Log.xwarn("NETWORK", "Main.onSessionIdChanged: connection lost!");
		this.mSessionIdChanged = true;
	}

	private void prepareGame()
	{
		// Unsubscribes so that only the first finishedStartup after a reset enables updates.
		this.ensureEventHandlersAreRemoved();
		
		// Updates start two frames later, not inside the event handler.
		RalroTix.E.execAfterNFrames(2, () => this.mCanUpdateGame = true);
	}

	public void LateUpdate()
	{
		try
		{
            this.tickGame();

            // A one-shot action: it runs once and is cleared, so a new one must be assigned for
            // each use.
            if (RalroTix.E.runInLateUpdate != null)
            {
                RalroTix.E.runInLateUpdate();
                RalroTix.E.runInLateUpdate = null;
            }

            this.forceCheckInternetConnection();
		}
		catch (global::System.Exception ex)
		{
            // An exception at any step is logged, and the remaining steps of that frame are
            // skipped.
            logUpdateError(ex);
		}
	}

	private void tickGame()
	{
        if (this.mCanUpdateGame)
        {
            @global.ui.compute();
        }

        // smoothDeltaTime is in seconds, so the timers advance in milliseconds; a 0.016 s frame
        // advances them by 16.
        float deltaTime = UnityEngine.Time.smoothDeltaTime * 1000.0f;

        flash.utils.Timer.advanceAllTimers(deltaTime);
	}

	private void forceCheckInternetConnection()
	{
		// Unlike the two checks below, this one does not test mConnectionErrorShowing, so an HTTP
		// failure shows its alert even while another one is open.
		if (this.mShowHandleHttpRequestCallbackError)
		{
			Log.xwarn("NETWORK", "Main.checkInternetConnection: showHandleHttpRequestCallbackError!");
			this.showConnectionError(ErrorCode.SESSION_ID_INVALID);
			this.mShowHandleHttpRequestCallbackError = false;
		}
		
		if (!this.mConnectionErrorShowing && !RalroTix.Network.Internet.available)
		{
			Log.xwarn("NETWORK", "Main.checkInternetConnection: network not available!");
			this.showConnectionError(
					ErrorCode.NETWORK_IS_NOT_REACHABLE);
		}

		if (!this.mConnectionErrorShowing && this.mSessionIdChanged)
		{
			Log.xwarn("NETWORK", "Main.checkInternetConnection: sessionId changed!");
			this.mSessionIdChanged = false;
			this.showConnectionError(
					ErrorCode.SESSION_ID_INVALID);
		}
		
		// While the alert is open, its OK button is shown only when the internet is reachable, and
		// it is rechecked every frame.
		if (this.mConnectionErrorShowing)
		{
			if (RalroTix.Network.Internet.available)
			{
                ApplicationFacade.sendNotification(
                    "SHOW_ALERT_SCREEN_OK_BUTTON", null, null);
			}
            else
            {
                ApplicationFacade.sendNotification(
                    "HIDE_ALERT_SCREEN_OK_BUTTON", null, null);
            }
		}
	}

	private void showFatalMasConnectionError(ErrorCode errorCode)
	{
		var data = new AlertScreenOkData(errorCode, 
		                                 (s, go) => this.onFatalMasConnectionErrorConfirmed());
        UiView.ALERT_SCREEN_OK.requestShow(data);
	}

	private void onFatalMasConnectionErrorConfirmed()
	{
		// Retries the same download as Start, with the same success and failure handlers, so
		// repeated failures show the error again.
		Revision.downloadAndApplyFromDefinitions(
				initializeFacade,
                this.showServerError);
	}

	private void showConnectionError(ErrorCode errorCode)
	{
		this.mConnectionErrorShowing = true;
		
		var data = new AlertScreenOkData(errorCode, (s, go) => this.onConnectionErrorConfirmed());
		UiView.ALERT_SCREEN_OK.requestShow(data);
	}

	private void onConnectionErrorConfirmed()
	{
		// The flag is cleared before the restart, so the next frame can raise a new alert if the
		// problem is still there.
		this.mConnectionErrorShowing = false;
		
		this.restartGame();
	}

	private void restartGame()
	{
		// Before InitializeResource has finished, confirming the alert sends nothing and only
		// closes it.
		if (InitializeResource.isFinished)
		{
			this.sendNotification("TEARDOWN", true);
		}
	}

	private static void logUpdateError(global::System.Exception ex)
	{
		Log.xerror("GAME", "Main.tickGame(): {0}", ex);
	}
}
