// Stand-in for the Google Play Games plug-in: the platform (PlayGamesPlatform): sign-in, achievements, leaderboards, cloud save slots.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	/// <summary>
	/// No Google account exists on this machine: the player is not signed in, Authenticate answers
	/// false, and every call that needs a signed-in player fails; the cloud slots hold nothing.
	/// </summary>
	public class PlayGamesPlatform : ISocialPlatform
	{
		private static readonly PlayGamesPlatform sInstance = new PlayGamesPlatform();

		private readonly ILocalUser mLocalUser = new LocalUser();

		private PlayGamesPlatform()
		{
		}

		public static PlayGamesPlatform Instance
		{
			get { return sInstance; }
		}

		public bool IsAuthenticated()
		{
			return false;
		}

		public ILocalUser localUser
		{
			get { return mLocalUser; }
		}

		private sealed class LocalUser : ILocalUser
		{
			public bool authenticated { get { return false; } }

			public string userName { get { return string.Empty; } }
		}

		public void Authenticate(Action<bool> callback)
		{
			log("Authenticate: not signed in");
			if (callback != null)
				callback(false);
		}

		public void SignOut()
		{
			log("SignOut");
		}

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			log("ReportProgress(" + achievementId + ", " + progress + "): not signed in");
			if (callback != null)
				callback(false);
		}

		/// <summary>
		/// Answers null: nobody is signed in.
		/// </summary>
		public void LoadAchievements(Action<Dictionary<string, double>> callback)
		{
			if (callback != null)
				callback(null);
		}

		public void ShowAchievementsUI()
		{
			log("ShowAchievementsUI: no screen on this machine");
		}

		public void ShowLeaderboardUI()
		{
			log("ShowLeaderboardUI: no screen on this machine");
		}

		public void LoadState(int slot, OnStateLoadedListener listener)
		{
			if (listener != null)
				listener.OnStateLoaded(false, slot, null);
		}

		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
		{
			if (listener != null)
				listener.OnStateSaved(false, slot);
		}

		private static void log(string text)
		{
			Console.WriteLine("[PlayGamesPlatform stand-in] " + text);
		}
	}
}
