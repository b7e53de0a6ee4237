/*
 * Lists four exploration stages in declared order, PREREQUISITES as 0 through EXPLORED as 3.
 */
namespace AOT.Views
{
	public enum ExplorationState
	{
		PREREQUISITES,
		COSTS,
		IN_PROGRESS,
		EXPLORED
	}
}
