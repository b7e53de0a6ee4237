namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for a score sent to a leaderboard.
    /// </summary>
    public class LeaderboardUploadTrackEvent : LeaderboardTrackEvent
    {
        public LeaderboardUploadTrackEvent()
            : base("08_LEADERBOARD_UPLOAD")
        {
        }
    }
}
