/*
 * Plain data for one leaderboard page, with its name stored in a Dictionary.
 */
using flash;
using flash.utils;
namespace com.alvoria.anno.gui.view.game.vo
{
	public class LeaderboardPageGVO : Object
	{
		public int id;
		public string title;
		public string icon;
		public bool selected;
		public Dictionary name = new Dictionary();
		public LeaderboardPageGVO()
		{
		}
	}
}
