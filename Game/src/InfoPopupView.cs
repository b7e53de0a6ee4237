/*
 * Shows a detail popup for one item, which may be an inventory item, a shop offer or a production
 * entry. A caller stores the item with setItem and later calls the parameterless show, which picks
 * the matching typed show by runtime type. Each typed show fills the title, description, mood
 * text, icon and effect list, scrolls the effect list back to its start and expands the popup.
 * hide only collapses the expander, leaving the labels as they were.
 */
using UnityEngine;
using System.Collections.Generic;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.gui.model.vo;
using RalroTix;
using RalroTix.Gui;
using com.alvoria.anno.itemproduction;
using com.alvoria.util;
using System;
using com.alvoria.anno.gui.view;


public class InfoPopupView : UiAnchorViewBehaviour {

	[System.Serializable]
	public class EffectItemHolder : AOT.Views.Util.ItemHolder<EffectItemView, ItemGVO> {}

	public EffectItemHolder effects;
	public ExpanderCollapser expander;
	public UILabel titleLabel;
	public UILabel itemTypeLabel;
	public UILabel descriptionLabel;
	public UILabel moodTextLabel;
	public AOT.Views.Util.IconHolder icon;

	/// <summary>
	/// Shared empty list handed to the effect holder for in-app products, so they show no effects
	/// without allocating a new list each time.
	/// </summary>
	private static readonly List<ItemGVO> EMPTY_LIST = new List<ItemGVO> ();

	public ExpanderCollapserInternal accessExpanderCollapser() {
		return this.expander.expanderCollapser;
	}

	private object mItem;

	public void setItem( object item ) {
		this.mItem = item;
	}

	/// <summary>
	/// Tries the three supported types in order and stops at the first match; any other object, or
	/// null, leaves the popup unchanged.
	/// </summary>
	public override void show() {
		ItemGVO itemGVO = this.mItem as ItemGVO;
		if( itemGVO != null ) {
			this.show( itemGVO );
			return;
		}

		ShopItemGVO shopItemGVO = this.mItem as ShopItemGVO;
		if( shopItemGVO != null ) {
			this.show( shopItemGVO );
			return;
		}

		ProductionItemVO productionItemVO = this.mItem as ProductionItemVO;
		if( productionItemVO != null ) {
			this.show( productionItemVO );
			return;
		}
	}
	
	public void show( ItemGVO item ) {
		// The display name, when present, is the localization key for title, description and mood
		// text; otherwise the raw name is used.
		string actualName = item.hasDisplayName() ? item.displayName : item.name;

		titleLabel.setLocalizedItemText( actualName );
		
		descriptionLabel.setLocalizedItemDescriptionText( actualName );
		
		moodTextLabel.setLocalizedMoodText( actualName );
		
		icon.setIcon( AOT.Gui.IconFinder.getIconFromItemGVO( item ), null, null );
		
		effects.setItems( ItemEffectGatherer.getEffects( item ) );

		effects.dragPanel.scrollBackToStartPosition( true );
		expander.expand();
	}

	public void show( ShopItemGVO shopItem ) {
		icon.setIcon( shopItem.iconName.camelCaseToLowerCase(), null, null  );
		// Offers without an in-app product use localized texts keyed on the shop item name; store
		// products show the product's own title and description instead.
		if( shopItem.inAppProduct == null ) {
			titleLabel.setLocalizedItemText( shopItem.name );
			
			moodTextLabel.setLocalizedMoodText( shopItem.name );
			
			descriptionLabel.setLocalizedItemDescriptionText( shopItem.name );
		 
			// A failure while gathering effects is swallowed so the popup still opens; setItems is
			// then not called, so the effect list keeps its previous content.
			try {
				effects.setItems( ItemEffectGatherer.getEffects( shopItem ) );
			} catch( Exception ) {}
		
		} else {
			RalroTix.InAppPurchase.InAppProduct product = shopItem.inAppProduct;
			titleLabel.text = product.title;
			moodTextLabel.text = string.Empty;
			descriptionLabel.text = product.description;
			effects.setItems( EMPTY_LIST ); 
		}
		effects.dragPanel.scrollBackToStartPosition( true );	
		expander.expand();
	}

	public void show( ProductionItemVO description ) {
		string actualName = description.displayName.isNullOrEmpty() ? description.name : description.displayName;

		titleLabel.setLocalizedItemText( actualName );
		
		descriptionLabel.setLocalizedItemDescriptionText( actualName );
	
		moodTextLabel.setLocalizedMoodText( actualName );
		
		icon.setIcon( description.displayIcon.camelCaseToLowerCase(), null, null );
		try {
			effects.setItems( ItemEffectGatherer.getEffects( description ) );
		} catch( Exception ) {
		}

		effects.dragPanel.scrollBackToStartPosition( true );
		expander.expand();
	}

	public override void hide() {
		expander.collapse();
	}
}
