/*
 * Holds leaderboard view state (paging, filter and tab selection, refresh time and entry lists)
 * plus the key and text-id arrays for filters and tabs; reset returns only the selection fields to
 * their start values.
 */
using System;
using mx.collections;
using flash;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class LeaderboardGVO : flash.Object
	{
		// constructor
		public LeaderboardGVO()
		{
		}

		// + define constants
		public static readonly flash.Array leaderBoardFilterStrings = new flash.Array("PLAYER", "FRIEND", "GUILD");
		/// <summary>
		/// Listed in the same order as leaderBoardFilterStrings, so an index of 2 picks GUILD in
		/// one and LeaderboardFilterGuild in the other.
		/// </summary>
		public static readonly flash.Array leaderBoardFilterLokaStrings = new flash.Array("LeaderboardFilterAll", "LeaderboardFilterFriends", "LeaderboardFilterGuild");
		public static readonly flash.Array leaderBoardTabLokaStrings = new flash.Array("LeaderboardTabPlayer", "LeaderboardTabGuild");
		public static readonly flash.Array leaderBoardTabStrings = new flash.Array("PLAYERID", "GUILDID");
		public const int LEADERBOARD_TYPE_PLAYER = 0;
		public const int LEADERBOARD_TYPE_GUILD = 1;

		// + define properties
		public int playerPosition = -1;
		public int guildPosition = -1;
		public bool requestingNewList;
		public int currentSelectedPage;
		public int currentSelectedFilter;
		public int selectedTabIndex;
		public double nextRefresh;
		public ArrayList entries = new ArrayList();
		public ArrayList pages = new ArrayList();
		public ArrayList leaderboardTypes = new ArrayList();

		// + define "r/o" accessors
		// + define methods
		// public methods
		public virtual void reset()
		{
			this.selectedTabIndex = 0;
			// Set to -1 here, whereas a new instance starts at 0; positions, lists and nextRefresh
			// are left unchanged.
			this.currentSelectedPage = -1;
			this.currentSelectedFilter = 0;
		}

		// protected methods
		// private methods
	}
}
