/*
 * Single entry point for submitting one tracking event.
 */
namespace RalroTix.Tracking
{
	public interface ITracking
	{
		void trackEvent(ITrackEvent trackEvent);
	}
}
