/*
 * Fills one inventory slot from an ItemGVO: its localized name, stack amount, a short description,
 * the icon, a use button, and a drag spawner chosen by the item's target type. update is the entry
 * point for each rebind. executeTapAction asks the InventoryMediator to apply the item when usage
 * is allowed, and displayInfo opens the info popup for the same item. Highlights are driven from
 * outside through setHighlight.
 */
using UnityEngine;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.item;
using RalroTix;
using RalroTix.Gui;
using AOT;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno.gui.view;
using System.Collections.Generic;

public class InventoryItemView : MonoBehaviour, AOT.Views.IItemView<ItemGVO> {
	
	public UILabel nameLabel;
	public UILabel descriptionLabel;
	public UILabel amountLabel;
	public AOT.Views.Util.IconHolder iconHolder;
	public GameObject useButtonRoot;
	public BuildingHandleSpawnTriggerHolder handleSpawner;
	public DragHandleSpawnTriggerHolder buffHandleSpawner;
	public UIButtonScale useButtonScale;
	public UISpriteBase useButtonBg;
	public ClippedMeshBase iconClipper;

	public AOT.Views.Util.ItemController itemController {
		get; 
		set; 
	}

	public ItemGVO description {
		get; 
		private set; 
	}

	private bool mAllowUsage = true;
	
	/// <summary>
	/// Disabling dims the use button background to half alpha and turns off every UIButtonScale
	/// under the use button root; either reference may be unassigned.
	/// </summary>
	public bool allowUsage {
		get { return this.mAllowUsage; }
		set { 
			this.mAllowUsage = value; 
			if( null != this.useButtonBg ) {
				this.useButtonBg.alpha = (value) ? 1 : 0.5f;
			}
			
			if( null != this.useButtonRoot ) {
				foreach( UIButtonScale scale in this.useButtonRoot.GetComponentsInChildren<UIButtonScale>() ) {
					scale.enabled = value;
				}
			}
		}
	}
	
	public void setup() {

	}

	public void update(ItemGVO description) {
		
		// update description
		this.description = description; 
		
		// set name
		string key = (description.hasDisplayName () ? description.displayName : description.name );
		string displayName = LocaManager.getInstance().getText("ITL", key, null );
		setName( displayName );
		
		// set amount
		setAmount( description);
		// Each rebind re-enables usage, undoing any earlier disable on this reused view.
		allowUsage = true;

		// set description.
		if( description.amount > 1 ) {
			string stackDescription = string.Format( "{0} x ", description.amount);
			this.descriptionLabel.text = stackDescription;
		} else {
			List<string> effectLines = ItemEffectGatherer.getLocalizedEffectTextsFrom( description );
			if( effectLines.Count > 0 ) {
				setDescription( effectLines[0] );
			} else {
				setDescription( LocaManager.getInstance().getText("IMT", key, null ));
			}
		}
		
		// set icon
		string iconName =  AOT.Gui.IconFinder.getIconFromItemGVO( description );
		
		setIcon( iconName );

		ItemVO itemVO = getItemVO( description );
		TargetType itemTargetType = itemVO.getItemDefinitionVO().targetType;
		
		// Both spawners are disabled first so a reused view keeps no spawner from its previous
		// item, and at most one is then set up. PlaceBuilding uses parameter 1 as the behaviour
		// name with this icon. BuildingType, Building and Ship targets use the buff spawner with
		// the item definition's display icon.
		handleSpawner.disableTrigger();
		buffHandleSpawner.disableTrigger();

		if( TargetType.PlaceBuilding == itemTargetType ) {
			string behaviourName = description.getParameter(1);
			handleSpawner.setup( behaviourName, iconName );
		} else if( TargetType.BuildingType == itemTargetType || TargetType.Building == itemTargetType || TargetType.Ship == itemTargetType ) {
			buffHandleSpawner.setup( itemVO, itemVO.displayIcon );
		}
		
		if( this.useButtonRoot != null ) {
			this.useButtonRoot.SetActive( description.isUsable );
		}
	}
	
	public void displayInfo() {
		UiView.INFO_POPUP.requestShow( this.description );
	}

	/// <summary>
	/// Single highlights go through UiHighlightAnimation, whose stop call takes no target; multi
	/// highlights start and stop per icon object.
	/// </summary>
	public void setHighlight( bool highlightActive, bool isMultiHighlight ) {
		if( !isMultiHighlight ) {
			if( highlightActive )
				UiHighlightAnimation.attachTo( this.iconClipper.gameObject );
			else
				UiHighlightAnimation.stop();
		} else {
			if (highlightActive)
					UiHighlightMultiAnimator.startAnimation( this.iconClipper.gameObject );
			else
					UiHighlightMultiAnimator.stopAnimation( this.iconClipper.gameObject );
		}
	}
	
	// PRIVATE METHODS *************************************
	private void setIcon( string iconName ) {
		this.iconHolder.setIcon( iconName, null, null );
		this.iconClipper.refreshState ();
	}
	
	private static string getAmount(ItemGVO description) {
		// Formats itemNumber as the amount text, so 4 becomes "4 x ".
		return string.Format( "{0} x ", description.itemNumber, ( 1 >= description.amount ) ? string.Empty : description.amount.toString() );
	}

	private static ItemVO getItemVO( ItemGVO description ) {
		// Looks up the component data for the item's entity id through mComponentController_Zone
		// and casts it to ItemVO.
		return com.alvoria.anno.@global.ui.mComponentController_Zone.getComponentDataForEntityNr( description.id ) as ItemVO;
	}

	private void setName( string name ) {
		this.nameLabel.text = name;
	}
	
	/// <summary>
	/// Expects a non-empty string and upper-cases only its first character.
	/// </summary>
	private void setDescription( string description ) {
		char[] letters = description.ToCharArray();
		letters[0] = char.ToUpperInvariant(letters[0]);
		this.descriptionLabel.text = new string( letters );
	}
	
	private void setAmount(ItemGVO description) {
		this.amountLabel.text = getAmount( description );
	}

	public void executeTapAction() {
		if( allowUsage ) {
			InventoryMediator inventoryMediator = (InventoryMediator)ApplicationFacade.instance.retrieveMediator ("InventoryMediator");
			inventoryMediator.onApplyItem( this, description );
		}
	}

}
