namespace com.alvoria.anno.gui.view.game.vo
{
	public class ItemProducedGVO : ItemGVO
	{
		// constructor
		public ItemProducedGVO() : base(false)
		{
		}

		// + define constants
		// + define properties
		// + define "r/o" accessors
		// + define methods
		// public methods
		public static ItemProducedGVO createFromItemGVO(ItemGVO item)
		{
			// item must not be null. Only the listed fields are carried over.
			return new ItemProducedGVO {empty = item.empty, id = item.id, name = item.name, displayName = item.displayName, displayIcon = item.displayIcon, content = item.content, amount = item.amount, quality = item.quality, icon = item.icon, instant = item.instant, itemNumber = item.itemNumber, itemType = item.itemType, itemTags = item.itemTags};
		}

		// protected methods
		// private methods
	}
}
