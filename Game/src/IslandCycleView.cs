/*
 * Runs the island cycle screen, a draggable strip of island items whose middle slot is the
 * selected island. Global drag input scrolls the panel. Each frame, Update picks the item under
 * the selection collider and currentSelectedItem focuses it. Once that focus move ends, the
 * mediator shifts the island list in the drag direction and the view refocuses the middle slot.
 * Ending a drag jumps to the active island and hides the screen.
 */
using UnityEngine;
using System.Collections;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view;
using System.Linq;
using System;
using RalroTix;
using RalroTix.Gui;
using AOT.Gui;

public class IslandCycleView : UiAnchorViewBehaviour {

	[System.Serializable]
	public class IslandItemHolder : AOT.Views.Util.ItemHolder<IslandCycleItemView,com.alvoria.anno.gui.model.vo.IslandGVO> {}
	
	/// <summary>
	/// Index of the middle item view; items below it lie to the left and items above it to the
	/// right.
	/// </summary>
	const int CENTER = 3;

	public enum CycleDirection{ LEFT, CENTER, RIGHT };

	[RangeAttribute(0.0f, 0.1f)]
	public float 				dragFactor = 0.005f;
	public float				dragTreshold = 5.0f;
	public float				focusFactor = 5.0f;

	public IslandItemHolder		itemHolder;
	public ExpanderCollapser	expander;
	public BoxCollider			selectionCollider;
	public UIDraggablePanel 	draggablePanel;

	public AOT.Mediators.IslandCycleMediator islandCycleMediator {
		get {
			return (AOT.Mediators.IslandCycleMediator)ApplicationFacade.getInstance().retrieveMediator("IslandCycleMediator");
		}
	}

	private IslandCycleItemView middleItem {
		get {
			return itemHolder.itemViews[CENTER];
		}
	}

	ButtonDragPanelContentFocus	mFocus;
	IslandCycleItemView			mActiveItem;
	Vector2						mDragDelta;
	bool						mViewActive;
	bool						mFocusActive;

	// UNITY CALLBACKS **************************

	public override void Awake () {
		base.Awake();
		// Subscribes to the global island cycle input here and unsubscribes in OnDestroy, so the
		// shared input does not keep calling a destroyed view.
		AotGlobals.islandCycleInput.islandCycleDragMove += this.onIslandCycleDragMove;
		AotGlobals.islandCycleInput.islandCycleDragEnd += this.onIslandCycleDragEnd;
	}

	public override void OnDestroy () {
		AotGlobals.islandCycleInput.islandCycleDragMove -= this.onIslandCycleDragMove;
		AotGlobals.islandCycleInput.islandCycleDragEnd -= this.onIslandCycleDragEnd;
		base.OnDestroy();
	}

	private void onIslandCycleDragMove( Vector2 delta ) {
		// The delta is stored even while inactive; currentSelectedItem reads its x to choose
		// between a snap and an animated focus.
		mDragDelta = delta;
		if( !mViewActive ) {
			return;
		}
		draggablePanel.scrollWheelFactor = dragFactor;
		
		// Manual scrolling is skipped while a focus move is animating, so the two movements do not
		// fight.
		if( !mFocusActive ) {
			draggablePanel.Scroll ( -delta.x );
		}
	}
	
	public void onIslandCycleDragEnd() {
		if( !mViewActive ) {
			return;
		}
		if( mActiveItem != null ) {
			com.alvoria.anno.gui.model.ZoneProxy.jumpTo( mActiveItem.description.id, 0, 0, 0 );
		}
		UiView.ISLAND_CYCLE_SCREEN.requestHide( null );
	}

	// INTERFACE IMPLEMENTATION *****************
	
	public override void show() {
		loadingRoot.SetActive( true );
		expander.expand();
		E.startCoroutine( this.setFocusWhenReady() );
	}
	
