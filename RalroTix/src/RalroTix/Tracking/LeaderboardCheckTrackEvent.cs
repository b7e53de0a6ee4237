namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for a look at a leaderboard.
    /// </summary>
    public class LeaderboardCheckTrackEvent : LeaderboardTrackEvent
    {
        public LeaderboardCheckTrackEvent()
            : base("07_LEADERBOARD_CHECK")
        {
        }
    }
}
