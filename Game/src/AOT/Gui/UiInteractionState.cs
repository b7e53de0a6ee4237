/*
 * Lists four UI interaction states in declared order, HIDDEN as 0 through ACTIVE as 3.
 */
namespace AOT.Gui
{
	public enum UiInteractionState
	{
		HIDDEN,
		VISIBLE,
		ENABLED,
		ACTIVE
	}
}
