using System;
using com.alvoria.anno;
using com.alvoria.anno.guild;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class LeaderboardEntryGVO : flash.Object
	{
		// constructor
		public LeaderboardEntryGVO()
		{
		}

		// + define constants
		// + define properties
		public bool isPlayer;
		public bool isFriend;
		public bool sameGuild;
		public int id;
		public int rank;
		public int level;
		public double score;
		public string guildTag;
		public string playerName;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
