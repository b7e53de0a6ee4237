/*
 * Builds the stacked inventory list. setInventoryItems keeps only ItemGVO entries and merges those
 * the ClassEquality comparer treats as equal. It then sorts the stacks by name with ordinal
 * comparison and hands the list to the buffered item holder. The same list instance is reused and
 * cleared on each call, so a list returned by getStackedInventory changes on the next update.
 */
using UnityEngine;
using System.Collections.Generic;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.gui.model.vo;
using RalroTix;
using RalroTix.Gui;
using System;

public class InventoryView : UiAnchorViewBehaviour {

	[System.Serializable]
	public class InventoryItemHolder : AOT.Views.Util.ItemHolderBuffered<InventoryItemView,InventoryItem,ItemGVO> {}

	public InventoryItemHolder			itemHolder;
	public ExpanderCollapser			expander;
	
	private List<ItemGVO>	mStackedItemList;
	private static readonly ClassEquality<ItemGVO> ITEM_COMPARER = new ClassEquality<ItemGVO>();


	public void setInventoryItems( List<object> inventory )	{
		generateStackedInventory( inventory );

		itemHolder.setParent(this);		
		itemHolder.setItems(  mStackedItemList );
	}

	private void generateStackedInventory( List<object> inventory )	{
		this.clearItemList( inventory );
		
		var grouped = F.groupBy( F.ofType<ItemGVO>( inventory ), ( ItemGVO item ) => item, ITEM_COMPARER );
		var groups = F.orderBy( grouped, ( Grouping<ItemGVO, ItemGVO> grouping ) => grouping.Key.name, Comparers.ORDINAL_STRING );
		
		foreach( var group in groups ) {
			
			// Each stack is a clone of its group's key with itemNumber summed over the group, so
			// entries of 2, 0 and 1 give 3. Stacks where neither amount nor itemNumber is above
			// zero are dropped.
			ItemGVO description = group.Key.clone();
			description.itemNumber = F.sum( group, ( ItemGVO item ) => item.itemNumber );
			
			if( description.amount <= 0 && description.itemNumber <= 0 )
				continue;
			
			mStackedItemList.Add( description );
		}
	}

	public List<ItemGVO> getStackedInventory() {
		return mStackedItemList;
	}

	private void clearItemList( List<object> inventory ) {
		if( null == mStackedItemList ) {
			// The first call sizes the list at half the incoming count; later calls clear it in
			// place.
			int nrOfStackOptions = inventory.Count/2;
			mStackedItemList = new List<ItemGVO>( nrOfStackOptions );
		} else {
			mStackedItemList.Clear();
		}
	}

	public override void show() {
		this.expander.expand();
	}
	
	public override void hide() {
		this.expander.collapse();
	}
}
