/*
 * Drives the island info button. It shows the current island's name on two labels and fills the
 * fertility icons, up to the number of icon slots. Clicking it toggles the island info screen, and
 * showing it re-enables the INFO button if that button's interaction state is disabled.
 */
using UnityEngine;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.util;
using System.Collections.Generic;
using RalroTix.Gui;
using RalroTix.Util;
using AOT;
using AOT.Gui;
using RalroTix.Ui;

public class IslandInfoButtonView : UiAnchorViewBehaviour, IUiHighlight {

	public UILabel islandName;
	public UILabel islandNameActive;
	public ExpanderCollapser	expander;
	public RalroTix.Ui.UiHighlight			highlight;
	public AOT.Views.Util.IconHolder[] activeButtonFertilityIcons;
	
	/// <summary>
	/// Exposes the assigned highlight for IUiHighlight.
	/// </summary>
	public RalroTix.Ui.UiHighlight uiHighlight {
		get { return this.highlight; }
	}
	
	public void onIslandChanged( IslandGVO island ) {
		if( null != this.islandName ) {
			this.islandName.text = locaManager.getOptionalLocalizedIslandName( island.name );
		}

		if( null != this.islandNameActive ) {
			this.islandNameActive.text = locaManager.getOptionalLocalizedIslandName( island.name );
		}

		onFertilitiesChanged( island.fertilitiesList.getInternalList() );
	}

	public override void show() {
		expander.expand();
		if( UiInteractionState.DISABLED == UiStateController.getInteractionState( UiButton.INFO ) ) {
			UiStateController.setState( UiButton.INFO, UiInteractionState.ENABLED );
		}
	}
	
	public override void hide() {
		expander.collapse();
	}

	// WIDGET CALLBACKS *****************************************
	
	public void onButtonClick() {
		UiView.ISLAND_INFO_SCREEN.requestToggle( null );
	}

	// PRIVATE METHODS **************************************

	private void onFertilitiesChanged( List<object> fertilities ) {
		disableAllIcons( this.activeButtonFertilityIcons );
		
		// All icons are hidden first, then one is filled per fertility up to the slot count. With
		// 3 slots, 5 fertilities show 3 icons and 1 fertility shows only the first. Each entry
		// must be a string.
		var nrOfIcons = Mathf.Min( this.activeButtonFertilityIcons.Length, fertilities.Count );
		for( int i = 0; i < nrOfIcons; ++i ) {
			this.activeButtonFertilityIcons[i].setIcon( ((string)fertilities[i]).camelCaseToLowerCase(), null, null );
			this.activeButtonFertilityIcons[i].icon.activate();
		}
	}

	private static void disableAllIcons( AOT.Views.Util.IconHolder[] icons ) {
		foreach( AOT.Views.Util.IconHolder icon in icons ) {
			icon.icon.deactivate();
		}
	}
}
