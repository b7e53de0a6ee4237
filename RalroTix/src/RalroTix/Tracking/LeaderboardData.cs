namespace RalroTix.Tracking
{
    /// <summary>
    /// The leaderboard a LEADERBOARD_CHECK or LEADERBOARD_UPLOAD notification is about, and the
    /// score shown or sent.
    /// </summary>
    public class LeaderboardData
    {
        public string leaderboardId;
        public long score;
    }
}
