/*
 * Asks a lookup service by HTTP POST which game server should handle a zone, then passes the
 * original command, ids and payload to the client messages along with the returned server name.
 * The constructor sends the first request at once, and HttpStatusHandler stores the status that
 * CompleteHandler later reads. A 202 Accepted reply starts a five-second timer whose Retry repeats
 * the request until a non-202 reply arrives or the retry limit raises a fatal error. IO and
 * security errors resend immediately up to a shared limit before being reported as faults. The
 * static zone flag is shared by every instance until reset() clears it.
 */
using System;
using flash.utils;
using mx.rpc;
using flash;
using String = System.String;
using RalroTix;
using Event = flash.events.Event;
using flash.net;
using mx.rpc.events;
using flash.events;
using com.alvoria.anno.preloader;


namespace com.alvoria.anno.serverstate
{
public class BigBrotherMessage : flash.Object
	{
		private const int MAX_RETRY_COUNT = 4;
		
		public const int ERROR_RETRIES = 5;
		
		/// <summary>
		/// Once any instance completes a lookup this stays true, so a later instance whose reply
		/// isn't 202 just stops its timer without sending anything, until reset() is called.
		/// </summary>
		private static bool mZoneInitialized = false;
		public static void reset()
		{
			BigBrotherMessage.mZoneInitialized = false;
		}
		
		private FaultEvent mFaultEvent = new FaultEvent(FaultEvent.FAULT, false, true);
		
		private int mRetryCount = 0;
		private URLVariables mURLVariables;
		private URLRequest mURLRequest = new URLRequest(null);
		private URLLoader mURLLoader;
		
		private int mErrorRetryCount = 0;
		
		private com.alvoria.anno.communication.COMMAND mType;
		private int mZoneId;
		private int mIslandId;
		private VODynamicType mObject;
		private int mStatus;
		private String mResultServerName;
		
		private Timer mTimer;
		
		
		public BigBrotherMessage(com.alvoria.anno.communication.COMMAND _type, int _zoneid, int _islandid, VODynamicType _object)
		{
			//reset these
			@global.ui.mClientMessages.mLoginServerRecognizedPlayerId = 0;
			@global.ui.mClientMessages.mLastResultServerName = string.Empty;
			
			this.mURLRequest.url = CustomPreloader.BIG_BROTHER_URL;
			this.mURLRequest.method = URLRequestMethod.POST;
			// A repeat count of 0 makes the timer tick every 5000 ms until stopped; only a 202
			// reply in CompleteHandler starts it.
			this.mTimer = new Timer(5000.0, 0);
			this.mTimer.addEventListener(TimerEvent.TIMER, this.Retry);
			this.mType = _type;
			this.mZoneId = _zoneid;
			this.mIslandId = _islandid;
			this.mObject = _object;
			this.mResultServerName = string.Empty;
			this.mURLVariables = new URLVariables();
			this.mURLVariables.zoneID = _zoneid;
			this.mURLVariables.DSOAUTHTOKEN = ConnectionManager.GetInstance().dsoAuthToken;
			this.mURLVariables.DSOAUTHUSER = ConnectionManager.GetInstance().dsoAuthUser;
			this.mURLRequest.data = this.mURLVariables;
			// Appending Z and the current time in milliseconds makes each request URL differ from
			// the previous one; Retry and both error handlers rebuild it the same way.
			this.mURLRequest.url = CustomPreloader.BIG_BROTHER_URL + "Z" + new Date().time;
			this.mURLLoader = new URLLoader(null);
			this.mURLLoader.dataFormat = URLLoaderDataFormat.TEXT;
			this.ConfigureListeners(this.mURLLoader);
			this.mURLLoader.load(this.mURLRequest);
		}
		
		private void Retry(TimerEvent _event)
		{
			// Pre-increment: ticks 1 to 3 reload, and tick 4 stops and drops the timer and shows a
			// fatal server error, so at most three retries follow the first request.
			if(++this.mRetryCount == MAX_RETRY_COUNT)
			{
				if(this.mTimer != null)
				{
					this.mTimer.stop();
					this.mTimer.removeEventListener(TimerEvent.TIMER, this.Retry);
					this.mTimer = null;
				}
				E.showFatalServerError(RalroTix.Error.ErrorCode.UNKNOWN_ERROR_CODE_FROM_SERVER, null);
				return ;
			}
			this.mURLRequest.url = CustomPreloader.BIG_BROTHER_URL + "Z" + new Date().time;
			this.mURLLoader.load(this.mURLRequest);
		}
		
