/*
 * Keeps the city level gauge in line with quest progress. On a percent update or once global
 * player data is initialized, it reads the current city level and upgrade percent from
 * QuestSystemProxy and passes them to the view. An island switch only makes the view recompute its
 * visibility.
 */
using System.Collections.Generic;
using UnityEngine;
using PureMVC.Interfaces;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using AOT.Gui;
using AOT.Mediators;

public class CityLevelGaugeMediator : UiMediator {

	#region Constructor

	public CityLevelGaugeMediator() 
        : base(NAME, new List<string> { "CITY_UPGRADE_PERCENT_UPDATE",
                                        "GlobalPlayerDataInitialized",
                                        "IslandSwitched" })
    {
	}

	#endregion
	
	#region Subject NAME

	public const string NAME = "CityLevelGaugeMediator";

	#endregion
	
	#region Properties

	/// <summary>
	/// Looked up anew on each access; when no QuestSystemProxy is registered it is null and
	/// updateView does nothing.
	/// </summary>
	QuestSystemProxy questSystemProxy { get { return retrieveProxy("QuestSystemProxy") as QuestSystemProxy; } }
    CityLevelGaugeView view{ get { return (CityLevelGaugeView)viewComponent; } }

    #endregion

    #region Notifications

    public override void handleNotification(INotification n) {
        base.handleNotification(n);
        switch (n.name) {
        case "CITY_UPGRADE_PERCENT_UPDATE":
        case "GlobalPlayerDataInitialized":
            updateView();
            break;
        case "IslandSwitched":
            view.setVisibility();
            break;
        }
    }
    
    #endregion
		
	#region Operations
    
	void updateView() {
		var proxy = questSystemProxy;
		if (proxy == null) return;
		float percent = 0f;
        // The stored percent is used only when the status is 0; any other status shows 0, an empty
        // bar.
        var buildingQuestUnfinished = proxy.cityUpgradePercentStatus == 0;
		if(buildingQuestUnfinished) { 
			percent = proxy.cityUpgradePercent;
		}
        updateViewText(proxy, percent);
	}
    
	void updateViewText(QuestSystemProxy proxy, float percent) {
		int level = proxy.getCurrentCityLevelId();
        // The view gets the level as text and progress as a fraction, for example a level of 7 and
        // 45 percent become "7" and 0.45.
        view.update(level.ToString(), percent / 100f);
	}
    
	#endregion  

}
