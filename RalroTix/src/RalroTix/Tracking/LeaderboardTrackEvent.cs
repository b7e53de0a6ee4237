using System.Collections.Generic;

namespace RalroTix.Tracking
{
    /// <summary>
    /// Analytics event about a leaderboard, its id and the score; collect takes the values from
    /// the service. The subclasses differ only in their event id.
    /// </summary>
    public abstract class LeaderboardTrackEvent : ITrackEvent
    {
        public int sessionNumber;
        public string leaderboardId;
        public long score;

        private readonly string mEventId;

        protected LeaderboardTrackEvent(string eventId)
        {
            mEventId = eventId;
        }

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
            get { return mEventId; }
        }

        public bool isTimedEvent
        {
            get { return false; }
        }
    }
}
