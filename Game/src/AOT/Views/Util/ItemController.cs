/*
 * Per-item struct that records an item's holder GameObject, the UITable that lays it out, an
 * optional drag panel, the owning parent object and an index. Activation and deactivation toggle
 * the holder and then keep the layout consistent. They flag the table for deferred repositioning,
 * keep a scrolled panel in bounds, and can also reposition the table at once. Because it is a
 * struct, each view holds its own copy of these references.
 */
using RalroTix.Util;

using UnityEngine;

namespace AOT.Views.Util
{
	/**
	 * Default controller to manage items and rows, subitems and subrows.
	 *
	 * Handles all details to create, show, hide items which are defined by some kind of "description".
	 */
	public struct ItemController
	{
		private readonly GameObject mHolder;
		private readonly UITable mContainer;
		private readonly UIDraggablePanel mDragPanel;

		private object mItemHolder;
		private readonly object mParent;

		public readonly int itemIndex;

		public GameObject holder { get { return mHolder; } }

		public object itemHolder { get { return mItemHolder; } }

		public ItemController(object parent, object itemHolder, GameObject holder, UITable container, UIDraggablePanel dragPanel,
			int itemIndex = 0)
		{
			mParent = parent;
			mItemHolder = itemHolder;
			mHolder = holder;
			mContainer = container;
			mDragPanel = dragPanel;
			this.itemIndex = itemIndex;
		}

		public T getParent<T>()
		{
			// A plain cast: a null parent gives null for reference types, and a parent of another
			// type throws InvalidCastException.
			return (T)mParent;
		}

		public void activate(bool isRepositioningRequired = true, bool forceRepositioning = false)
		{
			mHolder.activate();
			if (isRepositioningRequired)
			{
				// Only flags the table, so layout happens later. Passing forceRepositioning as
				// well lays it out immediately.
				mContainer.repositionNow = true;
			}
			// The list size just changed, so the scrolled content is brought back within the
			// panel's bounds, but only when the panel opts in and is currently active in the
			// hierarchy.
			if (mDragPanel != null && mDragPanel.restrictBoundsOnActivate && mDragPanel.gameObject.activeInHierarchy)
			{
				mDragPanel.RestrictWithinBounds(false);
			}
			if (forceRepositioning)
			{
				mContainer.Reposition();
			}
		}

		public void deactivate(bool isRepositioningRequired = true, bool forceRepositioning = false)
		{
			mHolder.deactivate();
			if (isRepositioningRequired)
			{
				mContainer.repositionNow = true;
			}
			if (mDragPanel != null && mDragPanel.restrictBoundsOnActivate && mDragPanel.gameObject.activeInHierarchy)
			{
				mDragPanel.RestrictWithinBounds(false);
			}
			if (forceRepositioning)
			{
				mContainer.Reposition();
			}
		}

		public void setActive(bool doActivate, bool isRepositioningRequired = true, bool forceRepositioning = false)
		{
			if (doActivate)
			{
				activate(isRepositioningRequired, forceRepositioning);
			}
			else
			{
				deactivate(isRepositioningRequired, forceRepositioning);
			}
		}

		public bool isActive()
		{
			// Uses activeSelf, so an item counts as active even when an ancestor is hidden.
			return mHolder.activeSelf;
		}
	}
}
