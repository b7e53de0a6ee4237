/*
 * Getter-only reward data for a fly-out: an integer type, an item name, an amount and a
 * DisplayObject.
 */
using flash.display;

namespace com.alvoria.anno.gui.view.game.flyout
{
	public interface IFlyOutReward
	{
		int type
		{
			get;
		}

		string itemName
		{
			get;
		}

		int amount
		{
			get;
		}

		DisplayObject display
		{
			get;
		}
	}
}
