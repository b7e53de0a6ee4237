/*
 * Shows a button that expands and collapses with the view and displays the island name from
 * LocaManager, or nothing for a null island. On click it collapses and switches to island 1 once
 * the collapse has finished.
 */
using System.Collections;

using UnityEngine;

using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;

using AOT.Gui;
using AOT.Views;
using AOT.Views.Util;


public class GoHomeView : UiViewBehaviour
{
	public ExpanderCollapser expander;	
	public UILabel islandName;
	
	public override void show()
	{
		expander.expand();
	}

	public override void hide()
	{
		expander.collapse();
	}

	public void onIslandChanged(IslandGVO island) {
		if(islandName != null) {
		    islandName.text = (island == null) ? string.Empty : LocaManager.instance.getOptionalLocalizedIslandName(island.name);
		}
	}
	
	public void onButtonClick()
	{		
		hide();
		RalroTix.E.startCoroutine(returnToHomeIsland());
	}

	IEnumerator returnToHomeIsland()
	{
		// Waiting on isInTransition holds back the island switch until the collapse animation is
		// done.
		while(expander.isInTransition())
		{
			yield return null;
		}
		ZoneProxy.switchToIsland(1);
	}
}
