/*
 * Callback taking an EventWithData.
 */
using com.alvoria.anno.nlib;
using flash.events;

namespace flash
{
	public delegate void EventWithDataFunction(EventWithData _event);
}
