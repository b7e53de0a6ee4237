/// <summary>
/// Five level-up screen steps in declared order, HEADER as 0 through REWARDS as 4.
/// </summary>
public enum LevelUpScreenSteps
{
	HEADER,
	PROGRESS_BAR,
	LEVEL_VISUALIZATION,
	TEXT,
	REWARDS
}
