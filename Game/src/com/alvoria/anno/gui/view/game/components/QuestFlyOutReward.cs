/*
 * IFlyOutReward placeholder for quests that carries no data: type 0, which matches
 * FLY_OUT_TYPE.UNDEFINED, a null name and display, amount 0, and a setter that discards its value.
 */
using flash;
using flash.display;
using com.alvoria.anno.gui.view.game.flyout;

namespace com.alvoria.anno.gui.view.game.components
{
	public class QuestFlyOutReward : Object, IFlyOutReward
	{
		public QuestFlyOutReward()
		{

		}
		
		
		public int type
		{
			get
			{
				return 0;
			}
		}
		
		public string itemName
		{
			get
			{
				return null;
			}
		}
		
		public int amount
		{
			get
			{
				return 0;
			}
		}
		
		public DisplayObject display
		{
			get
			{
				return null;
			}
			set
			{
			}
		}
	}

}
