/*
 * What a trigger does: advance one position or go back to the first.
 */
namespace RalroTix.Util 
{
	public enum TriggerAction
	{
		ADVANCE_TO_NEXT_POSITION						= 0,
		RETURN_TO_FIRST_POSITION						= 1,
	}
}
