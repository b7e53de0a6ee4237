/*
 * Objects that can be triggered and then returned to their start by reset.
 */
namespace RalroTix.Util 
{
	public interface ITriggerAble
	{
		void trigger();

		void reset();
	}
}
