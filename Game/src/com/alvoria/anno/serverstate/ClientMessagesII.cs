/*
 * Runs the client side of the game-server connection. It authenticates a session, sends typed
 * commands over a remote object, keeps a long-polling loop alive and applies server answers to the
 * client's component controllers and views. Start-up goes through session auth, client
 * initialization, entering the world and then zone data, after which initZoneUI starts the poll
 * timer. Each poll result passes its batched responses to HandleServerResponse, which applies
 * session answers at once and queues the rest on the shared general interface.
 * receivedMessageFromServer then applies component deltas through handleUpdateMessage and
 * dispatches by command. mConnectionLost blocks ordinary sends until a poll succeeds again and
 * triggers a full component resync.
 */
using System;
using com.alvoria.anno.achievement;
using com.alvoria.anno.advisor;
using com.alvoria.anno.avatar;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.enums;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.genericcurrency;
using com.alvoria.anno.GraphicStreaming;
using com.alvoria.anno.good;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.components;
using com.alvoria.anno.gui.view.game.expanding;
using com.alvoria.anno.gui.view.game.flyout;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.guild;
using com.alvoria.anno.integration;
using com.alvoria.anno.island;
using com.alvoria.anno.leaderboard;
using com.alvoria.anno.logistic;
using com.alvoria.anno.mail;
using com.alvoria.anno.map;
using com.alvoria.anno.nlib;
using com.alvoria.anno.notification;
using com.alvoria.anno.pier;
using com.alvoria.anno.player;
using com.alvoria.anno.preloader;
using com.alvoria.anno.quest;
using com.alvoria.anno.scoring;
using com.alvoria.anno.settings;
using com.alvoria.anno.ship;
using com.alvoria.anno.street;
using com.alvoria.anno.trade;
using com.alvoria.anno.usernotification;
using com.alvoria.anno.userTrigger;
using com.alvoria.anno.wally;
using com.alvoria.anno.zone;
using flash.events;
using flash.geom;
using flash.net;
using flash.utils;
using mx.controls;
using mx.core;
using mx.events;
using mx.rpc;
using mx.rpc.events;
using mx.rpc.remoting;
using RalroTix.Error;
using PureMVC.Interfaces;

namespace com.alvoria.anno.serverstate
{
	/// <summary>
	/// Connection state is held per instance, while the chat credential fields are static and so
	/// shared by all instances.
	/// </summary>
	public class ClientMessagesII : flash.Object
	{
		#region (Fields)

		/// <summary>
		/// Supplies the component controllers, response buffers and scene controllers that incoming
		/// updates are written into; it is set once in the constructor.
		/// </summary>
		private com.alvoria.anno.map.GeneralInterface mGeneralInterface;

		// Some helper properties, to control client behaviour.
		private bool mConnectionLost;
		/// <summary>
		/// Counts consecutive long-poll faults. The first successful poll resets it to zero, and it
		/// is compared with mLongPollingMaxReconnect to decide when to stop retrying.
		/// mConnectionLost above is checked by SendMessagetoServerII before any remote call.
		/// </summary>
		private int mConnectionLostCount;
		/// <summary>
		/// Set while a REINITIALIZE_COMPONENT_CONTROLLER request is outstanding, so
		/// reinitializeComponentController sends at most one at a time. It is cleared when that
		/// command's answer arrives.
		/// </summary>
		public bool mReinitializeCCOngoing;
		private string mDebugZoneString;

		/// <summary>
		/// Chat credentials split from a pipe-separated authentication answer, either in
		/// CompleteHandler or in the SESSION_AUTH branch, and handed out by GetChatLoginData.
		/// </summary>
		private static string mChatServerUsername_string;
		private static string mChatServerSID_string;
		private static string mChatServerPW_string;

		/// <summary>
		/// Zone id of the most recent outgoing call, written by both SendMessagetoServerII and
		/// requestLongPolling.
		/// </summary>
		public int mLoginServerRecognizedPlayerId;

		#endregion

		#region (Long Polling Fields and Methods)

		/// <summary>
		/// Counts poll results that carried a LongPollingUpdateVO.
		/// </summary>
		private int mSuccessfulLongPollingTicks;
		/// <summary>
		/// True while an executeLongPolling call is in flight. Both the result path and the fault
		/// path clear it, and both timer callbacks check it so they never start a second concurrent
		/// poll.
		/// </summary>
		private bool mLongPollingRequestActive;
		/// <summary>
		/// The poll timer spaces consecutive polls, the reconnect timer retries after faults and
		/// the watchdog ticks while a zone is shown; all three are created in the constructor.
		/// </summary>
		private Timer mLongPollingTimer;
		private Timer mLongPollingReconnectTimer;
		private Timer mLongPollingWatchdogTimer;

		public static bool mLongPollingDebugLoggingEnabled;

		/// <summary>
		/// Re-requests zone data while the server reports that zone initialization is still
		/// running; its delay is overwritten with the wait the server supplies.
		/// </summary>
		private Timer mRetryGetZoneDataTimer;
		/// <summary>
		/// Sends CONTINUE_VISIT_PLAYER after the server reports that the visited zone is still
		/// initializing.
		/// </summary>
		private Timer mContinueVisitPlayerTimer;
		/// <summary>
		/// True once zone data has been applied. A GET_ZONE_DATA send while it is true throws, so
		/// the job-change and full-reset paths clear it before the zone is fetched again.
		/// </summary>
		public bool mZoneInitialized;

		private int mLongPollingWatchDogEventCount;
		/// <summary>
		/// Upper bound on reconnect attempts. It is both the reconnect timer's repeat count and the
		/// fault count beyond which the client asks the user to reload.
		/// </summary>
		private static int mLongPollingMaxReconnect = 10;

		/// <summary>
		/// Wires each timer to its handler. Flash timers take a delay in milliseconds and a repeat
		/// count, where zero means endless. The poll timer fires once after 100 ms, the reconnect
		/// timer up to mLongPollingMaxReconnect times every 2 s, and the watchdog every 500 ms
		/// until stopped.
		/// </summary>
		public ClientMessagesII(com.alvoria.anno.map.GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;

			mLongPollingTimer = new Timer (100, 1);
			mLongPollingTimer.addEventListener(TimerEvent.TIMER, new Action<TimerEvent>(delayedLongPolling));

			mLongPollingReconnectTimer = new Timer (2000, mLongPollingMaxReconnect);
			mLongPollingReconnectTimer.addEventListener(TimerEvent.TIMER, new Action<TimerEvent>(reconnectLongPolling));

			mLongPollingWatchdogTimer = new Timer (500, 0);
			mLongPollingWatchdogTimer.addEventListener(TimerEvent.TIMER, new Action<TimerEvent>(checkLongPollingTimeout));

			mRetryGetZoneDataTimer = new Timer (2000, 1);

			mRetryGetZoneDataTimer.addEventListener(TimerEvent.TIMER, new Action<TimerEvent>(sendGetZoneData));
			mContinueVisitPlayerTimer = new Timer (5000, 1);
			// Listens for TIMER_COMPLETE rather than TIMER; with a repeat count of one, the timer
			// fires once after five seconds either way.
			mContinueVisitPlayerTimer.addEventListener(TimerEvent.TIMER_COMPLETE, new Action<TimerEvent>(sendContinueVisitPlayer));

		}

		/// <summary>
		/// Highest component-controller version applied so far. The initial -1 lets the first
		/// server version of zero or more pass the check in handleUpdateMessage, and every outgoing
		/// call carries this value as ccVersion.
		/// </summary>
		private int mComponentControllerVersion = -1;
		/// <summary>
		/// getTimer milliseconds of the last good poll; it is also refreshed when polling starts in
		/// initZoneUI.
		/// </summary>
		private int mLastSuccessfulLongPollingTimestamp = -1;
		/// <summary>
		/// Server job id last seen in a poll. -1 means none has been seen yet, so the first nonzero
		/// id is only recorded.
		/// </summary>
		private int mJobId = -1;
		/// <summary>
		/// Default watchdog timeout in milliseconds, replaced by the value from a successful
		/// ClientInitializationResponse.
		/// </summary>
		private int mLongPollingWatchDogTimeOut = 6000;

		/// <summary>
		/// Stops the poll and watchdog timers but leaves the reconnect timer untouched, so a
		/// reconnect that is already counting down can still fire.
		/// </summary>
		public void stopLongPolling (  )
		{
			stopTimer(mLongPollingTimer);
			stopTimer(mLongPollingWatchdogTimer);
		}

		/// <summary>
		/// Null-tolerant stop used by stopLongPolling.
		/// </summary>
		private static void stopTimer ( Timer timer )
		{
			if (timer != null)
			{
				timer.stop();
			}
		}

		/// <summary>
		/// Server endpoint of the last call. Under BigBrother routing the send methods reuse it,
		/// and an empty value sends the call through a BigBrotherMessage instead.
		/// </summary>
		public string mLastResultServerName = string.Empty;

		#endregion

		#region (Message Handlers)

		/// <summary>
		/// Applies per-field type changes to the iso map, then redraws the map. The flag goes
		/// straight to the render refresh: build results pass false and erase results pass true.
		/// </summary>
		private void checkFieldTypeChange ( com.alvoria.anno.island.FieldTypeChangeVO fieldTypeChangeVO, bool _useGarbageCollection = true )
		{
			checkFieldTypeChangeAlvoRia(fieldTypeChangeVO);
			IslandRender.refreshIsoDataMapRendering (  _useGarbageCollection );
		}

		/// <summary>
		/// Close handler for the error alerts; it broadcasts TEARDOWN through the facade rather
		/// than reloading the page.
		/// </summary>
		public static void handleRefreshClientFunction ( flash.events.Event e )
		{
			ApplicationFacade .sendNotification ("TEARDOWN", null, null);
		}

		public static void sendRefreshMobile ( )
		{
			// Before the world is entered (a registration from the welcome screen) there is no
			// session to refresh: the login that follows reads the account anew.
			if (@global.ui == null) return;
			IntegerVO refreshInt = new IntegerVO(  );
			refreshInt .setValue (0);
			// The method is static, so it sends through the ui's shared ClientMessages instance
			// rather than through this object.
			@global.ui.mClientMessages.sendMessage(COMMAND.MOBILE_REFRESH, refreshInt);	
		}

		private void checkLongPollingTimeout(flash.events.TimerEvent e)
		{
		}

