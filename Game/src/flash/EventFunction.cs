/*
 * Callback taking a flash Event.
 */
using flash.events;

namespace flash
{
	public delegate void EventFunction(Event _event);
}