	private System.Collections.IEnumerator setFocusWhenReady() {
		while( expander.mode != ExpanderCollapser.Mode.EXPANDED ) {
			yield return null;
		}
		mViewActive = true;
		this.setFocus( this.middleItem, 0.0f );
		// Drag and selection handling only start here, once the expander is fully expanded; the
		// drag gesture recognizer is switched off while the cycle is open and back on in hide.
		FindObjectOfType<MeltalorDragGestureRecognizer>().enabled = false;
	}
	
	public override void hide() {
		mViewActive = false;
		expander.collapse();
		FindObjectOfType<MeltalorDragGestureRecognizer>().enabled = true;
	}

	public void setIslandList( System.Collections.Generic.List<com.alvoria.anno.gui.model.vo.IslandGVO> islands ) {
		itemHolder.setParent(this);
		itemHolder.setItems( islands );
	}

	public void Update() {
		if( mViewActive ) {
			foreach( IslandCycleItemView itemView in this.itemHolder.itemViews ) {
				if( itemView.currentlySelected ) {
					this.currentSelectedItem( itemView );
					break;
				}
			}
		}
	}

	public void currentSelectedItem( IslandCycleItemView item ) {
		if( item == mActiveItem ) {
			return;
		}
		// Picks a direction from the item's index, so index 2 gives LEFT and 5 gives RIGHT;
		// selecting the middle item never shifts the list.
		var direction = CycleDirection.CENTER;
		if( item.itemController.itemIndex < CENTER ) {
			direction = CycleDirection.LEFT;
		} else if( item.itemController.itemIndex > CENTER ) {
			direction = CycleDirection.RIGHT;
		}
		if( direction == CycleDirection.CENTER ) {
			return;
		}

		// A fast drag, with x beyond dragTreshold, snaps scales and focus at once; a slower one
		// plays the scale tweens and focuses with focusFactor as the delay.
		if( Mathf.Abs( mDragDelta.x ) > this.dragTreshold ) {
			setScale( item, true );
			setFocus( item, 0.0f );
		} else {
			setScale( item, false );
			setFocus( item, this.focusFactor );
		}
		
		E.startCoroutine( updateIslandListWhenReady( direction ) );
	}

	private void setScale( IslandCycleItemView selectedItem, bool reset ) {
		if( reset ) {			
			updateLocalScale();
		} else {
			foreach( IslandCycleItemView itemView in this.itemHolder.itemViews ) {
				itemView.scale.Play( (itemView == selectedItem) );
			}
		}
	}

	private void setFocus( IslandCycleItemView item, float delay ) {
		this.mFocus = item.focus;
		this.mFocus.offset.x = -item.transform.localPosition.x;
		// mFocusActive stays true until the focus finishes, at once for a zero delay or through
		// the trigger callback otherwise; scrolling and updateIslandListWhenReady both wait on it.
		mFocusActive = true;
		if( delay <= 0.0f ) {
			this.mFocus.moveToOffsetPositionNow();
			this.mFocusActive = false;
		} else {
			this.mFocus.trigger( delay, () => { this.mFocusActive = false; } );
		}
		this.mActiveItem = item;
	}
	
	/// <summary>
	/// Waits for the focus move to finish before asking the mediator to shift the list, then resets
	/// the scales and snaps the focus back to the middle slot.
	/// </summary>
	private System.Collections.IEnumerator updateIslandListWhenReady( CycleDirection direction ) {
		while( mFocusActive ) {
			yield return null;
		}
		islandCycleMediator.updateIslandList( direction );
		updateLocalScale();
		setFocus( this.middleItem, 0.0f );
	}

	/// <summary>
	/// The middle item takes its tween's end scale and every other item takes its start scale.
	/// </summary>
	private void updateLocalScale() {
		foreach( IslandCycleItemView itemView in this.itemHolder.itemViews ) {
			if( itemView == this.middleItem ) {
				this.middleItem.scale.transform.localScale = this.middleItem.scale.to;
			} else {
				itemView.scale.transform.localScale = itemView.scale.from;
			}
		}
	}
}
