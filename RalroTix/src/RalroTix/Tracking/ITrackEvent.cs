/*
 * collect reads values from an ITrackingService; getCollection returns them as string pairs.
 */
using System.Collections.Generic;

namespace RalroTix.Tracking
{
	public interface ITrackEvent
	{
		void collect(ITrackingService service);

		Dictionary<string,string> getCollection();

		string eventId { get; }
		bool isTimedEvent{ get; }
	}
}
