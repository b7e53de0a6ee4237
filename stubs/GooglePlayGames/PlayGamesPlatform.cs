// Stand-in for the Google Play Games plug-in: the platform (PlayGamesPlatform): sign-in, achievements, leaderboards, cloud save slots.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	/// <summary>
	/// No Google account exists on this machine: the player is not signed in, Authenticate answers
	/// false, and every signed-in call fails, until a test calls testSignIn. The cloud slots start
	/// empty and hold only what was saved while signed in, for this process.
	/// </summary>
	public class PlayGamesPlatform : ISocialPlatform
	{
		private static readonly PlayGamesPlatform sInstance = new PlayGamesPlatform();

		private readonly object mLock = new object();
		private string mUserName;
		private readonly Dictionary<int, byte[]> mSlots = new Dictionary<int, byte[]>();
		private readonly Dictionary<string, double> mAchievements = new Dictionary<string, double>();
		private readonly ILocalUser mLocalUser;

		private PlayGamesPlatform()
		{
			mLocalUser = new LocalUser(this);
		}

		public static PlayGamesPlatform Instance
		{
			get { return sInstance; }
		}

		public bool IsAuthenticated()
		{
			return mUserName != null;
		}

		public ILocalUser localUser
		{
			get { return mLocalUser; }
		}

		private sealed class LocalUser : ILocalUser
		{
			private readonly PlayGamesPlatform mPlatform;

			public LocalUser(PlayGamesPlatform platform) { mPlatform = platform; }

			public bool authenticated { get { return mPlatform.IsAuthenticated(); } }

			public string userName { get { return mPlatform.mUserName ?? string.Empty; } }
		}

		/// <summary>
		/// Answers at once whether the player is signed in; nothing here can sign a player in.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			log("Authenticate: " + (IsAuthenticated() ? "signed in" : "not signed in"));
			if (callback != null)
				callback(IsAuthenticated());
		}

		public void SignOut()
		{
			mUserName = null;
			log("SignOut");
		}

		/// <summary>
		/// Test hook: signs userName in and makes this the active social platform, as activating the
		/// plug-in does.
		/// </summary>
		public void testSignIn(string userName)
		{
			mUserName = userName ?? string.Empty;
			Social.Active = this;
		}

		public void ReportProgress(string achievementId, double progress, Action<bool> callback)
		{
			bool ok = IsAuthenticated() && !string.IsNullOrEmpty(achievementId);
			if (ok) {
				lock (mLock) {
					double old;
					mAchievements.TryGetValue(achievementId, out old);
					mAchievements[achievementId] = Math.Max(old, progress);
				}
			}
			log("ReportProgress(" + achievementId + ", " + progress + "): " + (ok ? "stored" : "not signed in"));
			if (callback != null)
				callback(ok);
		}

		/// <summary>
		/// Answers the ids and progress reported while signed in, or null when not signed in.
		/// </summary>
		public void LoadAchievements(Action<Dictionary<string, double>> callback)
		{
			Dictionary<string, double> result = null;
			if (IsAuthenticated()) {
				lock (mLock)
					result = new Dictionary<string, double>(mAchievements);
			}
			if (callback != null)
				callback(result);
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
			byte[] data = null;
			bool ok = IsAuthenticated();
			if (ok) {
				lock (mLock)
					mSlots.TryGetValue(slot, out data);
			}
			if (listener != null)
				listener.OnStateLoaded(ok, slot, data);
		}

		public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
		{
			bool ok = IsAuthenticated();
			if (ok) {
				lock (mLock)
					mSlots[slot] = data == null ? null : (byte[])data.Clone();
			}
			if (listener != null)
				listener.OnStateSaved(ok, slot);
		}

		private static void log(string text)
		{
			Console.WriteLine("[PlayGamesPlatform stand-in] " + text);
		}
	}
}
