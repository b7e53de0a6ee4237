/*
 * Pools item views instantiated from itemPrefab under itemTable. Views are never removed from
 * itemViews. They are only deactivated and later reactivated with new descriptions. setItems
 * matches descriptions to views by index, while addItem reuses the first inactive view and creates
 * a new one only when none is free. A created view joins itemViews inside the instantiate
 * callback, when it is wired to an ItemController that carries mParent and this holder. The
 * asynchronous addItems spreads items over frames, and a newer call or stopAsyncAddItems ends an
 * earlier run.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using RalroTix;

using UnityEngine;

namespace AOT.Views.Util
{
  /**
  * Default controller to manage items and rows, subitems and subrows.
  *
  * Handles all details to create, show, hide items which are defined by some kind of "description".
  */
  public class ItemHolder<TView, TDescription> where TView : Component, IItemView<TDescription> where TDescription : class
  {
    public UIDraggablePanel dragPanel;
    public ExpanderCollapser expanderCollapser;
    public Prefab itemPrefab;
    /// <summary>
    /// Filled at runtime as instances are created, so it is hidden from the Inspector.
    /// </summary>
    [HideInInspector]
    public List<TView> itemViews = new List<TView>(3);
    public UITable itemTable;

    private object mParent;
    /// <summary>
    /// Incremented for each asynchronous addItems call. A running coroutine compares its own ID
    /// against this value and stops once a newer run has started.
    /// </summary>
    private long latestCoroutineID = 0;
    private bool mAsyncAddItemsRunning = false;
    private bool mForceAsyncAddItemsStop = false;

    public IEnumerable genericItemViews { get { return itemViews; } }

    public void setParent(object parent)
    {
      mParent = parent;
    }

    public void setItems(IList itemDescriptions)
    {
      setItems(itemDescriptions, ScrollMode.KEEP_SCROLL_POSITION);
    }

    public void setItems(IList itemDescriptons, ScrollMode scrollMode)
    {
      setItems(itemDescriptons, itemDescriptons.Count, scrollMode);
    }

    public void setItems(IList itemDescriptions, int numItems, ScrollMode scrollMode)
    {
      // Keeps numItems within the list: 5 requested with 3 descriptions gives 3, and -1 gives 0.
      numItems = Mathf.Clamp(numItems, 0, itemDescriptions.Count);
      // set active items - creating new ones if required
      for (int index = 0; index < numItems; ++index)
      {
        object description = itemDescriptions[index];
        // A null entry skips its index, and the view at that index keeps its previous state and
        // description.
        if (description == null) continue;

        if (index < itemViews.Count)
        {
          itemViews[index].activateAndUpdate((TDescription)description);
        }
        else
        { // Item has to be created first
          // If instantiation completes later, the new view is appended when its callback runs, so
          // itemViews then follows completion order.
          createItem((TDescription)description, index);
        }
      }

      // set deactiveitems overfluous
      deactivateUnusedItems(numItems);
      if (scrollMode == ScrollMode.SCROLL_BACK_TO_TOP)
      {
        resetDragPanelPosition(dragPanel);
      }
    }

    public void setItem(TDescription itemDescription)
    {
      setItem(itemDescription, ScrollMode.KEEP_SCROLL_POSITION);
    }

    public void setItem(TDescription itemDescription, ScrollMode scrollMode)
    {
      // All views are hidden without repositioning, and addItem then reuses the first view, which
      // repositions the table when it activates.
      deactivateAllItems();
      addItem(itemDescription);
      if (scrollMode == ScrollMode.SCROLL_BACK_TO_TOP)
      {
        resetDragPanelPosition(dragPanel);
      }
    }

    public void addItems(IList itemDescriptions)
    {
      foreach (object description in itemDescriptions)
      {
        // Each description takes the first inactive view, so items fill the pool in list order.
        addItem((TDescription)description);
      }
    }

    public void stopAsyncAddItems()
    {
      if (mAsyncAddItemsRunning)
      {
        // The flag is only read by a running coroutine before its next item, so the current item
        // still finishes.
        mForceAsyncAddItemsStop = true;
      }
    }

    public void addItems(IList itemDescriptions, Action completeAction)
    {
      // The new ID exceeds every earlier one, so any coroutine already running exits at its next
      // check.
      var coroutineID = ++latestCoroutineID;
      E.startCoroutine(addItemsAsync(itemDescriptions, completeAction, coroutineID));
    }

    private IEnumerator addItemsAsync(IList itemDescriptions, Action completeAction, long couroutineID)
    {
      mAsyncAddItemsRunning = true;
      mForceAsyncAddItemsStop = false;
      foreach (object itemDescription in itemDescriptions)
      {
        // A run stopped early, whether superseded or forced, never invokes its completeAction.
        if (couroutineID < latestCoroutineID || mForceAsyncAddItemsStop)
        {
          mForceAsyncAddItemsStop = false;
          mAsyncAddItemsRunning = false;
          yield break; // Coroutine stopped, breaking loop and returning to MonoBahaviour
        }
        addItem((TDescription)itemDescription);
        // One item per frame: 10 descriptions take 10 frames to add.
        yield return null; // yield one frame, maximum count of entries per frame may also be set here.
      }
      mForceAsyncAddItemsStop = false;
      mAsyncAddItemsRunning = false;
      raiseCompleteAction(completeAction);
    }

    private void raiseCompleteAction(Action completeAction)
    {
      if (completeAction != null)
        completeAction();
    }

    public void addItem(TDescription itemDescription)
    {
      foreach (var view in itemViews)
      {
        if (!view.isActive())
        {
          view.activateAndUpdate(itemDescription);
          return;
        }
      }
      // In this case no item is free and a new one has to be created
      createItem(itemDescription, 0);
    }

    public void addItem(TDescription itemDescription, Action completeAction)
    {
      foreach (var view in itemViews)
      {
        if (!view.isActive())
        {
          view.activateAndUpdate(itemDescription);
          // completeAction is invoked directly here, so callers must pass a non-null action.
          completeAction();
          return;
        }
      }
      // In this case no item is free and a new one has to be created
      createItem(itemDescription, 0, completeAction);
    }

    public void deactivateAllItems()
    {
      foreach (var view in itemViews)
      {
        // Passing false skips table repositioning, which is left to whatever activates items next.
        view.deactivate(false);
      }
    }

    public int getNumActiveItems()
    {
      var numItems = 0;
      foreach (var view in itemViews)
      {
        if (view.isActive())
        {
          ++numItems;
        }
      }
      return numItems;
    }

    public void hide()
    {
      if (expanderCollapser != null)
        expanderCollapser.collapse();
    }

    public void show()
    {
      if (expanderCollapser != null)
        expanderCollapser.expand();
    }

    public void setVisible(bool isVisible)
    {
      if (isVisible)
      {
        show();
      }
      else
      {
        hide();
      }
    }

    public bool isVisible()
    {
      return !isHidden();
    }

    public bool isHidden()
    {
      // Returns true while the expander is collapsed, and false without an expander.
      return (expanderCollapser != null) && !expanderCollapser.expanderCollapser.IsExpanded;
    }

    /// <summary>
    /// Grows the pool to at least numItems views and leaves every view inactive. With 1 existing
    /// view and numItems 3, indices 1 and 2 each create one view, so 2 are created.
    /// </summary>
    public void reserve(int numItems)
    {
      // create items count must match numItems
      for (var index = 0; index < numItems; ++index)
      {
        // create a new view if necessary
        if (index >= itemViews.Count)
        {
          // A null description makes addItemToView skip activation and updating for this view.
          createItem(null, 0);
        }
      }
      deactivateAllItems();
    }

    private void createItem(TDescription itemDescription, int itemIndex)
    {
      createItemWithAction(itemDescription, itemIndex, null);
    }

    private void createItem(TDescription itemDescription, int itemIndex, Action completedAction)
    {
      createItemWithAction(itemDescription, itemIndex, completedAction);
    }

    private void createItemWithAction(TDescription itemDescription, int itemIndex, Action completedAction)
    {
      // Without an itemTable nothing is created, and completedAction is never called.
      if (itemTable != null)
      {
        Transform container = itemTable.transform;
        // The table's transform is passed both as parent and as placement reference, so new items
        // sit directly under the table.
        itemPrefab.instantiate(container, container,
        instantiatedItem =>
        {
          addItemToView(itemDescription, itemIndex, instantiatedItem, completedAction);
        });
      }
    }

    private void addItemToView(TDescription itemDescription, int itemIndex, GameObject instantiatedItem, Action completedAction)
    {
      TView itemView = instantiatedItem.GetComponent<TView>();
      if (itemView != null)
      {
        itemView.itemController = new ItemController(mParent, this, instantiatedItem, itemTable, dragPanel, itemIndex);
        // setup runs before the first update, so a view can register handlers before it receives
        // data.
        itemView.setup();
        if (itemDescription != null)
        {
          itemView.activateAndUpdate(itemDescription);
        }
        itemViews.Add(itemView);
        itemTable.repositionNow = true;
      }

      // The action runs even when the prefab has no TView component and nothing was added.
      if (completedAction != null)
      {
        completedAction();
      }
    }

    private void deactivateUnusedItems(int startIndex, bool repositionTableAfterwards = true)
    {
      if (itemViews != null)
      {
        for (var i = startIndex; i < itemViews.Count; ++i)
        {
          if (itemViews[i] != null)
          {
            // Each deactivation flags the table, and the assignment below then overrides that flag
            // with repositionTableAfterwards.
            itemViews[i].deactivate(true);
          }
        }
        if (itemTable != null)
        {
          itemTable.repositionNow = repositionTableAfterwards;
        }
      }
    }

    private static void resetDragPanelPosition(UIDraggablePanel dragPanel)
    {
      if (dragPanel != null)
      {
        dragPanel.scrollBackToStartPosition(true);
      }
    }
  }
}
