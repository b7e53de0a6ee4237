/*
 * Extension methods that give any IItemView the show and hide operations of the ItemController it
 * stores. Each one forwards to view.itemController, so the controller must be assigned before any
 * of them is called.
 */
namespace AOT.Views.Util
{
	public static class IItemViewExtensions
	{
		public static void activateAndUpdate<TDescription>(this IItemView<TDescription> view, TDescription description)
		{
			// The view is activated before it is updated, so it receives its new description while
			// already shown, with table repositioning requested by default.
			view.activate(true);
			view.update(description);
		}

		public static bool isActive<TDescription>(this IItemView<TDescription> view)
		{
			return view.itemController.isActive();
		}

		public static void activate<TDescription>(this IItemView<TDescription> view, bool isRepositioningRequired = true, bool froceRepositioning = false)
		{
			view.itemController.activate(isRepositioningRequired, froceRepositioning);
		}

		public static void deactivate<TDescription>(this IItemView<TDescription> view, bool isRepositioningRequired = true, bool froceRepositioning = false)
		{
			view.itemController.deactivate(isRepositioningRequired, froceRepositioning);
		}

		public static void setActive<TDescription>(this IItemView<TDescription> view, bool doActivate, bool isRepositioningRequired = true)
		{
			view.itemController.setActive(doActivate, isRepositioningRequired);
		}
	}
}
