/*
 * Lists explored islands through an item holder and passes clicks from the island item views on as
 * public events. setIslands fills the holder, records whether any island exists and refreshes the
 * placeholder entry. An active colonize setup also suppresses the placeholder. The table serves as
 * IIslandItemViewParent, so item views call selectItem or the click handlers here, and each of
 * these fires its matching event.
 */
using System;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using RalroTix;
using UnityEngine;
using M = RalroTix.M;
using E = RalroTix.E;
using System.Collections;
using mx.collections;
using IList = System.Collections.IList;
using System.Collections.Generic;

public partial class ExploredIslandTableView : MonoBehaviour, IIslandItemViewParent
{
	/// <summary>
	/// Accepts every island, so no entry is hidden.
	/// </summary>
	private readonly static Func<IslandGVO, bool> sAnyIslandFilter = __ => true;

	[Serializable]
	public class IslandItemHolder : ItemHolder<IslandItemView, IslandGVO> { }

	private bool mColonizeSetupIsActive = false;
	private bool mHasExploredIslands;
	public IslandItemHolder exploredIslands;
	public GameObject noIslandTableEntry;
	public GameObject noIslandTableOrSeparator;
	public bool colonizeSetupIsActive
	{
		get { return mColonizeSetupIsActive; }
	}

	public bool hasExploredIslands
	{
		get { return mHasExploredIslands; }
	}

	public Event<IslandItemView> onSelectItem;
	public Event<IslandItemView> onAbandonIsland;
	public Event<IslandItemView> onBuyPendingIsland;
	public Event<IslandItemView> onSelectEmptySlotAndColonize;

	public void setIslands(ArrayCollection islandList)
	{
		addIslandsTo(islandList.getInternalList(), exploredIslands, sAnyIslandFilter);
		// Recorded after the holder is filled and before the placeholder refresh, because that
		// refresh reads it.
		mHasExploredIslands = islandList.Length > 0;
		updateMissingExploredIslandTableEntryText();
	}

	public void showList()
	{
		updateMissingExploredIslandTableEntryText();
		exploredIslands.show();
	}

	/// <summary>
	/// Does not refresh the placeholder itself; the change shows on the next showList or
	/// setIslands.
	/// </summary>
	public void startColonizeSetup()
	{
		mColonizeSetupIsActive = true;
	}

	public void stopColonizeSetup()
	{
		mColonizeSetupIsActive = false;
		updateMissingExploredIslandTableEntryText();
	}

	/// <summary>
	/// The "no islands" entry stands in for the list while there is no explored island, except
	/// during colonize setup; its separator is shown whenever the entry is not.
	/// </summary>
	private void updateMissingExploredIslandTableEntryText()
	{
		bool showMissingEntry = !mHasExploredIslands && !mColonizeSetupIsActive;
		if (noIslandTableEntry != null)
		{
			noIslandTableEntry.SetActive(showMissingEntry);
		}
		if (noIslandTableOrSeparator != null)
		{
			noIslandTableOrSeparator.SetActive(!showMissingEntry);
		}
	}

	private void addIslandsTo(IList islandList, ItemHolder<IslandItemView, IslandGVO> holder, Func<IslandGVO, bool> isShown)
	{
		holder.setParent(this);
		// With fewer views than islands, setItems rebuilds from the list. Otherwise the existing
		// views are reused: all are deactivated, then the first N are updated and reactivated
		// through the filter. For example, 5 views and 3 islands update views 0 to 2 and leave
		// views 3 and 4 inactive.
		if (holder.itemViews.Count < islandList.Count)
		{
			holder.setItems(islandList);
		}
		else
		{
			holder.deactivateAllItems();
			List<IslandGVO> islandsAsList = islandList.ofType<IslandGVO>().toList();
			for (int i = 0; i < islandsAsList.Count; i++)
			{
				IslandItemView islandItemViewAsBehaviour = holder.itemViews[i];
				IslandGVO islandGVO = islandsAsList[i];
				islandItemViewAsBehaviour.update(islandGVO);
				islandItemViewAsBehaviour.setActive(isShown(islandGVO), false);
			}
		}
	}
	public void unselectListItems(bool now)
	{
		// Visits every item view, inactive ones included.
		foreach (IslandItemView islandItemView in exploredIslands.itemViews)
		{
			if (now)
			{
				islandItemView.onDeselectNow();
			}
			else
			{
				islandItemView.onDeselect();
			}
		}
	}

	public void selectItem(IslandItemView island)
	{
		onSelectItem.fire(island);
	}

	public void onAbandonIslandClicked(IslandItemView islandItemView)
	{
		onAbandonIsland.fire(islandItemView);
	}

	public void onBuyPendingIslandClicked(IslandItemView islandItemView)
	{
		onBuyPendingIsland.fire(islandItemView);
	}

	public void onSelectEmptySlotAndColonizeClicked(IslandItemView islandItemView)
	{
		onSelectEmptySlotAndColonize.fire(islandItemView);
	}
}

public static class ExploredIslandTableViewExtensions
{
	/// <summary>
	/// Lets callers with a parent that may be null select an item without checking first.
	/// </summary>
	public static void nullCheckedSelectItem(this IIslandItemViewParent view, IslandItemView selectedItem)
	{
		if (view != null)
		{
			view.selectItem(selectedItem);
		}
	}
}
