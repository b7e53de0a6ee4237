/*
 * Keeps a list of item models in step with a buffered table, and builds or reuses view GameObjects
 * only for entries the table reports as visible. setItems updates existing items in place by
 * index, appends new ones through addItem, then removes every item past the last one written.
 * addItem hooks each table entry's visibility callback to visibilityChanged, which either attaches
 * a view (a reused inactive view, a view taken from the oldest pooled item, or a new prefab
 * instance) or moves the item in or out of the pool. mItemsByTableChild must hold every entry in
 * the table, because visibilityChanged indexes it directly and a missing key throws.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using AOT.Avatar;
using RalroTix.Localization;
using RalroTix;
using com.alvoria.anno.friend;

namespace AOT.Views.Util
{
	public class ItemHolderBuffered<TView, TItem, TDescription>
			where TView : Component, IItemView<TDescription> where TItem : Item<TView, TDescription>, new() {

		public UIDraggablePanel dragPanel;

		public ExpanderCollapser expanderCollapser;

		public Prefab itemPrefab;

		public UITableBuffered itemTable;

		[HideInInspector]
		private readonly List<TView> mItemViews = new List<TView>(3);

		public List<TItem> items = new List<TItem>();

		private readonly Dictionary<UITableBufferedEntry, TItem> mItemsByTableChild = new Dictionary<UITableBufferedEntry, TItem>();

		/// <summary>
		/// Items that are out of view but still hold their view; index 0 is the oldest and is the
		/// first to give up its view.
		/// </summary>
		private readonly List<TItem> mAvailableItemViews = new List<TItem>();

		private object mParent;

		/// <summary>
		/// Zero or less turns pooling off, so hidden items drop their views at once.
		/// </summary>
		public int minItemViewPoolSize = 1;

		public void setParent(object parent) {
			mParent = parent;
		}

		public void setItems(IList itemDescriptions) {
			setItems(itemDescriptions, ScrollMode.KEEP_SCROLL_POSITION);
		}

		public void setItems(IList itemDescriptons, ScrollMode scrollMode) {
			setItems(itemDescriptons, 0, itemDescriptons.Count, scrollMode);
		}

		/// <summary>
		/// Descriptions are always read from index 0, while items are written from startIndex on:
		/// startIndex 2 and numItems 3 send descriptions 0, 1 and 2 to items 2, 3 and 4.
		/// </summary>
		public void setItems(IList itemDescriptions, int startIndex, int numItems, ScrollMode scrollMode) {
			startIndex = UnityEngine.Mathf.Max(startIndex, 0);
			numItems = UnityEngine.Mathf.Clamp(numItems, 0, itemDescriptions.Count);
			for (int i = 0; i < numItems; ++i, ++startIndex) {
				object itemDescription = itemDescriptions[i];

				// The loop increment still runs on continue, so a null description leaves any
				// existing item at that index with its old description.
				if (itemDescription == null)
					continue;

				if (startIndex < items.Count) {
					items[startIndex].update((TDescription) itemDescription);
				} else {
					addItem((TDescription) itemDescription);
				}
			}
			// startIndex now points past the last slot written, so with 5 items and 3 descriptions
			// from 0, items 3 and 4 are removed.
			deactivateUnusedItems(startIndex);

			if (scrollMode == ScrollMode.SCROLL_BACK_TO_TOP) {
				resetDragPanelPosition(dragPanel);
			}
		}

		public void setItem(TDescription itemDescription) {
			setItem(itemDescription, ScrollMode.KEEP_SCROLL_POSITION);
		}

		public void setItem(TDescription itemDescription, ScrollMode scrollMode) {
			deactivateAllItems();
			addItem(itemDescription);
			if (scrollMode == ScrollMode.SCROLL_BACK_TO_TOP) {
				resetDragPanelPosition(dragPanel);
			}
		}

		public void addItem(TDescription itemDescription) {
			var item = new TItem();
			item.update(itemDescription);
			// The map entry is set before the table gets the entry, so it is already there
			// whenever the table reports on it.
			item.tableEntry.visibilityChanged = visibilityChanged;
			items.Add(item);
			mItemsByTableChild[item.tableEntry] = item;
			itemTable.addEntry(item.tableEntry);
		}

		public void visibilityChanged(UITableBufferedEntry tableEntry, bool isVisible, bool reset) {
			if (!tableEntry.hasInstance) {
				var item = mItemsByTableChild[tableEntry];
				// An entry without an instance gets a view when it becomes visible, or when a
				// highlight has set forceInstance.
				if (isVisible || item.forceInstance) {
					activateItemView(item);
				}
			} else {
				setTableEntryVisibility(mItemsByTableChild[tableEntry], isVisible, reset);
			}
		}

		private void setTableEntryVisibility(TItem item, bool isVisible, bool reset) {
			if (item.view == null)
				return;

			// A forced item keeps its view while scrolled out of sight.
			if (item.forceInstance && !isVisible)
				return;

			// With pooling off, or on reset, a hidden item drops its view straight away; a reset
			// with pooling on also empties the whole pool.
			if (minItemViewPoolSize <= 0 || reset) {
				if (!isVisible) {
					item.setView(null);
				}

				if (minItemViewPoolSize > 0) {
					clearPool();
				}
			} else {
				if (isVisible) {
					mAvailableItemViews.Remove(item);
				} else {
					mAvailableItemViews.Add(item);
				}
			}
		}

		private void activateItemView(TItem item) {
			bool activated = activateUnusedItemView(item);
			if (activated)
				return;

			// The oldest pooled item gives up its view only once the pool has reached
			// minItemViewPoolSize, and the search is retried; if no view is inactive after that, a
			// new prefab instance is made.
			if (minItemViewPoolSize > 0 && mItemViews.Count >= minItemViewPoolSize && 0 < mAvailableItemViews.Count) {
				mAvailableItemViews[0].setView(null);
				mAvailableItemViews.RemoveAt(0);
				activated = activateUnusedItemView(item);
				if (activated)
					return;
			}
			createItem(item);
		}

		private bool activateUnusedItemView(TItem item) {
			for (int i = 0; i < mItemViews.Count; ++i) {
				var itemView = mItemViews[i];
				// A view counts as free when its GameObject is inactive in itself.
				if (!mItemViews[i].gameObject.activeSelf) {
					itemView.activate(false);
					item.setView(itemView);

					return true;
				}
			}
			return false;
		}

		private void clearPool() {
			if (0 < mAvailableItemViews.Count) {
				for (int i = 0; i < mAvailableItemViews.Count; ++i) {
					mAvailableItemViews[i].setView(null);
				}
				mAvailableItemViews.Clear();
			}
		}

		public void deactivateAllItems() {
			deactivateUnusedItems(0);
		}

		public int getNumActiveItems() {
			return items.Count;
		}

		public void hide() {
			if (expanderCollapser != null)
				expanderCollapser.collapse();
		}

		public void show() {
			if (expanderCollapser != null)
				expanderCollapser.expand();
		}

		public void setVisible(bool isVisible) {
			if (isVisible)
				show();
			else
				hide();
		}

		public bool isVisible() {
			return !isHidden();
		}

		/// <summary>
		/// Without an expanderCollapser the holder never counts as hidden.
		/// </summary>
		public bool isHidden() {
			 return expanderCollapser != null && !expanderCollapser.expanderCollapser.IsExpanded;
		}

		private void createItem(TItem item) {
			createItemWithAction(item, 0);
		}

		private void createItem(TItem item, int itemIndex) {
			createItemWithAction(item, itemIndex);
		}

		private void createItem(TItem item, int itemIndex, Action completedAction) {
			createItemWithAction(item, itemIndex, completedAction);
		}

		private void createItemWithAction(TItem item, int itemIndex, Action completedAction = null) {
			if (itemTable != null) {
				var transform = itemTable.childNode;
				// The view arrives through a callback, so the item has no view until it runs;
				// without an itemTable nothing is created.
				itemPrefab.instantiate(transform, transform, instantiatedItem => {
					addItemToView(item, itemIndex, instantiatedItem, completedAction);
				}, null);
			}
		}

		private void addItemToView(TItem item, int itemIndex, GameObject instantiatedItem, Action completedAction) {
			var itemView = instantiatedItem.GetComponent<TView>();
			// If the prefab has no TView component, the item stays without a view, but
			// completedAction still runs.
			if (null != itemView) {
				itemView.itemController = new ItemController(mParent, this, instantiatedItem, itemTable, dragPanel, itemIndex);
				itemView.setup();
				itemView.activate(false);
				itemView.update(item.getDescription());
				item.setView(itemView);
				mItemViews.Add(itemView);
			}

			if (completedAction != null)
				completedAction();
		}

		private void deactivateUnusedItems(int startIndex, bool repositionTableAfterwards = true) {
			if (items != null) {
				for (int i = startIndex; i < items.Count; ++i) {
					if (items[i] != null) {
						items[i].setView(null);
						if (itemTable != null) {
							itemTable.removeEntry(items[i].tableEntry);
						}
						if (mAvailableItemViews.Contains(items[i]))
							mAvailableItemViews.Remove(items[i]);
						mItemsByTableChild.Remove(items[i].tableEntry);
						// After RemoveAt, i is stepped back so the item that shifted into this
						// slot is checked too; null items are skipped and stay in the list.
						items.RemoveAt(i);
						--i;
					}
				}

				if (itemTable != null)
					itemTable.repositionNow = repositionTableAfterwards;
			}
		}

		private static void resetDragPanelPosition(UIDraggablePanel dragPanel) {
			if (dragPanel != null) {
				dragPanel.scrollBackToStartPosition(true);
			}
		}
	}
}
