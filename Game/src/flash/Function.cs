/*
 * Same signature as EventFunction, yet a distinct delegate type, so one can't be assigned to the
 * other directly.
 */
using flash.events;

namespace flash
{
	public delegate void Function(Event @event);
}