		/// <summary>
		/// Any fault, whether from remote calls or from the BigBrother HTTP handlers, first marks
		/// the connection as lost, so SendMessagetoServerII drops every later ordinary call. The
		/// four BigBrother types show an alert with only an OK button (4 is the Flex Alert.OK
		/// flag), and closing it leads to TEARDOWN. The plain "fault" type of a failed remote call
		/// shows fatal error 201. Any other type only sets the flag.
		/// </summary>
		public virtual void FaultHandler(mx.rpc.events.FaultEvent _event)
		{
			mConnectionLost = true;

			switch (_event.type)
			{
				case "BigBrother.AuthFailed":
					Alert.show( "Authentication with the gameserver failed.", "BigBrotherAuthFailed", 4, null, new flash.Function(handleRefreshClientFunction));
					break;
				case "BigBrother.ServiceFailed":
					ErrorMsg errorPanel = new ErrorMsg(ErrorCode.ERR_205, null);
					Alert.show( errorPanel.msg, errorPanel.title, 4, null, new flash.Function(handleRefreshClientFunction));
					break;
				case "BigBrother.FileNotFound":
					Alert.show( "The file was not found.", "BigBrotherFileNotFound", 4, null, new flash.Function(handleRefreshClientFunction));
					break;
				case "BigBrother.ServerFull":
					Alert.show( "ServerFull", "ServerFull", 4, null, new flash.Function(handleRefreshClientFunction));
					break;
				case "fault":
					RalroTix.E.showFatalServerError(ErrorCode.ERR_201);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Timer callback that starts the next poll, but only when no poll is in flight and a user
		/// id is set (-1 means unauthenticated). A timer that still reports running is reset first,
		/// so its next start begins a fresh countdown.
		/// </summary>
		private void delayedLongPolling(flash.events.TimerEvent e)
		{
			if (!mLongPollingRequestActive && ConnectionManager.GetInstance().dsoAuthUser != -1)
			{
				if (mLongPollingTimer.running)
				{
					mLongPollingTimer.reset();
				}
				mLongPollingRequestActive = true;
				requestLongPolling(COMMAND.ANNO_GET_UPDATES, null, @global.getRemoteServiceURL());
			}
		}
		
		/// <summary>
		/// Reconnect tick after a fault, with the same guards as delayedLongPolling. The reconnect
		/// timer keeps running, so ticks continue until a poll succeeds, the fault limit is passed
		/// or the repeat count runs out.
		/// </summary>
		private void reconnectLongPolling(flash.events.TimerEvent e)
		{
			if (!mLongPollingRequestActive && ConnectionManager.GetInstance().dsoAuthUser != -1)
			{
				mLongPollingRequestActive = true;
				requestLongPolling(COMMAND.ANNO_GET_UPDATES, null, @global.getRemoteServiceURL());
			}
		}

		#endregion

		#region (Communication)

		/// <summary>
		/// Reads sessionid and playerid from the hosting page's parameters; a missing session
		/// becomes empty and a missing player id becomes -1, which also keeps polling from
		/// starting. Without BigBrother, the session is authenticated directly with SESSION_AUTH,
		/// but only in the game state. With BigBrother, the credentials are POSTed as form
		/// variables to the authenticate endpoint, and the answer arrives in CompleteHandler.
		/// </summary>
		public virtual void InitializeServerCommunication()
		{
			if (CustomPreloader.USE_EXTERNAL_SERVER)
			{
				string sessionId = FlexGlobals.topLevelApplication.parameters.sessionid;
				sessionId = (sessionId == null) ? string.Empty : sessionId;

				string paramPlayerId = FlexGlobals.topLevelApplication.parameters.playerid;
				int playerId = (paramPlayerId == null) ? -1 : parseInt(paramPlayerId);

				ConnectionManager.GetInstance().dsoAuthToken = sessionId;
				ConnectionManager.GetInstance().dsoAuthUser = playerId;
				// The player's own zone is shown first, so the visible zone starts as the player's
				// id.
				@global.ui.mVisibleZoneId = playerId;

				if (CustomPreloader.USE_BIG_BROTHER == false)
				{
					if (CustomPreloader.GAME_STATE == "game")
					{
						StringVO sessionVO = new StringVO();
						sessionVO.value = sessionId;
						sendMessage(COMMAND.SESSION_AUTH, sessionVO);
					}

				}
				else
				{
					URLRequest request = new URLRequest();
					URLVariables variables = new URLVariables();
					URLLoader loader = new URLLoader();

					request.url = CustomPreloader.BIG_BROTHER_URL + "authenticate";
					request.method = URLRequestMethod.POST;

					variables.DSOAUTHTOKEN = sessionId;
					variables.DSOAUTHUSER = playerId;
					request.data = variables;

					loader.dataFormat = URLLoaderDataFormat.TEXT;

					ConfigureListeners(loader);

					// A synchronous throw from load becomes the same ServiceFailed fault that the
					// asynchronous error events raise.
					try
					{
						loader.load(request);
					}
					catch (flash.Error)
					{
						FaultHandler(new FaultEvent("BigBrother.ServiceFailed", false, true));
					}
				}
			}
		}

		/// <summary>
		/// Registers the four outcome handlers on the loader: status codes map to faults, and
		/// completion carries the chat credentials.
		/// </summary>
		private void ConfigureListeners(flash.events.IEventDispatcher dispatcher)
		{
			dispatcher.addEventListener (HTTPStatusEvent.HTTP_STATUS, new Action<HTTPStatusEvent>(HttpStatusHandler));
			dispatcher.addEventListener(Event.COMPLETE, new flash.EventFunction(CompleteHandler));
			dispatcher.addEventListener (IOErrorEvent.IO_ERROR, new Action<IOErrorEvent>(IoErrorHandler));
			dispatcher.addEventListener (SecurityErrorEvent.SECURITY_ERROR, new Action<SecurityErrorEvent>(SecurityErrorHandler));
		}

		/// <summary>
		/// Maps HTTP status codes to fault types. 403 means authentication failed, 404 is reported
		/// as server full, and 405 and 503 as service failure. Every other status, 200 included, is
		/// left to the complete or error events.
		/// </summary>
		private void HttpStatusHandler(flash.events.HTTPStatusEvent @event)
		{
			switch (@event.status)
			{
				case 403: {
					FaultHandler(new FaultEvent("BigBrother.AuthFailed", false, true));
					break;
				}
				case 404: {
					FaultHandler(new FaultEvent("BigBrother.ServerFull", false, true));
					break;
				}
				case 405:
				case 503: {
					FaultHandler(new FaultEvent("BigBrother.ServiceFailed", false, true));
					break;
				}
				default:
					break;
			}
		}

		/// <summary>
		/// The body is pipe-separated as session id, user name and password, in that order; "a|b|c"
		/// gives SID a, user b and password c. These start the chat connection, and the loading
		/// screen advances.
		/// </summary>
		private void CompleteHandler(flash.events.Event @event)
			{
				flash.Array playerArr = flash.String.split(flash.Object.@string(((URLLoader)@event.target).data), "|");
				mChatServerSID_string = flash.Object.@string(playerArr[0]);
				mChatServerUsername_string = flash.Object.@string(playerArr[1]);
				mChatServerPW_string = flash.Object.@string(playerArr[2]);
				flash.Object chatLoginData = new flash.Object();
				chatLoginData.username = mChatServerUsername_string;
				chatLoginData.serverSID = mChatServerSID_string;
				chatLoginData.serverPW = mChatServerPW_string;
				ApplicationFacade.sendNotification("EstablishChatConnection", chatLoginData, null);
				InitZone.increasePercentFromLoadingScreen(10);
			}

		/// <summary>
		/// Network failures of the authenticate request end as ServiceFailed, the same as security
		/// errors below.
		/// </summary>
		private void IoErrorHandler(flash.events.IOErrorEvent @event)
			{
			FaultHandler(new FaultEvent("BigBrother.ServiceFailed", false, true));
			}

		private void SecurityErrorHandler(flash.events.SecurityErrorEvent @event)
			{
			FaultHandler(new FaultEvent("BigBrother.ServiceFailed", false, true));
		}

		/// <summary>
		/// Result handler for every remote call, polls included. Server responses are split by
		/// payload into poll batches, the enter-world answer, retry requests and anything else,
		/// which goes straight to HandleServerResponse. A client-initialization answer either
		/// continues start-up with ENTERING_WORLD or reports why the server refused the client.
		/// </summary>
		public virtual void ResultHandler(mx.rpc.events.ResultEvent @event)
		{
			if (@event.result is ServerResponseVO)
			{
				ServerResponseVO response = @event.result as ServerResponseVO;
				
				if (response == null)
				{
					Alert.show("Server Response is null!", "Error");
				}

				// A poll result clears the in-flight flag. If faults had marked the connection
				// lost, this first success clears that flag and the fault count, stops the
				// reconnect timer and asks for a full component resync, because updates may have
				// been missed.
				if (response.data is LongPollingUpdateVO)
				{
					mLongPollingRequestActive = false;
					if (mConnectionLost)
					{
						mConnectionLost = false;
						mConnectionLostCount = 0;
						mLongPollingReconnectTimer.reset();
						reinitializeComponentController(true);
					}
					mSuccessfulLongPollingTicks++;
					mLastSuccessfulLongPollingTimestamp = getTimer();
					com.alvoria.anno.communication.LongPollingUpdateVO updates = response.data as LongPollingUpdateVO;
	
					// Job id 0 carries no job information. A nonzero id that differs from a known
					// one refetches the zone and drops this batch. The method then returns before
					// the try block, so no next poll is scheduled from here.
					if (updates.jobId != 0)
					{
						if (mJobId != -1 && updates.jobId != mJobId)
						{
							mZoneInitialized = false;
							mJobId = updates.jobId;
							sendMessage(COMMAND.GET_ZONE_DATA, new GetZoneMessageVO());
							return;
						}
						else
						{
							mJobId = updates.jobId;
						}
					}

					// The finally block schedules the next poll even when handling one batched
					// response throws, so a single bad response does not end the polling loop.
					try
					{
						foreach (com.alvoria.anno.communication.ServerResponseVO responseVO in updates.responses)
						{
							HandleServerResponse(responseVO);
						}
					}
					finally
					{
						enqueueLongPolling();
					}
				}
				else if ( response.data is com.alvoria.anno.communication.EnterWorldVO )
				{
					// The zone's components take their definitions from the game settings while
					// they are read, so the settings are read first.
					Parse.parseGameSettings(FilenameUtil.findHashMapping(GfxResource.gfxFolder() + @global.gameSettingsFilename), e => {
						//start normal data request
						sendMessage(COMMAND.GET_ZONE_DATA, new GetZoneMessageVO());

						Parse.parseGfxSettings(FilenameUtil.findHashMapping(GfxResource.gfxFolder() + "gfx_settings.xml"), new flash.Function(InitZone.gfxSettingsLoadedHandler));
					});
				}
				else if ( response.data is RetryRequestVO )
				{
					// The server asks for a call to be repeated; it is resent with the zone and
					// island ids stored in the original call.
					RetryRequestVO retry = response.data as RetryRequestVO;
					ServerCallVO request = retry.request;
					sendMessageWithDifferentPlayerIdAndDifferentIslandId(request.type, request.currentZoneId, request.currentIslandId, request.data);
				}
				else
				{
					HandleServerResponse(response);
				}
			}
			else if (@event.result is ClientInitializationResponse)
			{
				ClientInitializationResponse clientInitResponse = @event.result as ClientInitializationResponse;
				if (clientInitResponse.success == true)
				{
					// The timeout is stored for the watchdog. The next handshake step is
					// ENTERING_WORLD, whose answer arrives in the EnterWorldVO branch above.
					mLongPollingWatchDogTimeOut = clientInitResponse.longPollingWatchDogTimeOut;

					// send more initialization messages
					sendMessage(COMMAND.ENTERING_WORLD, null);
				}
				else
				{
					// When the server sends its own message, it is shown instead of the generic
					// version-mismatch text.
					if (clientInitResponse.errorMessage != null)
					{
						Alert.show(
								"Server recognized error" + clientInitResponse.errorMessage + "."
								, "Server error", 4, null, new flash.Function(handleRefreshClientFunction));
					}
					else
					{
						Alert.show(
								"Your client version seems to be incompatible with the gameserver. Please consider flushing your cache and try again."
								, "Wrong Client Version", 4, null, new flash.Function(handleRefreshClientFunction));
					}
				}
			}
		}

		/// <summary>
		/// Entry point for each single response. A response with a nonempty token and a user id
		/// other than -1 refreshes the stored credentials. SESSION_AUTH is applied at once,
		/// EVENT_ENQUEUED is ignored, UNDEFINED only surfaces an error code, and every other type
		/// is queued.
		/// </summary>
		public virtual void HandleServerResponse(ServerResponseVO response)
		{
			if (response.dsoAuthToken != null && response.dsoAuthUser != -1 && response.dsoAuthToken != "")
			{
				ConnectionManager.GetInstance().dsoAuthToken = response.dsoAuthToken;
				ConnectionManager.GetInstance().dsoAuthUser = response.dsoAuthUser;
			}
			
			if (response.type == COMMAND.SESSION_AUTH)
			{
				// these responses have to be processed immediately, by bypassing the message queues
				receivedMessageFromServer(response);
			}
			else if (response.type == COMMAND.EVENT_ENQUEUED)
			{
				//no event has been enqueued, just ignore it
			}
			else if (response.type == COMMAND.UNDEFINED)
			{
				if (response.data != null && response.data is ServerActionResultVO)
				{
					ServerActionResultVO result = response.data as ServerActionResultVO;
					if (result.errorCode != null)
					{
						handleMessageErrorCode(response);
					}
				}
			}
			else
			{
				// For island answers the component-controller version is raised at once, before
				// the response is queued. When handleUpdateMessage later meets this same result,
				// its version is no longer greater, so the update part is skipped there.
				if (response.data != null && response.data is ServerActionResultVO && (response.data as ServerActionResultVO).data is CommandGetIslandMessage)
				{
					ServerActionResultVO result = response.data as ServerActionResultVO;

					int incomingCCVersion = result.updateMessage.ccVersion;
					if (incomingCCVersion > mComponentControllerVersion)
					{
						mComponentControllerVersion = incomingCCVersion;
					}
				}

				// The general interface has two response buffers. A response goes to the first
				// unless its read flag is set, otherwise to the second; when both are flagged, the
				// response is not stored and a message box reports the error.
				if (!mGeneralInterface.mLastServerResponseRead)
				{
					mGeneralInterface.mLastServerResponse.push(response);
				}
				else if (!mGeneralInterface.mLastServerResponseIIRead)
				{
					mGeneralInterface.mLastServerResponseII.push(response);
				}
				else
				{
					Misc.MessageBox("Server Response Error!");
				}
			}
		}

		/// <summary>
		/// Poll fault path; each fault increments the count and marks the connection lost. Past
		/// mLongPollingMaxReconnect the reconnect timer stops and the user is asked to reload; with
		/// the limit at 10, the eleventh consecutive fault ends retrying. Otherwise the reconnect
		/// panel is shown on the first fault and updated afterwards. Unless updates are disabled,
		/// the poll timer is reset and the reconnect timer started, so reconnectLongPolling issues
		/// the retry.
		/// </summary>
		public virtual void LongPollingFaultHandler(mx.rpc.events.FaultEvent @event)
		{
			mLongPollingRequestActive = false;

			mConnectionLostCount++;

			if (mConnectionLostCount > mLongPollingMaxReconnect)
			{
				mLongPollingReconnectTimer.stop();
				ZoneProxy.getInstance().hideReconnectPanel();
				Alert.show( "Connection lost to the gameserver. Please click ok to reload the game.", "Connection Lost", 4, null, new flash.Function(handleRefreshClientFunction));
			}
			else
			{
				if (!mConnectionLost)
				{
					mConnectionLost = true;
					ZoneProxy.getInstance().showReconnectPanel(mConnectionLostCount, mLongPollingMaxReconnect);
				}
				else
				{
					ZoneProxy.getInstance().updateReconnectPanel(mConnectionLostCount, mLongPollingMaxReconnect);
				}

				if (!@global.ui.mDisableUpdatesMessages)
				{
					mLongPollingTimer.reset();
					mLongPollingReconnectTimer.start();
				}
			}
		}
		
		/// <summary>
		/// Schedules the next poll 100 ms out unless updates have been disabled, which the session
		/// and lock error branches do before showing their alert.
		/// </summary>
		private void enqueueLongPolling()
		{
			if (!@global.ui.mDisableUpdatesMessages)
			{
				mLongPollingTimer.start();
			}
		}

		/// <summary>
		/// Close handler that reloads the hosting page through a JavaScript navigation in the same
		/// window.
		/// </summary>
		public static void handleRefreshClient(mx.events.CloseEvent _event = null)
		{
			navigateToURL(new URLRequest("javascript:location.reload(true)"),"_self");
		}

		/// <summary>
		/// Sends a command for the authenticated user on the visible island. Under BigBrother
		/// routing, the recorded server is reused only when the logged-in player is the
		/// authenticated user and a server name exists. Otherwise a BigBrotherMessage is created
		/// for the call, and this method does nothing more. Without BigBrother, the endpoint is the
		/// BigBrother URL with /amf appended.
		/// </summary>
		public virtual void sendMessage(COMMAND _com, VODynamicType _object)
		{
			string serverName;

			if (CustomPreloader.USE_BIG_BROTHER)
			{
				if (@global.ui.mPlayerVO.playerID != ConnectionManager.GetInstance().dsoAuthUser || @global.ui.mClientMessages.mLastResultServerName == string.Empty)
				{
					new BigBrotherMessage(_com, ConnectionManager.GetInstance().dsoAuthUser, @global.ui.mVisibleIslandId, _object);
					return;
				}
				else
				{
					serverName = mLastResultServerName;
				}
			}
			else
			{
				serverName = CustomPreloader.BIG_BROTHER_URL + "/amf";
			}
			SendMessagetoServerII(_com, ConnectionManager.GetInstance().dsoAuthUser, @global.ui.mVisibleIslandId, _object, serverName);
		}

		/// <summary>
		/// Same routing as sendMessage, but for a given player id and with island id -1.
		/// </summary>
		public virtual void sendMessageWithDifferentPlayerId(COMMAND _com, int _playerId, VODynamicType _object)
		{
			string serverName;

			if (CustomPreloader.USE_BIG_BROTHER)
			{
				if (@global.ui.mPlayerVO.playerID != _playerId || @global.ui.mClientMessages.mLastResultServerName == string.Empty)
				{
					new BigBrotherMessage(_com, _playerId, -1, _object);
					return;
				}
				else
				{
					serverName = mLastResultServerName;
				}
			}
			else
			{
				serverName = CustomPreloader.BIG_BROTHER_URL + "/amf";
			}
			SendMessagetoServerII(_com, _playerId, -1, _object, serverName);
		}

		/// <summary>
		/// Same routing with both ids given; RetryRequestVO answers are resent through here.
		/// </summary>
		public virtual void sendMessageWithDifferentPlayerIdAndDifferentIslandId(COMMAND _com, int _playerId, int _islandId, VODynamicType _object)
		{
			string serverName;

			if (CustomPreloader.USE_BIG_BROTHER)
			{
				if (@global.ui.mPlayerVO.playerID != _playerId || @global.ui.mClientMessages.mLastResultServerName == string.Empty)
				{
					new BigBrotherMessage(_com, _playerId, _islandId, _object);
					return;
				}
				else
				{
					serverName = mLastResultServerName;
				}
			}
			else
			{
				serverName = CustomPreloader.BIG_BROTHER_URL + "/amf";
			}
			SendMessagetoServerII(_com, _playerId, _islandId, _object, serverName);
		}

		/// <summary>
		/// Builds the call from the given ids, the stored credentials and the component-controller
		/// version, and records the target server for later sends. While the connection is marked
		/// lost, it returns before any remote call. SESSION_AUTH goes to authenticate, and
		/// PRELOADING_ZONE sends its ClientInitializationMessage, with the zone id as player id, to
		/// clientConnected. Every other command goes to executeServerCall; answers and faults
		/// return to ResultHandler and FaultHandler.
		/// </summary>
		public virtual void SendMessagetoServerII(COMMAND _type, int _zoneID, int _islandID, VODynamicType _object, string serverName )
		{
			// record this player id
			mLoginServerRecognizedPlayerId = _zoneID;
			mLastResultServerName = serverName;

			ServerCallVO call = new ServerCallVO();
			call.type = _type;
			call.data = _object;
			call.currentZoneId = _zoneID;
			call.currentIslandId = _islandID;
			call.dsoAuthToken = ConnectionManager.GetInstance().dsoAuthToken;
			call.dsoAuthUser = ConnectionManager.GetInstance().dsoAuthUser;
			call.ccVersion = mComponentControllerVersion;

			if (mConnectionLost)
			{
				return;
			}

			if (CustomPreloader.USE_EXTERNAL_SERVER)
			{
				ConnectionManager.GetInstance().CreateServices(serverName);

				RemoteObject remoteService = ConnectionManager.GetInstance().mRemoteService;
				
				AsyncToken token = null;
				if (_type == COMMAND.SESSION_AUTH)
				{
					token = remoteService.authenticate(call, null);
				}
				else if (_type == COMMAND.PRELOADING_ZONE)
				{
					ClientInitializationMessage initMessage = _object as ClientInitializationMessage;
					initMessage.playerId = _zoneID;
					InitZone.increasePercentFromLoadingScreen(10);

					token = remoteService.clientConnected(initMessage, null);

					InitZone.increasePercentFromLoadingScreen(10);
				}
				else
				{
					token = remoteService.executeServerCall(call, null);
				}
				
				token.addResponder(new mx.rpc.Responder(new Action<ResultEvent>(ResultHandler), new Action<FaultEvent>(FaultHandler)));
			}
			
			// This check runs after the call has been issued. A GET_ZONE_DATA sent while the zone
			// is marked initialized throws, so the job-change and full-reset paths clear
			// mZoneInitialized before sending.
			if (mZoneInitialized && _type == COMMAND.GET_ZONE_DATA)
			{
				throw new flash.Error("Zone initialization executed twice");
			}
		}

		/// <summary>
		/// Issues one long poll for the authenticated user's own zone, with no island id set.
		/// Unlike SendMessagetoServerII it does not check mConnectionLost, so polling goes on while
		/// ordinary sends are blocked, and its faults go to LongPollingFaultHandler. A responder is
		/// added only when the token has none yet.
		/// </summary>
		public virtual void requestLongPolling(COMMAND _type, VODynamicType _object, string serverName )
		{
			// record this player id
			mLoginServerRecognizedPlayerId = ConnectionManager.GetInstance().dsoAuthUser;
			mLastResultServerName = serverName;

			ServerCallVO call = new ServerCallVO();
			call.type = _type;
			call.data = _object;
			call.currentZoneId = ConnectionManager.GetInstance().dsoAuthUser;
			call.dsoAuthToken = ConnectionManager.GetInstance().dsoAuthToken;
			call.dsoAuthUser = ConnectionManager.GetInstance().dsoAuthUser;
			call.ccVersion = mComponentControllerVersion;
			
			if (CustomPreloader.USE_EXTERNAL_SERVER)
			{
				ConnectionManager.GetInstance().CreateServices(serverName);

				RemoteObject remoteService = ConnectionManager.GetInstance().mRemoteService;

				AsyncToken token = remoteService.executeLongPolling(call, null);
				if (!token.hasResponder())
				{
	            	token.addResponder(new mx.rpc.Responder(new Action<ResultEvent>(ResultHandler), new Action<FaultEvent>(LongPollingFaultHandler)));
				}
			}
		}

		/// <summary>
		/// Dispatches one server-pushed notification by messageType to the matching controller,
		/// proxy or facade notification; unlisted types are ignored. Several branches compare the
		/// notification's zone and island with the visible ones, so changes meant for other places
		/// are skipped.
		/// </summary>
		public virtual void handleUserMessage( ServerMessageVO msg )
		{
			if (msg.messageType == ServerToClientNotification.VISITED_ZONE_IDLE)
			{
				// Idle visit: the client goes home and remembers why, so initIslandDataIntern
				// shows the inactivity advisor once the home island is loaded.
				ZoneProxy.returnHome();
				@global.ui.mForcedReturnHome = true;
			}
			else if (msg.messageType == ServerToClientNotification.PLAYER_VISIT_ERROR)
			{
				ZoneProxy.switchToIsland(1);
			}
			else if (msg.messageType == ServerToClientNotification.ISLAND_INVALID)
			{
				AbandonIslandMessageVO abandonIsland = msg.data as AbandonIslandMessageVO;
				// The client moves to island 1 only when the abandoned island is the one on
				// screen.
				if (abandonIsland.islandId == @global.ui.mVisibleIslandId && abandonIsland.zoneId == @global.ui.mVisibleZoneId)
				{
					ZoneProxy.switchToIsland(1);
				}
			}
			else if (msg.messageType == ServerToClientNotification.UPDATE_BLOCKING_GRID)
			{
				checkFieldTypeChange(msg.data as com.alvoria.anno.island.FieldTypeChangeVO);
			}
			else if (msg.messageType == ServerToClientNotification.PLAYER_GUILD)
			{
				GuildProxy.getInstance().setPlayerGuild(msg.data as ClientGuildVO);
			}
			else if (msg.messageType == ServerToClientNotification.PLAYER_GUILD_MEMBER)
			{
				updateGuildMemberList(msg.data as UpdateClientGuildMember);
			}
			else if (msg.messageType == ServerToClientNotification.NEW_TRADE_LIST)
			{
				TradeController.updateTradeList(msg.data as TradeListVO);
			}
			else if (msg.messageType == ServerToClientNotification.NEW_OWN_TRADE_LIST)
			{
				TradeController.updateOwnTradeList(msg.data as TradeListOwnVO);
			}
			else if (msg.messageType == ServerToClientNotification.ALERT_MSG)
			{
				ServerToClientNotificationAlertVO alert = msg.data as ServerToClientNotificationAlertVO;
				Alert.show(alert.msg, alert.title);
			}
			else if (msg.messageType == ServerToClientNotification.ONSCREEN_MSG)
			{
				ServerToClientNotificationOnscreenVO onscreenMessage = msg.data as ServerToClientNotificationOnscreenVO;
				string text = onscreenMessage.msg;
				if (onscreenMessage.localizable)
				{
					// A localizable message is a key followed by pipe-separated parameters. For
					// "KEY|90" the key is KEY and the parameters are ["90"]. With messageType 1
					// the first parameter counts as seconds, so 90 is formatted as a duration of
					// 90000 ms.
					flash.Array textParameters = flash.String.split(onscreenMessage.msg, "|");
					text = flash.Object.@string(textParameters[0]);
					textParameters = textParameters.splice(1, uint.MaxValue);
					if (onscreenMessage.messageType == 1)
					{
						textParameters[0] = LocaManager.getInstance().formatDuration(flash.Object.@int(textParameters[0]) * 1000, 0);
					}
					text = LocaManager.getInstance().getText("ONS", text, textParameters);
				}
				// OnMap text is drawn on the map by the font renderer; other styles go through the
				// facade as an OnScreenMessageGVO.
				if (onscreenMessage.style == OnscreenNotificationStyle.OnMap)
				{
					FontRenderer.writeOnscreen(text, onscreenMessage.color, onscreenMessage.delay, onscreenMessage.topInPercent, onscreenMessage.fontSize);
				}
				else
				{
                    ApplicationFacade.getInstance().sendNotification("showOnScreenMessage", new OnScreenMessageGVO(text, onscreenMessage.delay, onscreenMessage.topInPercent, onscreenMessage.color, onscreenMessage.fontSize));
				}
			}
			else if (msg.messageType == ServerToClientNotification.ZONE_LAYOUT)
			{
                ApplicationFacade.getInstance().sendNotification("ZoneLayout", msg.data);
			}
			else if (msg.messageType == ServerToClientNotification.SEND_TRANSPORTER)
			{
				SendTransporterMessageVO sendTransporterMessage = msg.data as SendTransporterMessageVO;
				// A transporter is created only when both its zone and its island are the visible
				// ones.
				if (sendTransporterMessage.zoneId == @global.ui.mVisibleZoneId)
				{
					if (sendTransporterMessage.islandId == @global.ui.mVisibleIslandId)
					{
						TransporterVO newTransporter = sendTransporterMessage.transporter;
						mGeneralInterface.mTransporterController.createTransporter(newTransporter);
					}
				}
			}
			else if (msg.messageType == ServerToClientNotification.AVATAR_CHANGE)
			{
				AvatarVO avatarVO = mGeneralInterface.mComponentController_Zone.getFirstComponentData(ComponentTypes.AVATAR) as AvatarVO;
				ApplicationFacade.sendNotification("AvatarCreationComplete", avatarVO, null);
			}
			else if (msg.messageType == ServerToClientNotification.UPDATE_GOODS_CONTAINER_FOR_ISLAND)
			{
				GoodsContainerForIslandNotificationVO containerForNotification = msg.data as GoodsContainerForIslandNotificationVO;
				// The container is cached per island id in the ui's container map before listeners
				// are told.
				@global.ui.mGoodsContainerMap[containerForNotification.islandId] = containerForNotification.container;
				ApplicationFacade.sendNotification("IslandContainerUpdated", containerForNotification, null);
			}
			else if (msg.messageType == ServerToClientNotification.ITEM_APPLIED_ON_NPC_BUILDING)
			{
				// The aura is shown only when the visible zone id is negative.
				if (@global.ui.mVisibleZoneId < 0)
				{
					// Show aura
					IntegerVO npcBuildingId = msg.data as IntegerVO;
					BuildingController.markBuildingAsBuffed(npcBuildingId.value);
				}
			}
			else if (msg.messageType == ServerToClientNotification.DYNAMICADVISOR_TRIGGER_SOLVED)
			{
				StringVO advisorAction = msg.data as StringVO;
				AdvisorManager.startAdvisor(advisorAction.value, false);
			}
			else if (msg.messageType == ServerToClientNotification.NOT_ENOUGH_SHIP_POINT)
			{
				GameMediator.showAdvisor("NotEnoughShipPointsTitle", "NotEnoughShipPointsText", 4);
			}
			else if (msg.messageType == ServerToClientNotification.STORAGE_FULL)
			{
				GameMediator.showAdvisor("ItemApplianceStorageFullTitel", "ItemApplianceStorageFullMsg", 4);
			}
			else if (msg.messageType == ServerToClientNotification.GOODS_FLY_UP)
			{
				@global.ui.mFloatingElementManager.showFlyout(msg.data as GoodsFlyUpNotificationVO);
			}
			else if (msg.messageType == ServerToClientNotification.GOODS_FLYOUT)
			{
				flyoutItems(msg.data as ItemsFlyoutNotificationVO);
			}
			else if (msg.messageType == ServerToClientNotification.QUEST_FLYOUT)
			{
				flyoutQuest(msg.data as QuestFlyoutNotificationVO);
			}
			else if (msg.messageType == ServerToClientNotification.BUILD_BUILDING_RESULT)
			{
				ChangeBuildingResultVO changeBuildingResult = msg.data as ChangeBuildingResultVO;
				handleBuildBuildingResult(changeBuildingResult);
			}
			else if (msg.messageType == ServerToClientNotification.CHANGE_ISLAND)
			{
				executeChangeIslandData(msg.data as CommandChangeIslandMessage );
			}
			else if (msg.messageType == ServerToClientNotification.HAUNTED_HOUSE_ANIMATION)
			{
				BuildingVO hhBuilding = msg.data as BuildingVO;
				mGeneralInterface.mGoSetListAnimationManager.addAnimationGOSetToGridPos(hhBuilding.gridPos, "HauntedHouseGhosts");
			}
			else if (msg.messageType == ServerToClientNotification.SHOW_ON_SCREEN_CHAPTER_TEXT)
			{
				ShowOnScreenChapterTextVO levelMessage = msg.data as ShowOnScreenChapterTextVO;
				DynamicAdvisorProxy.getInstance().showOnScreenChapterText(levelMessage.textLabel, levelMessage.durationInMS);
			}
			else if (msg.messageType == ServerToClientNotification.SHIP_CREATED)
			{
				IntegerVO shipEntityId = msg.data as IntegerVO;
				ShipSlotVO slotVO = @global.ui.mComponentController.getComponentDataForEntityNr(shipEntityId.value) as ShipSlotVO;
				// Centres the view on the new ship as slot position plus map offset minus half of
				// the remaining scroll range. With positionX 400, minX 100, scrollPosXMax 1000 and
				// scrollPosX 200, x is 400 + 100 - 400 = 100.
				if (slotVO != null)
				{
					int x = flash.Object.@int( slotVO.positionX + @global.ui.mIsoDataMap.mMapPos.minX - 0.5 * (@global.ui.mZoom.mScrollPosXMax - @global.ui.mZoom.mScrollPosX ));
					int y = flash.Object.@int( slotVO.positionY + @global.ui.mIsoDataMap.mMapPos.minY - 0.5 * (@global.ui.mZoom.mScrollPosYMax - @global.ui.mZoom.mScrollPosY ));
					@global.ui.scrollTo(x, y, 0);
				}
			}
			else if (msg.messageType == ServerToClientNotification.ICON_STREAM_ORDER)
			{
				IconStreamingController.streamSet(msg.data as ClientIconStreamingSetVO);
			}
		}

		/// <summary>
		/// Plays the reward fly-out from the quest's source. A source island id below 0 means a
		/// zone component, found in the zone controller. A source on the visible island of the
		/// player's own zone is found in the island controller. Any other source, a missing quest
		/// or a missing component returns without effect. Buildings use their street grid position
		/// shifted by the map offset, ships their current sprite position, and both are converted
		/// to scroll coordinates.
		/// </summary>
		private void flyoutQuest( QuestFlyoutNotificationVO msg )
		{
			RunningQuestVO questVO = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(msg.questEntityId) as RunningQuestVO;
			if (questVO == null)
			{
				return;
			}

			ComponentVO compData = null; 
			
			if ( msg.sourceIslandId < 0 )
			{
				compData = @global.ui.mComponentController_Zone.getComponentDataForEntityNr(msg.sourceEntityId);
	   		}
	   		else if ( ( msg.sourceIslandId == @global.ui.mVisibleIslandId )
	   				&& ( @global.ui.mVisibleZoneId == @global.ui.mPlayerVO.playerID ) )
	   		{
				compData = @global.ui.mComponentController.getComponentDataForEntityNr(msg.sourceEntityId);
			}

	   		if ( compData == null )
	   		{
	   			return;
	   		}

	   		PosInt position = new PosInt(); 
	   		
	   		if ( compData is BuildingVO )
	   		{
	   			BuildingVO building = compData as BuildingVO;
				position = Calculations.getPixelPosFromStreetGridPos(building.gridPos);
				position.x += @global.ui.mIsoDataMap.mMapPos.minX;
				position.y += @global.ui.mIsoDataMap.mMapPos.minY;
				@global.ui.mZoom.calculateScrollPos(ref position);
	   		}
			else if ( compData is ShipVO )
			{
				com.alvoria.anno.go.Ship ship = @global.ui.mShipController.getFlashShip(compData as ShipVO);
				if (ship == null)
				{
					return;
				}
				position = new PosInt();
				position.x = ship.mPositionX;
				position.y = ship.mPositionY;
				@global.ui.mZoom.calculateScrollPos(ref position);
			}
			else
			{
				return;
			}
			
			QuestFlyOutReward questFlyOutReward = new QuestFlyOutReward();
			
			questFlyOutReward.display.x = position.x;
			questFlyOutReward.display.y = position.y;
			
			FlyoutManager.flyRewards(new flash.Vector<IFlyOutReward>(new flash.Array() { questFlyOutReward }));
		}

		private void flyoutItems( ItemsFlyoutNotificationVO msg )
		{
			
		}

		/// <summary>
		/// Applies the component delta of one result. Null results or updates, and any update whose
		/// version is not above the current one, are dropped: with a current version of 12, version
		/// 12 is dropped and 13 is applied and stored. Zone-and-island results only advance the
		/// version; initZoneData loads their components in full.
		/// </summary>
		public virtual void handleUpdateMessage( ServerActionResultVO _result, COMMAND _command )
		{
			if (_result == null)
			{
				return;
			}

			ComponentControllerUpdateMessage updateMessage = _result.updateMessage;
			if (updateMessage == null)
			{
				return;
			}

			if (mComponentControllerVersion >= updateMessage.ccVersion)
			{
				return;
			}
			else
			{
				mComponentControllerVersion = updateMessage.ccVersion;
			}

			if (_result.data is CommandGetZoneAndIslandMessage)
			{
				return;
			}

			// We have to inform the mGameLogicController that we are up-to-date
			mGeneralInterface.mGameLogicController.updateReceived();

			// The own zone and a visited zone keep separate game clocks.
			if (updateMessage.zoneID == @global.ui.mPlayerVO.playerID)
			{
				@global.ui.setGameTime(updateMessage.serverTime);
			}
			else
			{
				@global.ui.setGameTimeFriend(updateMessage.serverTime);
			}

			bool updateIsland = false;
			// An islandID of -1 means the update carries no island part. Otherwise island changes
			// apply only when both the visible zone and the visible island match.
			if (updateMessage.islandID != -1)
			{
				updateIsland = (
						@global.ui.mVisibleZoneId == updateMessage.zoneID
								&& @global.ui.mVisibleIslandId == updateMessage.islandID
						);
			}

			flash.Vector<com.alvoria.anno.component.ComponentVO> zoneComponents = updateMessage.modifiedZoneComponents;
			flash.Vector<int> zoneEntitiesToRemove = updateMessage.deletedZoneComponents;
			flash.Vector<com.alvoria.anno.component.ComponentVO> islandComponents = null;
			flash.Vector<int> islandEntitiesToRemove = null;
			if (updateIsland)
			{
				islandComponents = updateMessage.modifiedIslandComponents;
				islandEntitiesToRemove = updateMessage.deletedIslandComponents;
			}

			flash.Vector<ServerMessageVO> messagesIn = updateMessage.serverMessages;
			// Removals come first, with their type-removal notifications, then modified
			// components, then component events, then pushed messages, so message handlers see the
			// new state. Zone data is always applied; island data only when updateIsland is true.
			foreach (int entityNr in zoneEntitiesToRemove)
			{
				mGeneralInterface.mComponentController_Zone.removeEntityNr(true, entityNr, "zone");
			}
			mGeneralInterface.mComponentController_Zone.fireOnComponentTypeRemoveMessages(true);

			if (updateIsland)
			{
				foreach (int islandEntityNr in islandEntitiesToRemove)
				{
					mGeneralInterface.mComponentController.removeEntityNr(false, islandEntityNr, "island");
				}
				mGeneralInterface.mComponentController.fireOnComponentTypeRemoveMessages(false);
			}

			mGeneralInterface.mComponentController_Zone.updateComponentListFromComponentDataList(zoneComponents, "zone");
			if (updateIsland)
			{
				mGeneralInterface.mComponentController.updateComponentListFromComponentDataList(islandComponents, "island");
			}

			mGeneralInterface.mComponentEventExecutor.executeEvents(true, zoneComponents, _command);
			if (updateIsland)
			{
				mGeneralInterface.mComponentEventExecutor.executeEvents(false, islandComponents, _command);
			}

			foreach (ServerMessageVO msg in messagesIn)
			{
				handleUserMessage(msg);
			}

            	// Keep the cost indicator updated, if necessary
            	if (mGeneralInterface.mCurrentCursor != null && mGeneralInterface.mCurrentCursor.getCursorGoObject() != null)
            	{
				// The affordability of the building on the cursor is recomputed, since this update
				// may have changed goods.
				com.alvoria.anno.go.GO cursorObject = mGeneralInterface.mCurrentCursor.getCursorGoObject();
				if ( cursorObject is com.alvoria.anno.go.Building)
				{
					com.alvoria.anno.go.Building building = cursorObject as com.alvoria.anno.go.Building;
					building.mIsAffordable = ZoneProxy.getInstance().isBuildingAffordable(building.getMetaName());
				}
            	}
		}

		/// <summary>
		/// Turns a server error code into a client reaction. VISIT_PLAYER failures, other than an
		/// ongoing zone initialization, refresh the zone views and show an advisor keyed by command
		/// and error name. In every other case the preloading screen is hidden first.
		/// </summary>
		public virtual void handleMessageErrorCode(ServerResponseVO _response)
		{
			ServerActionResultVO result = _response.data as ServerActionResultVO;

			if (_response.type == COMMAND.VISIT_PLAYER && result.errorCode != ErrorCodes.PLAYER_VISIT_ZONE_INITIALIZING_ONGOING)
			{
				ApplicationFacade.sendNotification("AnnoGetZone", null, null);
				ApplicationFacade.sendNotification("IslandSwitched", null, null);
				GameMediator.forceAdvisor(_response.type.toString(), result.errorCode.name, 4);
			}
			else
			{
				CustomPreloader.setPreloadingScreenInvisible();

				ErrorCodes errorCode = result.errorCode;
				if (errorCode == ErrorCodes.PLAYER_VISIT_ZONE_INITIALIZING_ONGOING)
				{
					// The visited zone is still starting, so CONTINUE_VISIT_PLAYER is sent after
					// five seconds; reset restarts the wait if it was already counting.
					mContinueVisitPlayerTimer.reset();
					mContinueVisitPlayerTimer.start();
				}
				else if (errorCode == ErrorCodes.MOVE_BUILDING_NOT_FOUND || errorCode == ErrorCodes.MOVE_BUILDING_NOT_MOVEABLE)
				{
					@global.ui.mMapMarkerManager.removeMoveGhostBuilding();
				}
				else if (errorCode == ErrorCodes.RELOAD_ISLAND)
				{
					ZoneProxy.switchToIsland(@global.ui.mVisibleIslandId);
				}
				else if (errorCode == ErrorCodes.SET_STREET_INVALID_PATH || errorCode == ErrorCodes.SET_STREET_OUTSIDE_MAP || errorCode == ErrorCodes.SET_STREET_SECTOR_NOT_EXPLORED
					|| errorCode == ErrorCodes.SET_STREET_INVALID_STREET_DEFINITION || errorCode == ErrorCodes.SET_STREET_NOT_ENOUGH_GOODS)
				{
					// Street errors redraw the streets from the island's street list component
					// when one exists.
					ComponentVO streetList = mGeneralInterface.mComponentController.getFirstComponentData(ComponentTypes.STREET_LIST);
					if (streetList != null)
					{
						mGeneralInterface.mStreetController.fixStreetFromStreetList(streetList as StreetListVO);
					}
				}
				else if (errorCode == ErrorCodes.ZONE_IS_LOCK)
				{
					// Terminal session errors disable updates so no poll is re-enqueued, and mark
					// the connection lost so no further call is sent. Closing the alert broadcasts
					// TEARDOWN. The next five branches repeat this with their own localized texts.
					@global.ui.mDisableUpdatesMessages = true;
					mConnectionLost = true;
					string zoneLockedText = LocaManager.getInstance().getText("LAB", "ZoneLockedMsg");
					string zoneLockedTitle = LocaManager.getInstance().getText("LAB", "ZoneLockedTitle");
					Alert.show(zoneLockedText, zoneLockedTitle, 4, null, new flash.Function(handleRefreshClientFunction));
				}
				else if (errorCode == ErrorCodes.USER_KICKED)
				{
					@global.ui.mDisableUpdatesMessages = true;
					mConnectionLost = true;
					string zoneKickedText = LocaManager.getInstance().getText("LAB", "UserKickedMsg");
					string zoneKickedTitle = LocaManager.getInstance().getText("LAB", "UserKickedTitle");
					Alert.show(zoneKickedText, zoneKickedTitle, 4, null, new flash.Function(handleRefreshClientFunction));
				}
				else if (errorCode == ErrorCodes.USER_BANNED)
				{
					@global.ui.mDisableUpdatesMessages = true;
					mConnectionLost = true;
					string zoneBannedText = LocaManager.getInstance().getText("LAB", "UserBannedMsg");
					string zoneBannedTitle = LocaManager.getInstance().getText("LAB", "UserBannedTitle");
					Alert.show(zoneBannedText, zoneBannedTitle, 4, null, new flash.Function(handleRefreshClientFunction));
				}
				else if (errorCode == ErrorCodes.GAMESERVER_SESSION_ERROR_ILLEGAL_USERID)
				{
					@global.ui.mDisableUpdatesMessages = true;
					mConnectionLost = true;
					string zoneIllegalUserIdText = LocaManager.getInstance().getText("LAB", "IllegalUserIdMsg");
					string zoneIllegalUserIdTitle = LocaManager.getInstance().getText("LAB", "IllegalUserIdTitle");
					Alert.show(zoneIllegalUserIdText, zoneIllegalUserIdTitle, 4, null, new flash.Function(handleRefreshClientFunction));
				}
				else if (errorCode == ErrorCodes.GAMESERVER_SESSION_ERROR_ILLEGAL_SESSIONID)
				{
					@global.ui.mDisableUpdatesMessages = true;
					mConnectionLost = true;
					string zoneIllegalSessionIdText = LocaManager.getInstance().getText("LAB", "IllegalSessionIdMsg");
					string zoneIllegalSessionIdTitle = LocaManager.getInstance().getText("LAB", "IllegalSessionIdTitle");
					Alert.show(zoneIllegalSessionIdText, zoneIllegalSessionIdTitle, 4, null, new flash.Function(handleRefreshClientFunction));
				}
				else if (errorCode == ErrorCodes.GAMESERVER_SESSION_ERROR_OUTDATED_SESSIONID)
				{
					@global.ui.mDisableUpdatesMessages = true;
					mConnectionLost = true;
					string zoneOutdatedSessionIdText = LocaManager.getInstance().getText("LAB", "OutdatedSessionIdMsg");
					string zoneOutdatedSessionIdTitle = LocaManager.getInstance().getText("LAB", "OutdatedSessionIdTitle");
					Alert.show(zoneOutdatedSessionIdText, zoneOutdatedSessionIdTitle, 4, null, new flash.Function(handleRefreshClientFunction));
				}
				else if (errorCode == ErrorCodes.GAMESERVER_ZONE_STARTUP_PREVENTED)
				{
					@global.ui.mDisableUpdatesMessages = true;
					mConnectionLost = true;
					string zoneStartupPreventedText = LocaManager.getInstance().getText("LAB", "ZoneStartupPreventedMsg");
					string zoneStartupPreventedTitle = LocaManager.getInstance().getText("LAB", "ZoneStartupPreventedTitle");
					Alert.show(zoneStartupPreventedText, zoneStartupPreventedTitle, 4, null, new flash.Function(handleRefreshClientFunction));
				}
				else if (errorCode == ErrorCodes.SERVER_ZONE_INIT_FAILED)
				{
					// These two mark the connection lost but leave updates enabled, and use fixed
					// titles instead of localized ones.
					mConnectionLost = true;
					Alert.show("ServerZoneInitFailed", "ServerZoneInitFailed", 4, null, new flash.Function(handleRefreshClientFunction));
				}
				else if (errorCode == ErrorCodes.SERVER_NO_VALID_SESSION)
				{
					mConnectionLost = true;
					Alert.show("ServerNoValidSession", "ServerNoValidSession", 4, null, new flash.Function(handleRefreshClientFunction));
				}
				else if (errorCode == ErrorCodes.SHOP_ITEM_COULD_NOT_AFFORD)
				{
					GameMediator.forceAdvisor("ShopPurchaseCouldNotAffordTitle", "ShopPurchaseCouldNotAffordText", 4);
				}
				else if (errorCode == ErrorCodes.ITEM_APPLIANCE_STORAGE_FULL)
				{
					GameMediator.showAdvisor("ItemApplianceStorageFullTitel", "ItemApplianceStorageFullMsg", 4);
				}
				else if (errorCode == ErrorCodes.LOGIN_REWARD_NO_MISSED_LOGINS || errorCode == ErrorCodes.LOGIN_REWARD_NOT_AVAILABLE)
				{
					//	do nothing, this is only sent to inform the client that the notification did not happen and thus the player has to be unblocked - the player is unblocked always
				}
				else if (errorCode == ErrorCodes.ZONE_CRASH || errorCode == ErrorCodes.USER_RESET)
				{
					// The wait arrives in milliseconds and is shown in whole seconds, so 65432
					// becomes 65.
					double secondsToWait = flash.Math.floor((result.data as LongVO).value / 1000d);
					CustomPreloader.setPreloadingScreenInvisible();
					ZoneProxy.showZoneCrashedPanel(secondsToWait);
				}
				else
				{
					// Unlisted codes show an advisor keyed by the command name and the error name.
					GameMediator.forceAdvisor(_response.type.toString(), result.errorCode.name, 4);
				}
			}
		}

		private void showGenericErrorMessage( COMMAND type, ErrorCodes errorCode )
		{
			Alert.show("Command " + type + " returns " + errorCode, "Server Warning");
		}

		/// <summary>
		/// Loads the player's zone from a combined zone-and-island answer. The zone component list
		/// is rebuilt first, because ZONE_DATA, CLIENT_SETTINGS and PLAYER are read from it right
		/// after. The player and the visible zone and island are set before initZoneUI, which
		/// depends on them. Island parts are passed as null when the answer carries no island.
		/// </summary>
		public virtual void initZoneData( CommandGetZoneAndIslandMessage zoneAndIslandData )
		{
			InitZone.increasePercentFromLoadingScreen(200);
			
			//Init avatar part config data
			AvatarProxy.getInstance().setAvatarPartData(GameSettingsVO.getAvatarCategories(), zoneAndIslandData.avatar, GameSettingsVO.getAvatarCategoryLayerNames());
			
			ApplicationFacade.sendNotification("GamesettingsReceived", null, null);
			InitZone.increasePercentFromLoadingScreen(201);
			
			mGeneralInterface.mComponentController_Zone.createNewComponentListFromComponentList(zoneAndIslandData.components);
	
			ZoneDataVO zoneDataVO = @global.ui.mComponentController_Zone.getFirstComponentData(com.alvoria.anno.components.ComponentTypes.ZONE_DATA) as ZoneDataVO;

			@global.ui.setGameTime(zoneDataVO.serverTicks);
			ZoneProxy.updateClientSettings(mGeneralInterface.mComponentController_Zone.getFirstComponentUsingComponentId(ComponentTypes.CLIENT_SETTINGS) as ClientSettingsVO);
			OptionsProxy.getInstance().updateOptionsFromServer(@global.ui.mClientSettings);
			InitZone.increasePercentFromLoadingScreen(202);
			com.alvoria.anno.component.ComponentVO playerData = mGeneralInterface.mComponentController_Zone.getFirstComponentUsingComponentId(com.alvoria.anno.components.ComponentTypes.PLAYER);
			@global.ui.initCheatsAtZoneStart(playerData as PlayerVO);
			@global.ui.mPlayerVO = playerData as PlayerVO;
			@global.ui.mVisibleZoneId = zoneAndIslandData.island.playerId;
			@global.ui.mVisibleIslandId = zoneAndIslandData.island.islandId;

			GuildProxy.getInstance().setPlayerGuild(zoneAndIslandData.guildVO);

			CommandGetIslandMessage island = zoneAndIslandData.island;
			@global.ui.mForeignZoneInfo = zoneAndIslandData.island.foreignZoneInfo;
			initZoneUI(
					zoneAndIslandData.components,
					island == null ? null : island.components,
					island == null ? null : island.islandVO,
					island == null ? null : island.isoMap
			);
		}

		/// <summary>
		/// Builds the zone-level UI from the freshly loaded zone controller and starts polling. It
		/// marks the zone initialized, schedules the first poll, records the start time and starts
		/// the watchdog. Ships, routes, pending islands, mail, notifications, the island, quests
		/// and achievements, friends, statistics, currencies and the mystery box are then pushed
		/// into proxies or announced. Full component resyncs use it too.
		/// </summary>
		private void initZoneUI(
				flash.Vector<com.alvoria.anno.component.ComponentVO> zoneComponents,
				flash.Vector<com.alvoria.anno.component.ComponentVO> islandComponents,
				com.alvoria.anno.island.IslandVO islandVO,
				com.alvoria.anno.island.IsoMapVO isoMapVO
		)
		{
			ZoneProxy zoneProxy = ZoneProxy.getInstance();
						
			InitZone.increasePercentFromLoadingScreen(300);
			zoneProxy.updateIslandList();
			mZoneInitialized = true;

			//Monitor the incoming updates from the server
			enqueueLongPolling();
			mLastSuccessfulLongPollingTimestamp = getTimer();
			mLongPollingWatchdogTimer.start();
			InitZone.increasePercentFromLoadingScreen(301);
			
			zoneProxy.updateRouteList();
			ApplicationFacade.sendNotification("RouteListChanged", null, null);
			
			InitZone.increasePercentFromLoadingScreen(302);
			
			foreach (com.alvoria.anno.component.ComponentVO zoneComponent in mGeneralInterface.mComponentController_Zone.getComponentDataList( com.alvoria.anno.components.ComponentTypes.SHIP ) )
			{
				@global.ui.mShipController.updateVisualShip( zoneComponent as com.alvoria.anno.ship.ShipVO );
			}
			
			ShipProxy.getInstance().updateShipList(@global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.SHIP));
			zoneProxy.updateRouteList();
			
			InitZone.increasePercentFromLoadingScreen(303);

			zoneProxy.updatePendingIslandList();

			InitZone.increasePercentFromLoadingScreen(304);

			foreach (com.alvoria.anno.component.ComponentVO receivedMailComponent in mGeneralInterface.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.RECEIVED_MAIL))
			{
				MailProxy.getInstance().addMailToInbox(receivedMailComponent as ReceivedMailVO);
			}

			InitZone.increasePercentFromLoadingScreen(305);
			foreach (com.alvoria.anno.component.ComponentVO sentMailComponent in mGeneralInterface.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.SENT_MAIL))
			{
				MailProxy.getInstance().addMailToOutbox(sentMailComponent as SentMailVO);
			}

