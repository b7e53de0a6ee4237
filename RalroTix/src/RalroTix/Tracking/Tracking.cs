using System.Text;
using RalroTix.Logging;

namespace RalroTix.Tracking
{
	/// <summary>
	/// The tracking service the game sends its events to. Until an analytics backend is set, each
	/// event is written to the log with its collected values.
	/// </summary>
	public static class Tracking
	{
		public static ITracking service { get; set; } = new LogTracking();

		private class LogTracking : ITracking
		{
			public void trackEvent(ITrackEvent trackEvent) {
				var text = new StringBuilder(trackEvent.eventId);
				foreach (var pair in trackEvent.getCollection()) {
					text.Append(' ').Append(pair.Key).Append('=').Append(pair.Value);
				}
				Log.xinfo(Log.GAME, "Tracking: {0}", text.ToString());
			}
		}
	}
}
