/*
 * String names for commands that check or upload leaderboard data.
 */
namespace com.alvoria.anno.gui
{
    public class LeaderboardCommand
    {
        public const string LEADERBOARD_CHECK = "LEADERBOARD_CHECK";
        public const string LEADERBOARD_UPLOAD = "LEADERBOARD_UPLOAD";

        public LeaderboardCommand()
        {
        }
    }
}
