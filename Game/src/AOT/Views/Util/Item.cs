/*
 * Pairs a description with an optional view component and a table entry. A view is updated only
 * when both a view and a non-null description exist, so setView and update can come in either
 * order, and whichever comes second pushes the description. Subclasses supply the table entry name
 * through getName.
 */
using RalroTix;

using UnityEngine;

namespace AOT.Views.Util
{
	public class Item<TView, TDescription> where TView : Component, IItemView<TDescription>
	{
		private TDescription mItemDescription = default(TDescription);

		public bool forceInstance = false;
		public UITableBufferedEntry tableEntry = new UITableBufferedEntry();

		public TView view { get; private set; }

		public virtual string getName()
		{
			return null;
		}

		public TDescription getDescription()
		{
			return mItemDescription;
		}

		public void setView(TView viewInstance)
		{
			view = viewInstance;
			updateView();
			// The table entry follows the view: it holds the view's GameObject, or null when the
			// view is cleared.
			tableEntry.instance = view != null ? view.gameObject : null;
		}

		public void update(TDescription description)
		{
			updateDescription(description);
			updateView();
			updateTableChild();
		}

		protected virtual void updateDescription(TDescription description)
		{
			mItemDescription = description;
		}

		protected virtual void updateView()
		{
			if (view == null || mItemDescription == null)
			{
				return;
			}
			view.update(mItemDescription);
		}

		private void updateTableChild()
		{
			var name = getName();
			// The base getName returns null, so the entry's name stays unchanged unless a subclass
			// provides one.
			if (name.isNullOrEmpty())
			{
				return;
			}
			tableEntry.name = name;
		}
	}
}
