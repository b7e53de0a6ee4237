/*
 * Generic item view holding a settable ItemController, with a setup call and updates from a
 * TDescription.
 */
using AOT.Views.Util;

namespace AOT.Views
{
	public interface IItemView<TDescription>
	{
		ItemController itemController
		{
			get;
			set;
		}

		void setup();

		void update(TDescription description);
	}
}
