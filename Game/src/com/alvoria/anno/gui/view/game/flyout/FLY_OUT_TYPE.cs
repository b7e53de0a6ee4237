/*
 * Integer codes for the kinds of fly-out reward. The values 0 to 10 are each used once, though
 * they are declared out of numeric order.
 */
using flash;

namespace com.alvoria.anno.gui.view.game.flyout
{
	public class FLY_OUT_TYPE : Object
	{
		public const int UNDEFINED = 0;
		public const int RUBIES = 1;
		public const int GOOD = 4;
		public const int XP = 3;
		public const int COINS = 2;
		public const int BUILDING = 5;
		public const int ITEM = 6;
		public const int QUEST = 7;
		public const int PLANKS = 8;
		public const int KNOWLEDGE_POINTS = 9;
		public const int ISLAND = 10;
		
		public FLY_OUT_TYPE()
		{
			
		}
	}
}