		private void CompleteHandler(Event _event)
		{
			if(this.mStatus != com.alvoria.adg.net.http.HttpStatus.ACCEPTED)
			{
				if(mZoneInitialized)
				{
					if(this.mTimer != null)
					{
						this.mTimer.stop();
					}
					return ;
				}


				// Any completion without a 202 status treats the whole response text as the server
				// name.
				this.mResultServerName = String((string)URLLoader(_event.target).data);	
				// Unescaped dots match any character, so the pattern captures the two digits after
				// gs: a name like srv-gs12-a gives "12", and without a match the id becomes
				// "unknown".
				RegExp reg = new RegExp(@".gs([0-9]{2}).");
				string gsId;
				RegExp.ExecResultArray match = reg.exec(this.mResultServerName);
				if (match != null)
				{
					gsId = (string)match[1];
				}
				else
				{
					gsId = "unknown";
				}
				ConnectionManager.GetInstance().mServerId = gsId;
				
				if(this.mTimer != null)
				{
					this.mTimer.stop();
					this.mTimer.removeEventListener(TimerEvent.TIMER, this.Retry);
					this.mTimer = null;
				}
				mZoneInitialized = true;
				
				@global.ui.mVisibleZoneId = this.mZoneId;
				
				@global.ui.mPlayerVO.playerID = this.mZoneId;
				@global.ui.mClientMessages.mLastResultServerName = this.mResultServerName;

				// The timer is already stopped and detached here, so no pending tick can resend
				// the lookup after the hand-off.
				@global.ui.mClientMessages.SendMessagetoServerII(this.mType, this.mZoneId, this.mIslandId, this.mObject, this.mResultServerName);
				return ;
			}
			this.mTimer.start();
		}
		
		private void ConfigureListeners(IEventDispatcher dispatcher)
		{
			dispatcher.addEventListener(HTTPStatusEvent.HTTP_STATUS, this.HttpStatusHandler);
			dispatcher.addEventListener(Event.COMPLETE, this.CompleteHandler);
			dispatcher.addEventListener(IOErrorEvent.IO_ERROR, this.IoErrorHandler);
			dispatcher.addEventListener(SecurityErrorEvent.SECURITY_ERROR, this.SecurityErrorHandler);
		}
		
		/// <summary>
		/// Only 403, 404, 405 and 503 raise faults here; preloading a zone sends the bare fault
		/// key, while other commands append the status. Every status is still stored for
		/// CompleteHandler.
		/// </summary>
		private void HttpStatusHandler(HTTPStatusEvent @event)
		{
			this.mStatus = @event.status;
			
			switch(this.mStatus)
			{
				case com.alvoria.adg.net.http.HttpStatus.FORBIDDEN:
					if(this.mType.name == com.alvoria.anno.communication.COMMAND.PRELOADING_ZONE.name)
					{
						@global.ui.mClientMessages.FaultHandler(new FaultEvent("BigBrother.AuthFailed", false, true));
					}
					else
					{
						@global.ui.mClientMessages.FaultHandler(new FaultEvent("BigBrother.AuthFailed BigBrother returned : " + this.mStatus, false, true));
					}
					break;
				case com.alvoria.adg.net.http.HttpStatus.NOT_FOUND:
					if(this.mType.name == com.alvoria.anno.communication.COMMAND.PRELOADING_ZONE.name)
					{
						@global.ui.mClientMessages.FaultHandler(new FaultEvent("BigBrother.ServerFull", false, true));
					}
					else
					{
						@global.ui.mClientMessages.FaultHandler(new FaultEvent("BigBrother.ServerFull BigBrother returned : " + this.mStatus, false, true));
					}
					break;
				case com.alvoria.adg.net.http.HttpStatus.METHOD_NOT_ALLOWED:
				case com.alvoria.adg.net.http.HttpStatus.SERVICE_UNAVAILABLE:
					if(this.mType.name == com.alvoria.anno.communication.COMMAND.PRELOADING_ZONE.name)
					{
						@global.ui.mClientMessages.FaultHandler(new FaultEvent("BigBrother.ServiceFailed", false, true));
					}
					else
					{
						@global.ui.mClientMessages.FaultHandler(new FaultEvent("BigBrother.ServiceFailed BigBrother returned : " + this.mStatus, false, true));
					}
					break;
				default:
					break;
			}
		}
		
		private void IoErrorHandler(IOErrorEvent @event)
		{
			// mErrorRetryCount is shared with SecurityErrorHandler, so the five resends cover both
			// error kinds together, and the sixth error is passed to FaultHandler.
			if(this.mErrorRetryCount < ERROR_RETRIES)
			{
				this.mErrorRetryCount += 1;
				
				this.mURLRequest.url = CustomPreloader.BIG_BROTHER_URL + "Z" + new Date().time;
				this.mURLLoader.load(this.mURLRequest);
				return ;
			}
			@global.ui.mClientMessages.FaultHandler(new FaultEvent("cBigBrotherMessage " + @event.type + " " + @event.text, false, true));
		}
		
		private void SecurityErrorHandler(SecurityErrorEvent @event)
		{
			if(this.mErrorRetryCount < ERROR_RETRIES)
			{
				this.mErrorRetryCount += 1;
				
				this.mURLRequest.url = CustomPreloader.BIG_BROTHER_URL + "Z" + new Date().time;
				this.mURLLoader.load(this.mURLRequest);
				return ;
			}
			@global.ui.mClientMessages.FaultHandler(new FaultEvent("cBigBrotherMessage " + @event.type + " " + @event.text, false, true));
		}
		
		private int GetZoneId()
		{
			return this.mZoneId;
		}
		
		private String GetResultServerName()
		{
			return this.mResultServerName;
		}
	} // end of class

}

 // end of namespace
