/*
 * Builds the start-of-session tracking record. collect copies session, currency, level and locale
 * values from an ITrackingService and from Unity device queries into public fields. ToString
 * renders those fields for reading, and getCollection turns them into a string map keyed by
 * tracking names. The fields keep whatever the last collect call wrote, so collect must run before
 * getCollection for the map to be current.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using RalroTix;


namespace RalroTix.Tracking
{
	public class StartSessionTrackEvent : ITrackEvent
	{
		public double globalPlaytime;
		public int sessionNumber;
		public double xp;
		/// <summary>
		/// Fixed at two slots: collect puts hard currency in index 0 and coins in index 1.
		/// </summary>
		public double[] playerGains = new double[2];
		public string gameLanguage;
		public string operatingSystem;
		public string userCountry;
		public string userLocalTime;
		public TrackingTypes.ConnectionType connectionType;
		public TrackingTypes.PushImpact pushImpact;

		public StartSessionTrackEvent () {}


        public void collect(ITrackingService service)
        {
            // The timestamp comes from the UTC clock, not the device's local time zone.
            userLocalTime = DateTime.UtcNow.toIso8601();
            sessionNumber = service.sessionNumber;

			NetworkReachability reachability = Application.internetReachability;
			// Starts at MOBILE_3G and keeps it for any reachability other than carrier data or
			// local network, for example NotReachable.
			connectionType = TrackingTypes.ConnectionType.MOBILE_3G;
			if (reachability == NetworkReachability.ReachableViaCarrierDataNetwork)
			{
				connectionType = TrackingTypes.ConnectionType.MOBILE;
			}
			else if (reachability == NetworkReachability.ReachableViaLocalAreaNetwork)
			{
				connectionType = TrackingTypes.ConnectionType.WIFI;
			}

            gameLanguage = service.gameLanguage;
            userCountry = CountryDetection.instance.countryCode;
            // Rounded to a whole number with Math.Round's default round-half-to-even rule, so 12.5
            // becomes 12 and 13.5 becomes 14.
            globalPlaytime = System.Math.Round(service.globalPlayTime, 0);
            operatingSystem = SystemInfo.operatingSystem;
            playerGains[0] = service.hardCurrency;
            playerGains[1] = service.coins;
            // Set to NO on every collect, whatever the service holds.
            pushImpact = TrackingTypes.PushImpact.NO;
            xp = service.playerLevel;
        }

        public override string ToString()
        {
            return string.Format(
                "connectionType={0}, " +
                "gameLanguage={1}, " +
                "globalPlaytime={2}, " +
                "operatingSystem={3}, " +
                "playerGains=[{4}, {5}], " +
                "pushImpact={6}, " +
                "sessionNumber={7}, " +
                "userCountry={8}, " +
                "userLocalTime={9}, " +
                "xp={10}",
                connectionType, gameLanguage, globalPlaytime, operatingSystem,
                playerGains[0], playerGains[1], pushImpact, sessionNumber,
                userCountry, userLocalTime, xp
            );
        }


        /// <summary>
        /// Enum fields go out through ToString, so renaming a TrackingTypes member changes the
        /// value sent. pushImpact appears only in ToString, not in this map.
        /// </summary>
        public Dictionary<string, string> getCollection()
        {
            return new Dictionary<string, string>()
            {
                { "Connection_Type", connectionType.ToString() },
                { "Game_Language", gameLanguage },
                { "Global_Playtime", globalPlaytime.toString() },
                { "Operating_System", operatingSystem.toString() },
                { "Player_Gains", playerGains.toStringWithSeperator() },
                { "Session_nb", sessionNumber.toString() },
                { "User_Country", userCountry },
                { "User_LocalTime", userLocalTime },
                { "XP", xp.toString() }
            };
        }

        public string eventId { get { return "01_START_SESSION"; } }

        public bool isTimedEvent { get { return false; } }
        
    }
}
