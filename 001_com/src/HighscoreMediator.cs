using AOT.Mediators;

/// <summary>
/// The highscore interface's place in the facade; the leaderboards are shown by the achievement
/// platform, so it hears no notification.
/// </summary>
public class HighscoreMediator : BaseMediator
{
	public const string NAME = "HighscoreMediator";

	public HighscoreMediator()
	{
		name = NAME;
	}
}
