/*
 * Holds one shared set of Flex remoting RemoteObject proxies, one per server destination, all
 * bound to a single AMF channel set for the current server. GetInstance creates the singleton on
 * first use. CreateServices must be called with a server name before the service fields are
 * non-null. Channel sets are cached in a static dictionary keyed by server name, so switching back
 * to an earlier server reuses its channel set while the proxies themselves are rebuilt. reset
 * clears that cache and replaces the singleton with a fresh instance.
 */
using System;
using System.Collections.Generic;
using mx.messaging;
using mx.messaging.channels;
using mx.rpc.events;
using mx.rpc.remoting;


namespace com.alvoria.anno.serverstate
{
	public class ConnectionManager : flash.Object
	{
		/// <summary>
		/// Server destination names; two of the proxies share the SMC destination and the event
		/// handler source.
		/// </summary>
		private const  string DEST_SMC             = "SMC";
		private const  string DEST_PLAYER          = "PLAYER";
		private const  string DEST_MAIL            = "MAIL";
		private const  string DEST_LOGS            = "LOGS";
		private const  string DEST_GUILD           = "GUILD";
		
		private const  string EVENT_HANDLER        = "com.alvoria.anno.runtime.jobs.handler.AsyncEventHandler";
		private const  string PLAYER_HANDLER       = "com.alvoria.game.servlet.PlayerHandler";
		private const  string MAIL_HANDLER         = "com.alvoria.game.servlet.MailHandler";
		private const  string LOG_HANDLER          = "com.alvoria.game.servlet.LogHandler";
		private const  string GUILD_HANDLER        = "com.alvoria.game.servlet.GuildHandler";
		
		/// <summary>
		/// Passed as the AMFChannel id, while the server name is used as the channel URI.
		/// </summary>
		private const  string ENDPOINT             = "SMC-Endpoint";
		
		public  RemoteObject        mRemoteService;
		public  RemoteObject        mLongPollingService;
		public  RemoteObject        mMailService;
		public  RemoteObject        mPlayerService;
		public  RemoteObject        mLogService;
		public  RemoteObject        mGuildService;
		public String mServerId = string.Empty;
		public String dsoAuthToken = string.Empty;
		public int dsoAuthUser = -1;
	
	
	    //constructor
	    public ConnectionManager( cSingletonEnforcer _enforcer)
	    {
			// Any non-null enforcer passes and a null one throws, so construction goes through
			// GetInstance or reset.
			if (_enforcer == null) { 
				throw new flash.Error("cConnectionManager is a Singleton. Use GetInstance() to use this class.", 0); 
			}  
			
	    }
	    /// <summary>
	    /// Server name the current proxies were built for. It starts empty, so CreateServices with
	    /// an empty name on a fresh instance builds nothing and every service field stays null.
	    /// </summary>
	    String mServerName = string.Empty;
		
		static ConnectionManager mInstance;
		/// <summary>
		/// Static, so cached channel sets survive across instances until reset clears them.
		/// </summary>
		private static readonly flash.utils.Dictionary DICT = new flash.utils.Dictionary();
		
		
		public static void reset() {
			DICT.clear();
			mInstance = new ConnectionManager(new cSingletonEnforcer());
		}
		
		public static ConnectionManager GetInstance() 
		{

	        if (mInstance == null)
	       		mInstance = new ConnectionManager( new cSingletonEnforcer() );
			  //Singelton
	
	        return mInstance;
		}

		/**
		 * @_serverName The host name of active server (in our case the host to the first cluster).
		 * */
		public virtual void CreateServices(String _serverName)
		{
			ChannelSet channelSet = null;
			AMFChannel channel = null;
			
			if (mServerName!=_serverName) {
			
				mRemoteService       = new RemoteObject();
				mLongPollingService  = new RemoteObject();
				mMailService         = new RemoteObject();
				mPlayerService       = new RemoteObject();
				mLogService          = new RemoteObject();
				mGuildService        = new RemoteObject();
	
				// Example: calls with "a", then "b", then "a" again create channel sets for "a"
				// and "b" only; the third call builds new proxies but reuses the set cached for
				// "a".
				if (DICT[_serverName] == null) {
					channelSet = new ChannelSet();
					channel    = new AMFChannel(ENDPOINT, _serverName);
					channelSet.addChannel(channel);
					DICT[_serverName] = channelSet;
				}
				
				mRemoteService.channelSet      = (ChannelSet) DICT[_serverName];
				mRemoteService.destination     = DEST_SMC;
				mRemoteService.source          = EVENT_HANDLER;
				mLongPollingService.channelSet = (ChannelSet) DICT[_serverName];
				mLongPollingService.destination= DEST_SMC;
				mLongPollingService.source     = EVENT_HANDLER;
				mMailService.channelSet        = (ChannelSet) DICT[_serverName];
				mMailService.destination       = DEST_MAIL;
				mMailService.source            = MAIL_HANDLER;
				mPlayerService.channelSet      = (ChannelSet) DICT[_serverName];
				mPlayerService.destination     = DEST_PLAYER;
				mPlayerService.source          = PLAYER_HANDLER;
				mLogService.channelSet         = (ChannelSet) DICT[_serverName];
				mLogService.destination        = DEST_LOGS;
				mLogService.source             = LOG_HANDLER;
				mGuildService.channelSet       = (ChannelSet) DICT[_serverName];
				mGuildService.destination      = DEST_GUILD;
				mGuildService.source           = GUILD_HANDLER;
				
				mServerName = _serverName;
			}

		}
	
	}
}
