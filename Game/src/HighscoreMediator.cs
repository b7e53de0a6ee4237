using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.components;
using com.alvoria.anno.gui;
using com.alvoria.anno.island;
using PureMVC.Interfaces;
using RalroTix.Resources;
using RalroTix.Tracking;

/// <summary>
/// The highscore interface's place in the facade: the leaderboards are shown by the achievement
/// platform; a look at them (the options screen's CHECK_LEADERBOARDS) goes on as LEADERBOARD_CHECK
/// with the citizen leaderboard and the player's population as score.
/// </summary>
public class HighscoreMediator : BaseMediator
{
	public const string NAME = "HighscoreMediator";

	public HighscoreMediator()
		: base(OptionsCommand.CHECK_LEADERBOARDS)
	{
		name = NAME;
	}

	public override void handleNotification(INotification n)
	{
		var data = new LeaderboardData { leaderboardId = Definitions.instance.leaderboardId, score = population() };
		sendNotification(LeaderboardCommand.LEADERBOARD_CHECK, data);
	}

	/// <summary>
	/// The inhabitants of all the player's islands; 0 before the zone is known.
	/// </summary>
	public static int population()
	{
		int sum = 0;
		if (@global.ui == null)
		{
			return sum;
		}
		foreach (var component in @global.ui.mComponentController_Zone.getComponentDataList(ComponentTypes.ISLAND_OVERVIEW))
		{
			var island = component as IslandOverviewVO;
			if (island != null && island.inhabitants != null)
			{
				foreach (int inhabitants in island.inhabitants)
				{
					sum += inhabitants;
				}
			}
		}
		return sum;
	}
}