			InitZone.increasePercentFromLoadingScreen(306);
			foreach (com.alvoria.anno.component.ComponentVO userNotificationComponent in mGeneralInterface.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.USER_NOTIFICATION))
			{
				zoneProxy.addUserNotification( userNotificationComponent as UserNotificationVO );
			}

			InitZone.increasePercentFromLoadingScreen(307);

			if ( islandComponents != null )
			{
				initIslandDataIntern(islandComponents, islandVO, isoMapVO, true);
			}
			InitZone.increasePercentFromLoadingScreen(308);
			
			flash.Vector<com.alvoria.anno.component.ComponentVO> questComponents = mGeneralInterface.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.QUEST);
			// Quests also become user triggers; the list handed to the quest proxy then gains the
			// running achievements and the achievements.
			foreach (RunningQuestVO quest in questComponents)
			{
				UserTriggerController.addUserTrigger(quest);
			}
			questComponents = questComponents.concat(mGeneralInterface.mComponentController_Zone.getComponentDataList(ComponentTypes.RUNNING_ACHIEVEMENT));
			questComponents = questComponents.concat(mGeneralInterface.mComponentController_Zone.getComponentDataList(ComponentTypes.ACHIEVEMENT));
			QuestSystemProxy.getInstance().updateQuestList(questComponents);

			InitZone.increasePercentFromLoadingScreen(309);
			
			InitZone.increasePercentFromLoadingScreen(310);

			ApplicationFacade.sendNotification("GlobalPlayerDataInitialized", @global.ui.mPlayerVO, null);

			InitZone.increasePercentFromLoadingScreen(311);

			ApplicationFacade.sendNotification("AvatarPartListChanged", null, null);

			AvatarVO avatarVO = mGeneralInterface.mComponentController_Zone.getFirstComponentData(ComponentTypes.AVATAR) as AvatarVO;

			// Avatar creation counts as complete only with a gender and at least one avatar item.
			if(avatarVO.gender != null && avatarVO.avatarItemVOs.Length != 0)
			{
				ApplicationFacade.sendNotification("AvatarCreationComplete", avatarVO, null);
			}

			InitZone.increasePercentFromLoadingScreen(312);

			foreach (com.alvoria.anno.component.ComponentVO friendComponent in mGeneralInterface.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.FRIEND))
			{
				ApplicationFacade.sendNotification("friendAddOrUpdate", friendComponent, null);
			}

			InitZone.increasePercentFromLoadingScreen(313);

			EconomicStatisticsVO economicStatsVO = mGeneralInterface.mComponentController_Zone.getFirstComponentData(com.alvoria.anno.components.ComponentTypes.ECONOMIC_STATISTICS) as EconomicStatisticsVO;
			ApplicationFacade.sendNotification("EconomicStatisticsInitialized", economicStatsVO, null);
			InitZone.increasePercentFromLoadingScreen(315);

			GameSettingsVO.initShopContent();

			TechTreeProxy.getInstance().updateLeaves();

			InitZone.increasePercentFromLoadingScreen(330);

			flash.Vector<com.alvoria.anno.component.ComponentVO> genericCurrencyVOs = mGeneralInterface.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.GENERIC_CURRENCY);

			foreach (GenericCurrencyVO genericCurrencyVO in genericCurrencyVOs)
			{
				ApplicationFacade.sendNotification("GenericCurrencyChanged", genericCurrencyVO, null);
			}

			InitZone.increasePercentFromLoadingScreen(331);
			
			
			// for highlighting
			flash.Vector<com.alvoria.anno.component.ComponentVO> achievementVOs = mGeneralInterface.mComponentController_Zone.getComponentDataList(com.alvoria.anno.components.ComponentTypes.ACHIEVEMENT);
			// Names of achievements in the UI category are collected for highlighting; an empty
			// list makes no call.
			flash.Vector<string> ids = new flash.Vector<string>();
			for (int achievementIndex = 0;achievementIndex < achievementVOs.Length;++achievementIndex)
			{
				AchievementVO achievementVO = achievementVOs[achievementIndex] as AchievementVO;
				if (achievementVO.categoryId == GameSettingsVO.ACHIEVEMENT_CATEGORY_UI_VALUE)
				{
					ids.push(achievementVO.name);
				}
			}
			if (ids.Length > 0)
			{
				ExpandingInterfaceManager.update(ids);
			}
			
			
			ComponentVO mysteryBox = mGeneralInterface.mComponentController_Zone.getFirstComponentData(ComponentTypes.MYSTERY_BOX);
			if (mysteryBox != null)
			{
				ApplicationFacade.sendNotification("MysteryBoxOpened", mysteryBox, null);
			}
		}

		/// <summary>
		/// Unwraps a CHANGE_ISLAND answer and applies it the same way as a pushed CHANGE_ISLAND
		/// notification.
		/// </summary>
		public virtual void changeIslandData(ServerResponseVO _response, bool _calledFromInitZone)
		{
			ServerActionResultVO result = _response.data as ServerActionResultVO;

			executeChangeIslandData(result.data as CommandChangeIslandMessage);
		}

		/// <summary>
		/// Refused while advisor blocking is active. Otherwise the island data is saved through
		/// IslandCache, whose return value replaces the message's islandVO, and the island view is
		/// rebuilt without new component data.
		/// </summary>
		private void executeChangeIslandData( CommandChangeIslandMessage _commandChangeIslandMessage )
		{
			if (AdvisorManager.isAdvisorBlockingActive())
			{
				Alert.show("Island could be changes, Advisor blocking is active!", "Error");
				return;
			}
			
			_commandChangeIslandMessage.islandVO = IslandCache.saveCachedZoneData(_commandChangeIslandMessage.islandXmlMapName, _commandChangeIslandMessage.islandVO);
			initIslandDataIntern(null, _commandChangeIslandMessage.islandVO, _commandChangeIslandMessage.isoMap, false);
		}

		/// <summary>
		/// Accepts either an island answer or a zone-and-island answer. A zone answer goes through
		/// initZoneData. An island answer sets the visible zone and island, rebuilds the island
		/// view and sets the own or friend clock. Afterwards the island's landscape filter is
		/// chosen from additionalIslandParameters, and resource streaming for the island starts.
		/// </summary>
		public virtual void initIslandData( ServerResponseVO _response, bool _calledFromInitZone )
		{
			ServerActionResultVO result = _response.data as ServerActionResultVO;
			
			CommandGetIslandMessage islandResp = result.data as CommandGetIslandMessage;
			CommandGetZoneAndIslandMessage zoneResp = null;
			if (islandResp == null)
			{
				zoneResp = result.data as CommandGetZoneAndIslandMessage;
				islandResp = zoneResp.island;
			}

			if(zoneResp != null)
			{
				zoneResp.island.islandVO= IslandCache.saveCachedZoneData(zoneResp.island.islandXmlMapName, zoneResp.island.islandVO);
				initZoneData(zoneResp);
			}
			else
			{
                islandResp.islandVO = IslandCache.saveCachedZoneData(islandResp.islandXmlMapName, islandResp.islandVO);

				@global.ui.mForeignZoneInfo = islandResp.foreignZoneInfo;
				@global.ui.mVisibleZoneId = islandResp.playerId;
				@global.ui.mVisibleIslandId = islandResp.islandId;

				initIslandDataIntern(islandResp.components, islandResp.islandVO, islandResp.isoMap, false);

				if (islandResp.playerId == @global.ui.mPlayerVO.playerID)
				{
					@global.ui.setGameTime(result.updateMessage.serverTime);
				}
				else
				{
					@global.ui.setGameTimeFriend(result.updateMessage.serverTime);
				}
			}
			AdditionalIslandParameters additionalIslandParametersVO = @global.additionalIslandParameters[islandResp.islandXmlMapName] as AdditionalIslandParameters;
			bool filterActivation = false;

			// snowLight and snow select their shader; any other nonempty filter turns filtering on
			// without changing the filter type. If this island has no filter but one was active,
			// it is turned off. Either change refreshes positions and marks the layers dirty.
			if (additionalIslandParametersVO != null && additionalIslandParametersVO.filter != null && additionalIslandParametersVO.filter != "")
			{
				SpriteLibContainer.mApplyFilter = true; //we are in one of the landscape islands, so landscape filters are working
				if (additionalIslandParametersVO.filter == "snowLight")
				{
					SpriteLibContainer.mApplyFilterType = GfxResource.mSnowLightShaderFilter;
				}
				else if (additionalIslandParametersVO.filter == "snow")
				{
					SpriteLibContainer.mApplyFilterType = GfxResource.mSnowShaderFilter;
				}
				@global.ui.mZoom.updatePositions();
				LayeredObjectManager.setDirty();
				filterActivation = true;
			}
			if(!filterActivation && SpriteLibContainer.mApplyFilter)//filter should not be applied or is already active - make sure it is deactivated
			{
				SpriteLibContainer.mApplyFilter = false;
				@global.ui.mZoom.updatePositions();
				LayeredObjectManager.setDirty();
			}
			@global.ui.mStreamController.initIslandLoading(); //start loading all ressources which are not already loaded
		}


		/// <summary>
		/// Rebuilds the visible island. The fake controllers leave the old island and selections
		/// are cleared first. Island components, the island and the fog border are loaded only when
		/// given, so CHANGE_ISLAND passes null components. Zone-wide lists are refreshed only from
		/// zone init. Influences, fog, piers, goods, scroll borders, harbour slots and fog graphics
		/// follow, and a negative visible zone id starts the decorative population and fake
		/// logistics.
		/// </summary>
		public virtual void initIslandDataIntern(
				flash.Vector<com.alvoria.anno.component.ComponentVO> islandComponents,
				com.alvoria.anno.island.IslandVO _islandVO,
				com.alvoria.anno.island.IsoMapVO _isoMapVO,
				bool _calledFromInitZone = false
		)
		{
			@global.ui.mFakeLogisticController.leaveIsland();
			@global.ui.mFakeShipController.leaveIsland();

			mGeneralInterface.unselectBuilding();
			@global.ui.mShipController.setRootBuilding(null);

			InitZone.increasePercentFromLoadingScreen(150);
			ApplicationFacade.sendNotification("AnnoGetZone", null, null);

			InitZone.increasePercentFromLoadingScreen(151);
			if ( islandComponents != null )
			{
				mGeneralInterface.mComponentController.createNewComponentListFromComponentList(islandComponents);
			}

			if ( _islandVO != null )
			{
				mGeneralInterface.mServerZoneController.loadIsland(_islandVO);
			}

			InitZone.increasePercentFromLoadingScreen(152);
			if ( _islandVO != null && _isoMapVO != null )
			{
				mGeneralInterface.mIsoDataMap.calculateFogSelectionBorder(_islandVO, _isoMapVO);
			}

			InitZone.increasePercentFromLoadingScreen(153);
			if ( _calledFromInitZone )
			{
				QuestSystemProxy.getInstance().updateQuestList(mGeneralInterface.mComponentController_Zone.getComponentDataList(ComponentTypes.QUEST));
				ApplicationFacade.sendNotification("RouteListChanged", null, null);
                ZoneProxy.getInstance().updateAdventureIslandList();
                ApplicationFacade.sendNotification("AdventureListChanged", null, null);
			}

			ApplicationFacade.sendNotification("InhabitantsInitialized", mGeneralInterface.mComponentController, null);
			
			InitZone.increasePercentFromLoadingScreen(154);
			mGeneralInterface.mMarkInfluences.initMarkAllInfluencedLandscapes();

			InitZone.increasePercentFromLoadingScreen(155);
			mGeneralInterface.mIsoDataMap.calculateFogBorders();

			InitZone.increasePercentFromLoadingScreen(156);
			PierController.onInitIsland();

			InitZone.increasePercentFromLoadingScreen(157);
			// take the goods creation from Flashdata and insert them into the hash-maps of goods proxy
			if (@global.ui.mVisibleZoneId == @global.ui.mPlayerVO.playerID)
			{
				// Own zone only: top-level goods containers, with parentEntityNr below 1, fill the
				// goods proxy and are cached for the visible island.
				flash.Vector<com.alvoria.anno.component.ComponentVO> goodsContainers = @global.ui.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.GOODS_CONTAINER);
				foreach (com.alvoria.anno.component.ComponentVO goodsContainerComponent in goodsContainers)
				{
					if (goodsContainerComponent.parentEntityNr < 1)
					{
						GoodsProxy.getInstance().updateGoods(goodsContainerComponent as GoodsContainerVO);
						@global.ui.mGoodsContainerMap[@global.ui.mVisibleIslandId] = goodsContainerComponent as GoodsContainerVO;
					}
				}
			}

			GoodsContainerVO infoContainer = GoodsProxy.getInstance().getIslandGoodsContainer();
			ApplicationFacade.sendNotification("GoodsInitialized", infoContainer, null);

			WallyController.islandChange(); // notify Wally about island change
			
			calculateScrollBorders();
			InitZone.increasePercentFromLoadingScreen(158);

			TradeProxy.getInstance().updateHarbourSlotList(mGeneralInterface.mComponentController.getComponentDataList(ComponentTypes.TRADE_CONTAINER));
			DynamicAdvisorProxy.getInstance().islandWasChanged();

			IslandDataVO islandDataVO = @global.ui.mComponentController.getFirstComponentData(ComponentTypes.ISLAND_DATA) as IslandDataVO;
			if(islandDataVO.fogPattern == null || islandDataVO.fogPattern == "")//no fogPattern defined, so just take the default one
			{
				// A missing or empty fog pattern falls back to PatternFog, which is written back
				// into the component.
				islandDataVO.fogPattern = "PatternFog";
			}
			GfxResource.setFogGfx(islandDataVO.fogPattern);

			ZoneProxy.getInstance().updateActualIslandGVO(islandDataVO);

			ZoneProxy.getInstance().updateForeignIslandList();
			ApplicationFacade.sendNotification("IslandSwitched", null, null);
			InitZone.increasePercentFromLoadingScreen(159);
			if (mGeneralInterface.mVisibleZoneId < 0)
			{
				@global.ui.mMapDecorationUnitController.setPopulationAmount(50000);

				@global.ui.mFakeLogisticController.initIsland();
				@global.ui.mFakeShipController.initIsland();
			}
			InitZone.increasePercentFromLoadingScreen(160);

			// A forced return home shows the inactivity advisor once and clears the flag.
			// Otherwise the dynamic advisor is checked and, if an island was loaded, the start
			// zoom is applied.
			if (@global.ui.mForcedReturnHome)
			{
				@global.ui.mForcedReturnHome = false;
				GameMediator.showAdvisor("ReturningHomeDueToInactivityTitle", "ReturningHomeDueToInactivityMsg", 4);
			}
			else
			{
				DynamicAdvisorProxy.getInstance().checkAdvisor();
				if (_islandVO != null)
				{
					mGeneralInterface.zoneSetStartZoom();
				}
			}
		}

		/// <summary>
		/// Computes the scrollable area. The background map fills a rectangle from the map offset,
		/// and the rectangle is then grown to contain each ship slot and the root building, so they
		/// lie inside the scroll borders.
		/// </summary>
		public virtual void calculateScrollBorders()
		{
			Rectangle workingRect = new Rectangle( 0, 0, 0, 0 );

			int xMin = @global.ui.mIsoDataMap.mMapPos.minX;
			int yMin = @global.ui.mIsoDataMap.mMapPos.minY;

			@global.ui.mIsoDataMap.mBackgroundDataMap.calculateScrollBorders( xMin, yMin, workingRect );

			flash.Vector<com.alvoria.anno.component.ComponentVO> siteComponentData = mGeneralInterface.mComponentController.getComponentDataList(com.alvoria.anno.components.ComponentTypes.SHIP_SLOT);
			foreach (com.alvoria.anno.component.ComponentVO siteComponent in siteComponentData)
			{
				ShipSlotVO siteVO = siteComponent as ShipSlotVO;
				extendRect(workingRect, siteVO.positionX + xMin, siteVO.positionY + yMin);
			}

			com.alvoria.anno.go.Building rootBuilding = @global.ui.mShipController.mRootBuilding;
			if (rootBuilding != null)
			{
				extendRect(workingRect, rootBuilding.mX, rootBuilding.mY);
			}

			@global.ui.mZoom.setScrollBorders(workingRect);
		}

		/// <summary>
		/// Grows the rectangle so it contains the point. With left 0, right 100 and x 150, right
		/// becomes 150; x -20 would move left to -20.
		/// </summary>
		public virtual void extendRect( Rectangle _rect, int _xp, int _yp )
		{
			_rect.left = flash.Math.min(_rect.left, _xp);
			_rect.top = flash.Math.min(_rect.top, _yp);
			_rect.right = flash.Math.max(_rect.right, _xp);
			_rect.bottom = flash.Math.max(_rect.bottom, _yp);
		}

		/// <summary>
		/// Applies one answer in order: special payloads, then the component delta through
		/// handleUpdateMessage, then error codes, which end processing, then handling per command.
		/// </summary>
		public virtual void receivedMessageFromServer(ServerResponseVO _response)
		{
			ServerActionResultVO result = _response.data as ServerActionResultVO;

			if(_response.type == COMMAND.GET_ZONE_DATA)
			{
				// The zone is still starting, so GET_ZONE_DATA is retried after the server's wait;
				// retryInSecs 3 gives a single 3000 ms delay, and nothing else runs.
				if(_response.data is ZoneInitializationOngoing)
				{
					ZoneInitializationOngoing zoneInitializationOngoing = _response.data as ZoneInitializationOngoing;
					mRetryGetZoneDataTimer.reset();
					mRetryGetZoneDataTimer.delay = zoneInitializationOngoing.retryInSecs * 1000;
					mRetryGetZoneDataTimer.repeatCount = 1;
					mRetryGetZoneDataTimer.start();

					return;
				}
			}
			else if (result != null && result.data is ReinitializeComponentControllerMessage)
			{
				ReinitializeComponentControllerMessage reinitMsg = result.data as ReinitializeComponentControllerMessage;
				
				// A full resync rebuilds the zone controller and UI as on first load and marks the
				// zone initialized.
				if ( reinitMsg.fullReinitialize )
				{
					mGeneralInterface.mComponentController_Zone.createNewComponentListFromComponentList( reinitMsg.zoneComponents );
					// Normally we assume that we have an initialized zone here
					mZoneInitialized = true;
					initZoneUI( reinitMsg.zoneComponents, reinitMsg.islandComponents, reinitMsg.island, reinitMsg.isoMap );
					ZoneProxy.getInstance().hideReconnectPanel();
				}
				else
				{
					// We have to inform the mGameLogicController that we are up-to-date
					mGeneralInterface.mGameLogicController.updateReceived();

					// handle removed components
					foreach (int zoneEntityNr in reinitMsg.deletedZoneComponentStates)
					{
						mGeneralInterface.mComponentController_Zone.removeEntityNr(true, zoneEntityNr, "zone");
					}
					mGeneralInterface.mComponentController_Zone.fireOnComponentTypeRemoveMessages(true);

					foreach (int islandEntityNr in reinitMsg.deletedIslandComponentStates)
					{
						mGeneralInterface.mComponentController.removeEntityNr(false, islandEntityNr, "island");
					}
					mGeneralInterface.mComponentController.fireOnComponentTypeRemoveMessages(false);

					// Update the remaining components with changes
					{
						// Delta resync: after the deletions, only components that are unknown or
						// whose version differs are applied. Known entity 7 at version 3 is
						// skipped when version 3 arrives and updated when version 4 arrives.
						// Events run only for the applied components.
						ComponentController ownCC = mGeneralInterface.mComponentController_Zone;
						flash.Vector<com.alvoria.anno.component.ComponentVO> updatedZoneComponents = new flash.Vector<com.alvoria.anno.component.ComponentVO>();
						if ( reinitMsg.zoneComponents != null )//should not be null anymore as there will be at least the playerVO
						{
							foreach (com.alvoria.anno.component.ComponentVO zoneComponent in reinitMsg.zoneComponents)
							{
								com.alvoria.anno.component.ComponentVO knownZoneComponent = ownCC.getComponentDataForEntityNr(zoneComponent.entityNr);

								if ( knownZoneComponent == null || knownZoneComponent.version != zoneComponent.version)
								{
									updatedZoneComponents.push( zoneComponent );
								}
							}
						}
						ownCC.updateComponentListFromComponentDataList( updatedZoneComponents, "zone" );

						ownCC = mGeneralInterface.mComponentController;
						flash.Vector<com.alvoria.anno.component.ComponentVO> updatedIslandComponents = new flash.Vector<com.alvoria.anno.component.ComponentVO>();
						if ( reinitMsg.islandComponents != null )
						{
							foreach (com.alvoria.anno.component.ComponentVO islandComponent in reinitMsg.islandComponents)
							{
								com.alvoria.anno.component.ComponentVO knownIslandComponent = ownCC.getComponentDataForEntityNr(islandComponent.entityNr);

								if (knownIslandComponent == null || knownIslandComponent.version != islandComponent.version)
								{
									updatedIslandComponents.push( islandComponent );
								}
							}
						}
						ownCC.updateComponentListFromComponentDataList( updatedIslandComponents, "island" );

						mGeneralInterface.mComponentEventExecutor.executeEvents(true, updatedZoneComponents, _response.type);
						mGeneralInterface.mComponentEventExecutor.executeEvents(false, updatedIslandComponents, _response.type);
					}
				}
			}

			handleUpdateMessage(result, _response.type);

			// Any error code other than NO_ERROR goes to handleMessageErrorCode and stops further
			// processing; the component delta has already been applied by then.
			if (result != null && result.errorCode != null && result.errorCode != ErrorCodes.NO_ERROR)
			{
				handleMessageErrorCode(_response);
				return;
			}

			if (_response.type == COMMAND.GET_SCORING_TABLE)
			{
				LeaderboardController.update(result.data as ClientScoringVO);
			}
			else if (_response.type == COMMAND.FIND_SCORING_POSITION)
			{
				LeaderboardController.updatePosition(result.data as FindScoringPositionAnswerVO);
			}
			else if (_response.type == COMMAND.REFRESH_COMPONENT_CONTROLLER)
			{
				ConnectionTimingStatistic.REINITIALIZE_COMPONENT_CONTROLLER_TIME = getTimer();
				// The server asks for a refresh, and the client answers with its current component
				// states as a partial reinitialization.
				sendMessage(COMMAND.REINITIALIZE_COMPONENT_CONTROLLER, fillComponentControllerStateMessage(false));
			}
			else if (_response.type == COMMAND.REINITIALIZE_COMPONENT_CONTROLLER)
			{
				// Answer to the resync request; it allows a new request and hides the reconnect
				// panel.
				mReinitializeCCOngoing = false;
				ZoneProxy.getInstance().hideReconnectPanel();
			}
			else if (_response.type == COMMAND.GET_ZONE_DATA)
			{
				InitZone.increasePercentFromLoadingScreen(350);
				// Set before initIslandData, so a GET_ZONE_DATA sent after this throws in
				// SendMessagetoServerII.
				mZoneInitialized = true;
				initIslandData(_response, true);
				InitZone.increasePercentFromLoadingScreen(351);
				ZoneProxy.updateClickableBuildings();
				InitZone.increasePercentFromLoadingScreen(352);
				ZoneDataVO zoneDataVO = @global.ui.mComponentController_Zone.getFirstComponentData(ComponentTypes.ZONE_DATA) as ZoneDataVO;
				GuildProxy.getInstance().setPlayerGuildHouseStatus(zoneDataVO.guildHousePresent);
				InitZone.increasePercentFromLoadingScreen(353);
				ApplicationFacade.sendNotification("RefreshInventory", null, null);
			}
			else if (_response.type == COMMAND.GET_GUILD_OVERVIEW)
			{
				GuildOverviewVO overview = result.data as GuildOverviewVO;
				GuildProxy.getInstance().updateGuildList(overview);
			}
			else if (_response.type == COMMAND.RETURN_HOME || _response.type == COMMAND.GET_ISLAND_DATA)
			{
				// The zoom is saved before the island changes.
				mGeneralInterface.saveZoneStartZoom();
				initIslandData(_response, false);
				ZoneProxy.updateClickableBuildings();
				ApplicationFacade.sendNotification("GlobalPlayerDataInitialized", @global.ui.mPlayerVO, null);
				mGeneralInterface.mBuildingController.unselectMultiSelectBuildings();
			}
			else if (_response.type == COMMAND.CHANGE_ISLAND)
			{
				changeIslandData(_response, false);
			}
			else if (_response.type == COMMAND.VISIT_NPC)
			{
				mZoneInitialized = true;
				initIslandData(_response, false);
			}
			else if (_response.type == COMMAND.BUY_BUILDING_UPGRADE)
			{
				IntegerVO buildingEntityId = result.data as IntegerVO;
				if(buildingEntityId != null)
				{
					com.alvoria.anno.go.Building building = BuildingController.getBuildingFromEntityId(buildingEntityId.value);
					if(building != null && building.mBuildingDefinition.panel == "workyardrubypit")
					{
						ApplicationFacade.sendNotification("ProductionChanged", building.getProductionVO(), null);
					}
				}
			}
			else if (_response.type == COMMAND.SESSION_AUTH)
			{
				// The value is pipe-separated session id, user name and password, as in
				// CompleteHandler. Without BigBrother the handshake continues with
				// PRELOADING_ZONE, which carries the user id, client version and session token.
				flash.Array playerArr = flash.String.split((result.data as StringVO).value, "|");
				mChatServerSID_string = flash.Object.@string(playerArr[0]);
				mChatServerUsername_string = flash.Object.@string(playerArr[1]);
				mChatServerPW_string = flash.Object.@string(playerArr[2]);
				flash.Object chatLoginData = new flash.Object();
				chatLoginData.username = mChatServerUsername_string;
				chatLoginData.serverSID = mChatServerSID_string;
				chatLoginData.serverPW = mChatServerPW_string;
				ApplicationFacade.sendNotification("EstablishChatConnection", chatLoginData, null);

				if (CustomPreloader.USE_BIG_BROTHER == false)
				{
					ClientInitializationMessage initMessage = new ClientInitializationMessage();
					initMessage.playerId = ConnectionManager.GetInstance().dsoAuthUser;
					initMessage.version = defines.VERSION_INFO;
					initMessage.sessionId = ConnectionManager.GetInstance().dsoAuthToken;

					@global.ui.mClientMessages.sendMessageWithDifferentPlayerId(COMMAND.PRELOADING_ZONE, initMessage.playerId, initMessage);
				}
			}
			else if (_response.type == COMMAND.ANNO_ERASE_BUILDING)
			{
				checkFieldTypeChange(result.data as com.alvoria.anno.island.FieldTypeChangeVO, true);
			}
			else if (_response.type == COMMAND.ANNO_SET_STREET_END)
			{
				mGeneralInterface.mStreetController.handleSetStreetAfterServerAnswered();
			}
			else if (_response.type == COMMAND.GET_PLAYER_INFO)
			{
				ApplicationFacade.sendNotification("PlayerInfoReceived", (result.data as PlayerInfoVO), null);
			}
			else if (_response.type == COMMAND.COLLECT_GOODS_FROM_OUTPUTSLOT)
			{
				ItemsFlyoutNotificationVO flyout = result.data as ItemsFlyoutNotificationVO;
				// The first description's amount is taken as hard currency, added to the player
				// and shown with the Ruby icon.
				int hardCurrencyAdded = flash.Object.@int(flyout.descriptions[0].getAmount());
				mGeneralInterface.mPlayerVO.hardCurrency += hardCurrencyAdded;
				ItemGVO itemGVO = new ItemGVO(false);
				itemGVO.icon = "Ruby";
				itemGVO.name = "AddGood";
				itemGVO.itemNumber = hardCurrencyAdded;
				ApplicationFacade.sendNotification("GAIN_RESOURCES_FROM_BUILDING", itemGVO, null);
				ApplicationFacade.sendNotification("GlobalPlayerDataChanged", mGeneralInterface.mPlayerVO, null);
			}
		}

		private void sendGetZoneData(flash.events.TimerEvent e)
		{
			sendMessage(COMMAND.GET_ZONE_DATA, new GetZoneMessageVO());
		}

		private void sendContinueVisitPlayer(flash.events.TimerEvent e)
		{
			@global.ui.mClientMessages.sendMessage(COMMAND.CONTINUE_VISIT_PLAYER, null);
		}

		/// <summary>
		/// Starts a component resync unless one is pending. A full reset clears mZoneInitialized so
		/// the zone UI can be rebuilt; a partial one keeps it set. The send time is recorded for
		/// connection statistics.
		/// </summary>
		public virtual void reinitializeComponentController( bool _fullReset = false )
		{
			if (! mReinitializeCCOngoing)
			{
				mReinitializeCCOngoing = true;
				mZoneInitialized = ! _fullReset;
				ConnectionTimingStatistic.REINITIALIZE_COMPONENT_CONTROLLER_TIME = getTimer();
				sendMessage(COMMAND.REINITIALIZE_COMPONENT_CONTROLLER, fillComponentControllerStateMessage(_fullReset));
			}
		}

		/// <summary>
		/// Snapshot of the visible island id and both controllers' component states, which the
		/// server compares against for the resync.
		/// </summary>
		private ComponentControllerStateMessage fillComponentControllerStateMessage(bool _fullReset = false)
		{
			ComponentControllerStateMessage reinitMessage = new ComponentControllerStateMessage();
			reinitMessage.islandId = @global.ui.mVisibleIslandId;
			reinitMessage.zoneComponentStates = @global.ui.mComponentController_Zone.getComponentStates();
			reinitMessage.islandComponentStates = @global.ui.mComponentController.getComponentStates();
			reinitMessage.fullReset = _fullReset;
			return reinitMessage;
		}

		#endregion


		/// <summary>
		/// On a failed build, the placed building is removed at its grid id, an advisor is shown
		/// and the blocking previews are reset. In every case the move ghost is removed, an
		/// existing building finishes its placement and build costs refresh. The field type changes
		/// are then applied without garbage collection.
		/// </summary>
		private void handleBuildBuildingResult( ChangeBuildingResultVO _result )
		{
			if ( _result == null ) return;
			
			if ( _result.errorCode != ErrorCodes.NO_ERROR )
			{
				mGeneralInterface.mIsoDataMap.removeAtGridPosition(LevelEnumObjectType.BUILDING, _result.gridId);

				GameMediator.showAdvisor( _result.command.toString(), _result.errorCode.name, 4 );
				@global.ui.mRealtimeBlockingPreview.resetPreviewOfBlockedAreas();
			}

			@global.ui.mMapMarkerManager.removeMoveGhostBuilding();

			BuildingVO changedBuilding = @global.ui.mComponentController.getComponentDataForEntityNr( _result.entityId ) as BuildingVO;
			if ( changedBuilding != null )
			{
				com.alvoria.anno.go.Building existingBuilding = BuildingController.getBuildingFromComponent(changedBuilding);
				if ( existingBuilding != null )
				{
					mGeneralInterface.mBuildingController.handleSetBuildingAfterServerAnswered( _result.command, existingBuilding );
					GoodsProxy.getInstance().setBuildCosts();
					ApplicationFacade.sendNotification("PlacedBuilding", null, null);
				}
			}

			checkFieldTypeChange(_result.changeList, false);
		}

		/// <summary>
		/// coordinates and fieldTypes are parallel arrays: coordinates[i] indexes the iso map list
		/// and fieldTypes[i] is that field's new type. A null change list returns at once.
		/// </summary>
		private void checkFieldTypeChangeAlvoRia(com.alvoria.anno.island.FieldTypeChangeVO fieldTypeChangeVO)
		{
			if (fieldTypeChangeVO == null)
			{
				return;
			}

			for (int i = 0; i < fieldTypeChangeVO.coordinates.Length; i++)
			{
				com.alvoria.anno.go.IsoElement field = mGeneralInterface.mIsoDataMap.mIsoMap_list [ fieldTypeChangeVO.coordinates[i] ];
				//sanity check - make sure the fieldType is really blocked before overwriting it
				if (field != null)
				{
					field.setFieldType(fieldTypeChangeVO.fieldTypes[i]);
				}
			}
		}

		/// <summary>
		/// Returns the stored chat credentials in a new object; all three stay null until an
		/// authentication answer has arrived.
		/// </summary>
		public virtual flash.Object GetChatLoginData(  )
		{
			return new flash.Object() {
				username = mChatServerUsername_string
				, serverSID = mChatServerSID_string
				, serverPW = mChatServerPW_string
			};
		}

		/// <summary>
		/// Keeps the local guild roster in step and does nothing when the player has no guild.
		/// Delete removes the first member with the same friendId and frees its slot. Any other
		/// operation replaces that member, or appends it when absent, and then notifies the guild
		/// proxy.
		/// </summary>
		private void updateGuildMemberList(UpdateClientGuildMember updateGuildMember)
		{
			if (@global.ui.mPlayerGuild != null)
			{
				ClientGuildMemberVO member = updateGuildMember.guildMember;
				GuildProxy guildProxy = GuildProxy.getInstance();
				if (updateGuildMember.operation == UpdateGuildOperation.Delete)
				{
					flash.Vector<ClientGuildMemberVO> memberVOs = @global.ui.mPlayerGuild.guildMemberVOs;
					for (int i = 0; i < memberVOs.Length; i++)
					{
						ClientGuildMemberVO currentGuildMemberVO = memberVOs[i];
						if (currentGuildMemberVO.friendId == member.friendId)
						{
							guildProxy.freeGuildMemberSlot(member);
							memberVOs.splice(i, 1);
							break;
						}
					}
				}
				else
				{
					flash.Vector<ClientGuildMemberVO> memberVOs = @global.ui.mPlayerGuild.guildMemberVOs;
					bool wasUpdated = false;
					for (int i = 0; i < memberVOs.Length; i++)
					{
						ClientGuildMemberVO currentGuildMemberVO = memberVOs[i];
						if (currentGuildMemberVO.friendId == member.friendId)
						{
							memberVOs[i] = member;
							wasUpdated = true;
							break;
						}
					}
					if (!wasUpdated)
					{
						memberVOs.push(member);
					}

					guildProxy.updateGuildMember(member);
				}
			}
		}
	}
}
