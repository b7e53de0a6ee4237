using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event for a look at a leaderboard; collect takes the values from the service.
    /// </summary>
    public class LeaderboardCheckTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public string leaderboardId;
        public long score;

        public void collect(ITrackingService service)
        {
            sessionNumber = service.sessionNumber;
            leaderboardId = service.leaderboardData != null ? service.leaderboardData.leaderboardId : null;
            score = service.leaderboardData != null ? service.leaderboardData.score : 0;
        }

        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>
            {
                {"Session_nb", E.toString(sessionNumber)},
                {"Leaderboard_Id", leaderboardId},
                {"Score", E.toString(score)},
            };
        }

        public string eventId
        {
            get { return "07_LEADERBOARD_CHECK"; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
