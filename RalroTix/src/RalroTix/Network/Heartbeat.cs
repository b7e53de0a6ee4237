using System;
using System.Threading;
using RalroTix.Http;

namespace RalroTix.Network
{
	/** 
Heartbeat checks that the internet access is up and running.
If not it will raise the flag to internet availability.
You can use the static boolean: Internet.available if you just want to use the flag.
*/
	public static class Heartbeat
	{
		#region Constants

		private const int HEARTBEAT_TIMEOUT_MS = 3000; // 3 sec
		private const int HEARTBEAT_INTERVAL_MS = 5000; // 5 sec
		/// <summary>
		/// Waits are sliced into 25 ms steps, so stop() ends a wait within about one slice.
		/// </summary>
		private const int SLEEP_MS = 25; // 25 ms - should not be more than a factor or the timeout is not reactive

		#endregion Constants

		private static volatile bool sRunning;
		private static volatile bool sActive = true; // flag to avoid sending heatbeat if Meltalor doesn't need it
		private static string sHost;

		private static string url
		{
			get { return sHost + "/heartbeat"; }
		}

		private static readonly AsyncTaskProcessor PROCESSOR = new AsyncTaskProcessor( "H" );

		public static void start( string host )
		{
			xlog( Logging.LogLevel.INFO, "start", host );
			sHost = host;
			// Adds the send loop only when the processor has no tasks, so repeated start calls
			// don't stack loops.
			ensureThatHeartbeatIsAdded();
			sRunning = true;
			PROCESSOR.start();
		}

		private static void ensureThatHeartbeatIsAdded()
		{
			if ( !PROCESSOR.hasTasks() ) PROCESSOR.add( send );
		}

		private static void send()
		{
			while ( sRunning )
			{
				try
				{
					// While deactivated, no request is made and Internet.available keeps its last
					// value.
					if ( sActive )
					{
						HttpVerbs.makeRequest( HttpVerb.GET, url ).scream( HEARTBEAT_TIMEOUT_MS );
						Internet.available = true;
					}
				}
				catch ( ThreadAbortException )
				{
					// Clearing sRunning ends the loop after this pass when the thread is aborted.
					sRunning = false; // YES that is ok here :)
				}
				catch ( Exception ex )
				{
					// Any failed request, including a timeout, marks the internet as unavailable
					// until a later request succeeds.
					Internet.available = false;
					xlog( Logging.LogLevel.FATAL, "send", ex );
				}
				waitMs( HEARTBEAT_INTERVAL_MS );
			}
		}

		private static void waitMs( int heartbeatTimeoutMs )
		{
			while ( sRunning && heartbeatTimeoutMs > 0 )
			{
				heartbeatTimeoutMs -= SLEEP_MS;
				Thread.Sleep( SLEEP_MS );
			}
		}

		public static void activate( bool flag )
		{
			xlog( Logging.LogLevel.WARN, "activate", E.toString( flag ) );
			sActive = flag;
		}

		public static void stop()
		{
			sRunning = false;
			xlog( Logging.LogLevel.INFO, "stop", sHost );
			PROCESSOR.stop();
		}

		public static void updateHost( string host )
		{
			xlog( Logging.LogLevel.WARN, "updateHost", host );
			// The url is rebuilt from sHost on every request, so the new host is used from the
			// next heartbeat on.
			sHost = host;
		}

		private static void xlog( Logging.LogLevel level, string funcname, object arg )
		{
			Logging.Log.xlog( level, "NETWORK", "Heartbeat.{0}({1})", funcname, arg );
		}
	}
}
