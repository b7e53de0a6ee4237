using System;
using RalroTix;

namespace flash.net
{
	/// <summary>
	/// One worker for blocking web requests outside AMF (account, feedback, block list), so they
	/// never stall the game loop. Requests run one after the other in the order scheduled.
	/// </summary>
	public static class URLEnvironment
	{
		private static readonly object sLock = new object();
		private static AsyncTaskProcessor sRequests;

		public static void scheduleRequest(Action request)
		{
			lock (sLock)
			{
				if (sRequests == null)
				{
					sRequests = new AsyncTaskProcessor("URL-REQUESTS");
				}
				sRequests.add(request);
			}
		}

		/// <summary>
		/// Runs work on the worker, then runs then on the game loop in the first frame after work
		/// has finished (also when work threw).
		/// </summary>
		public static void execAsync(Action work, Action then)
		{
			execAsync(scheduleRequest, work, then);
		}

		public static void execAsync(Action<Action> schedule, Action work, Action then)
		{
			E.execAsync(schedule, work, then);
		}
	}
}
