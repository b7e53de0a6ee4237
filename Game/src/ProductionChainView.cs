/*
 * Fills a production chain tree: holder 0 gets the root producer, and holder i+1 gets the
 * buildings of level i. Levels beyond the available holders are dropped. Item clicks are relayed
 * to parentView, which must be assigned before any click.
 */
using System.Collections.Generic;
using com.alvoria.anno.clientlogic;
using AOT.Views.Util;
using flash;
using RalroTix.Util;
using UnityEngine;


public class ProductionChainView : UnityEngine.MonoBehaviour {
	[System.Serializable] public class ProductionChainItemHolder : ItemHolder<ProductionChainItemView, BuildingGVO> {}

	public byte[] rawTreeDescription = null;
	[SerializeField] public ProductionChainItemHolder[] nodes;

	[SerializeField] public GameObject holder;
	[SerializeField] public UITable parent;

	[HideInInspector]
	public ProductionChainWindowView parentView;
	
	public void setItems(BuildingGVO rootProducer, List<List<BuildingGVO>> buildings) {
		nodes[0].setParent(this);
		nodes[0].setItem(rootProducer);
		
		// With 4 holders and 5 levels, levels 0 to 2 fill holders 1 to 3, and levels 3 and 4 are
		// skipped.
		for (var i = 0; i < buildings.Count; i++) {
			if (i + 2 <= nodes.Length) {
				nodes[1 + i].setParent(this);
				nodes[1 + i].setItems(buildings[i]);
			}
		}
	}

	/// <summary>
	/// Forces the table to lay out its children again each time the view is enabled.
	/// </summary>
	public void OnEnable() {
		parent.repositionNow = true;
	}

	public void show() {
		holder.activate();
	}

	public void hide() {
		holder.deactivate();
	}

	public void onItemSelected(BuildingGVO description, BuildingHandleSpawnTriggerHolder holder) {
		this.parentView.onProductionChainItemSelected(description, holder);
	}
}
