/*
 * Displays one island in the island cycle: its localized name, a size sprite, fertility icons and
 * a marker for the island currently shown. The owning IslandCycleView is found through the
 * IslandCycleMediator on every access. That view's selection collider decides which item counts as
 * selected.
 */
using UnityEngine;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;

public class IslandCycleItemView : MonoBehaviour, AOT.Views.IItemView<IslandGVO> {

	[System.Serializable]
	public class FertilityItemHolder : AOT.Views.Util.ItemHolder<CostItemView,string> {}

	public UILabel					nameLabel;
	public UISpriteBase				islandIcon;
	public UISpriteBase				islandIndicator;
	public FertilityItemHolder		fertilities;
	
	public BoxCollider				itemCollider;
	public TweenScale				scale;
	public ButtonDragPanelContentFocus focus;
	
	/// <summary>
	/// Indexed by island size 0 to 3; sizes 2 and 3 share the big sprite, and any other size is out
	/// of range.
	/// </summary>
	private static readonly string[] ISLAND_SPRITE_NAMES = new string[]{
												"GUI_IslandScreen_island_small", 
												"GUI_IslandScreen_island_mid", 
												"GUI_IslandScreen_island_big",
												"GUI_IslandScreen_island_big" };

	public AOT.Views.Util.ItemController itemController {
		get; 
		set; 
	}

	public IslandGVO description {
		get; 
		private set; 
	}

	private static BoxCollider selectionCollider {
		get {
			return islandCycleView.selectionCollider;
		}
	}

	public bool currentlySelected {
		get {
			// True while this item's collider bounds overlap the view's selection collider;
			// IslandCycleView polls this each frame.
			return itemCollider.bounds.Intersects( selectionCollider.bounds );
		}
	}

	private static IslandCycleView islandCycleView {
		get {
			// Returns null when the mediator is not registered or when its view component is not
			// an IslandCycleView.
			IslandCycleView view = null;
			var mediator = ApplicationFacade.instance.retrieveMediator("IslandCycleMediator") as AOT.Mediators.IslandCycleMediator;
			if( mediator != null ) {
				view = mediator.viewComponent as IslandCycleView;
			}
			return view;
		}
	}
	
	public void setup() {
		
	}
	
	public void update( IslandGVO island ) {
		
		this.description = island;

		this.setName( LocaManager.instance.getOptionalLocalizedIslandName( island.name ) );
		this.setSprite( island.size );

		this.fertilities.setItems( island.fertilitiesList.getInternalList() );
		
		this.setIslandIndicator( island.name );
	}

	// PRIVATE METHODS *************************************
	private void setName( string islandName ) {
		this.nameLabel.text = islandName;
	}
	
	private void setSprite( int size ) {
		this.islandIcon.spriteName = ISLAND_SPRITE_NAMES[size];
		this.islandIcon.MakePixelPerfect();
	}

	private void setIslandIndicator( string islandName ) {
		this.islandIndicator.enabled = ( islandName == islandCycleView.islandCycleMediator.actualIslandName );
	}

	// WIDGET CALLBACKS *****************************
	public void onClick() {
		// A click ends the cycle the same way a drag end does: it jumps to the view's active
		// island and hides the screen.
		islandCycleView.onIslandCycleDragEnd();
	}
}
