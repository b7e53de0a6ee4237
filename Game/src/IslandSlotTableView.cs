/*
 * Manages the grid of island slot views: it fills them from an island list, hides slots through a
 * filter, tracks the selected slot and relays slot clicks as events. The active filter and the
 * pair positions are static fields. Every instance shares them, and they persist between
 * setIslands calls. The routes view looks slots up here by index to place its route displays.
 */
using System;
using System.Collections;
using RalroTix;
using UnityEngine;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.gui.model.vo;
using System.Collections.Generic;

public class IslandSlotTableView : MonoBehaviour {
	[Serializable]
	public class IslandSlotHolder : ItemHolder<IslandSlotView, IslandGVO> { }

	public IslandSlotHolder islandSlots;
	public Event<IslandSlotView> onSelectSlot;
	public Event<IslandSlotView> onUnlock;
	public Event<IslandSlotView> onPurchase;
	public Event<IslandSlotView> onUnlockedSlotSelect;
	public Event<IslandSlotView> onGotoIsland;
	public RalroTix.Event onShipSelect;
	
	private static readonly Func<IslandGVO, bool> sAnyIslandFilter  = (island) => true;
	private static readonly Func<IslandGVO, bool> sColonizedFilter  = isColonizedIsland; 
	private static readonly Func<IslandGVO, bool> sIslandPairFilter = isIslandFromPair;
	
	/// <summary>
	/// Starts as the show-all filter; updateIslandSlotFilter replaces it and setIslands reads it.
	/// </summary>
	private static Func<IslandGVO, bool> sIslandSlotFilter = sAnyIslandFilter;
	
	private static int mIslandAPosition;
	private static int mIslandBPosition;
	
	public void setIslands(mx.collections.ArrayList islandList) {
		addIslandsTo(islandList, islandSlots, sIslandSlotFilter);
	}

	/// <summary>
	/// When enough views exist, all are deactivated and then reused. Islands are sorted by position
	/// and assigned to views in order. Trailing unused views stay deactivated. Slot views are
	/// hidden by the filter, not deactivated.
	/// </summary>
	private void addIslandsTo<TView>(IList islandList, ItemHolder<TView, IslandGVO> holder, Func<IslandGVO, bool> isShown) where TView : Component, IItemView<IslandGVO> {
		holder.setParent(this);
		if (holder.itemViews.Count < islandList.Count) {
			holder.setItems(islandList);
		} else {
			holder.deactivateAllItems();
			var islandsList = islandList.ofType<IslandGVO>().orderBy(island => island.position, Comparers.INT).toList();
			for (int i = 0; i < islandsList.Count; i++) {
				TView view = holder.itemViews[i];
				IslandGVO island = islandsList[i];
				view.update(island);
				if(view is IslandSlotView) {
					(view as IslandSlotView).isHidden = !isShown.Invoke( island );
				} else {
					view.setActive(isShown(island));
				}
			}
		}
	}

	private void addIslandsTo<TView>(mx.collections.ArrayList islandList, ItemHolder<TView, IslandGVO> holder, Func<IslandGVO, bool> isShown) where TView : Component, IItemView<IslandGVO> {
		addIslandsTo(islandList.getInternalList(), holder, isShown);
	}
	
	internal void showOnlyColonizedIslandSlots () {
		updateIslandSlotFilter(sColonizedFilter);
	}
	
	/// <summary>
	/// These static positions are read by the pair filter, so they are set before the filter is
	/// applied.
	/// </summary>
	internal void showOnlySelectedIslandSlots (IslandSlotView islandA, IslandSlotView islandB) {
		mIslandAPosition = islandA.island.position;
		mIslandBPosition = islandB.island.position;
		updateIslandSlotFilter(sIslandPairFilter);
	}
	
	internal void showAllIslandSlots () {
		updateIslandSlotFilter(sAnyIslandFilter);
		islandSlots.itemTable.Reposition();
	}

	private	void updateIslandSlotFilter (Func<IslandGVO, bool> isShown) {
		sIslandSlotFilter = isShown;
		foreach (IslandSlotView islandSlotView in this.islandSlots.itemViews) {
			islandSlotView.isHidden = !sIslandSlotFilter( islandSlotView.island );
			// Route overlays show only while the show-all filter is active.
			islandSlotView.showRoutes( isShown == sAnyIslandFilter );
		}
	}

	private	static bool isColonizedIsland(IslandGVO island) {
		return IslandScreenDefines.SlotState.COLONIZED == island.slotState;
	}

	private static bool isIslandFromPair(IslandGVO island) {
		return island.position == mIslandAPosition || island.position == mIslandBPosition;
	}

	/// <summary>
	/// Other selection sprites are cleared before this one is enabled and the event fires, so at
	/// most one sprite is active.
	/// </summary>
	public void selectItem(IslandSlotView slot) {
		disableAllSlotSelectionSpritesExcept(slot);
		enableSlotSelectionSpriteFor(slot);
		onSelectSlot.fire(slot);
		slot.onSelect();
	}
	
	public void unselectAllItems(bool now) {
		foreach (IslandSlotView islandSlotView in islandSlots.itemViews) {
			islandSlotView.onDeselect();
		}
		disableAllSlotSelectionSpritesExcept(null);
	}

	private void disableAllSlotSelectionSpritesExcept(IslandSlotView slot) {
		foreach (IslandSlotView islandSlotView in islandSlots.itemViews) {
			if (islandSlotView != slot) {
				islandSlotView.selectionSprite.SetActive(false);
			}
		}
	}

	private void enableSlotSelectionSpriteFor(IslandSlotView slot) {
		slot.selectionSprite.SetActive(true);
	}
	
	/// <summary>
	/// Calls onSelect on every slot, the same call selectItem makes for the chosen slot.
	/// </summary>
	public void removeIslandSlotLowLights() {
		foreach (IslandSlotView islandSlotView in islandSlots.itemViews) {
			islandSlotView.onSelect();
		}
	}
	
	/// <summary>
	/// Linear search by slotIndex; null when no slot has that index.
	/// </summary>
	public IslandSlotView getIslandSlotView(int idx) {
		foreach (IslandSlotView islandSlotView in islandSlots.itemViews) {
			if (islandSlotView.slotIndex == idx) {
				return islandSlotView;
			}
		}
		return null;
	}
	
	public void showInfo() {
		foreach (IslandSlotView islandSlotView in islandSlots.itemViews) {
			islandSlotView.showInfo();
		}
	}

	public void onUnlockClicked(IslandSlotView islandSlotView) {
		onUnlock.fire(islandSlotView);
	}

	public void onPurchaseClicked(IslandSlotView islandSlotView) {
		onPurchase.fire(islandSlotView);
	}

	public void onUnlockedSlotClicked(IslandSlotView islandSlotView) {
		onUnlockedSlotSelect.fire(islandSlotView);
	}

	public void onShipClicked() {
		onShipSelect.fire();
	}

	public void onGotoIslandClicked(IslandSlotView islandSlotView) {
		onGotoIsland.fire(islandSlotView);
	}
	
	public void updateShips() {
		foreach (IslandSlotView islandSlotView in islandSlots.itemViews) {
			islandSlotView.updateShips();
		}
	}
}

public static class IslandSlotTableViewExtensions
{
	/// <summary>
	/// As an extension method it can be called on a null reference, and then does nothing.
	/// </summary>
	public static void nullCheckedSelectItem(this IslandSlotTableView view, IslandSlotView selectedItem)
	{
		if (view != null) {
			view.selectItem(selectedItem);
		}
	}
}
