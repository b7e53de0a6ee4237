using com.alvoria.anno.good;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class SortedGoodVO : good.GoodVO
	{
		// constructor
		public SortedGoodVO(good.GoodVO good)
		{
			// good must not be null. Only id, amount and goodDefinition are copied, and sortIndex
			// starts at 0.
			this.id = good.id;
			this.amount = good.amount;
			this.goodDefinition = good.goodDefinition;
		}

		// + define constants
		// + define properties
		public int sortIndex;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
