/*
 * Calls an island item view makes on its parent, each passing the view: select, abandon, buy
 * pending, colonize empty slot.
 */
namespace AOT.Views
{
	public interface IIslandItemViewParent
	{
		void selectItem(IslandItemView island);

		void onAbandonIslandClicked(IslandItemView islandItemView);

		void onBuyPendingIslandClicked(IslandItemView islandItemView);

		void onSelectEmptySlotAndColonizeClicked(IslandItemView islandItemView);
	}
}
