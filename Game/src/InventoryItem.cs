/*
 * Wraps one inventory entry's view binding and keeps its highlight state. A single highlight sets
 * the forceInstance flag and makes the table entry visible. The multi-highlight flag is
 * remembered, so updateView can reapply it whenever the view is refreshed.
 */
using UnityEngine;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.gui.model.vo;
using RalroTix.Gui;
using AOT;
using AOT.Mediators;
using RalroTix.Util;
using com.alvoria.anno.gui.view;

public class InventoryItem : AOT.Views.Util.Item<InventoryItemView, ItemGVO> {

	private bool	mMultiHighlightIsActive;

	public void setHighlight( bool active, bool isMultiHighlight = false ) {
		if( !isMultiHighlight ) {
			if( active ) {
				forceInstance = true;
				this.tableEntry.isVisible = true;
			} else
				forceInstance = false;
		} else
			this.mMultiHighlightIsActive = active;

		// The view may be absent; the stored multi-highlight still applies on the next updateView.
		if( this.view != null ) {
			this.view.setHighlight( active, isMultiHighlight );
		}
	}

	protected override void updateView() {
		base.updateView();
		updateViewState( this.view );
	}

	public void updateViewState( InventoryItemView itemView ) {
		if( itemView == null )
			return;

		itemView.setHighlight( mMultiHighlightIsActive, true );
	}
}
