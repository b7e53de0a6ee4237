/*
 * Declares showing and hiding an item view, and separate show, hide and toggle calls for its
 * detail.
 */
namespace AOT.Avatar
{
	public interface IToggleableItemView
	{
		void show();

		void hide();

		void showDetail();

		void hideDetail();

		void toggleDetail();
	}
}
