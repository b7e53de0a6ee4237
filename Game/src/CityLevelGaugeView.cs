/*
 * Shows the city level number and upgrade progress as a label and fill gauge, plus a button that
 * opens the city level screen only on the main island. When the quest system proxy isn't
 * registered yet, filling the gauge is deferred to a coroutine that checks for it once per frame.
 */
using AOT.Gui;
using AOT.Views.Util;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using RalroTix;
using RalroTix.Gui;

public class CityLevelGaugeView : UiAnchorViewBehaviour {
    public UILabel label;
    public UISpriteBase gauge;
    public ExpanderCollapser expander;
	public UnityEngine.GameObject buttonVisibility;
	
	bool mVisible;

    static QuestSystemProxy questSystemProxy() {
        return PureMVCBehaviour.retrieveProxy("QuestSystemProxy") as QuestSystemProxy;
    }

    public override void show() {
        expander.expand();
        if (questSystemProxy() == null) {
            // questSystemProxy not (yet) defined.
            E.startCoroutine(waitForQuestSystemProxy(showGauge));
        } else {
            showGauge();
        }
		// Runs right away, even while the gauge is still waiting for the proxy.
		setVisibility();
    }
	
	System.Collections.IEnumerator waitForQuestSystemProxy(System.Action showGauge) {
		while (questSystemProxy() == null) {
			yield return null;			
        }
		showGauge();
	}

    public void setVisibility() {		
		// Skipped while collapsed, so mVisible keeps its previous value.
		if (!expander.isExpanded()) {
            return;
        }
		IslandGVO island = zoneProxy.getActualIslandGVO();
        mVisible = island.isMainIsland;
		buttonVisibility.SetActive(mVisible);		
    }

    void showGauge() {
        QuestSystemProxy proxy = questSystemProxy();
        int percent = proxy.cityUpgradePercent;
        int levelId = proxy.getCurrentCityLevelId();
        // -1 leaves the label and gauge as they were.
        if (levelId == -1) {
            return;
        }
        label.text = levelId.toString();
        // Example: a percent of 45 gives a fill of 0.45.
        gauge.fillAmount = percent / 100f;
    }

    public override void hide() {
        expander.collapse();
    }

    public void update(string text, float fillAmount) {
        label.text = text;
        gauge.fillAmount = fillAmount;
    }
	
	public void showCityLevel() {
		// Ignored unless the last setVisibility found the main island.
		if (mVisible) {
			UiViewExtensions.requestShow(UiView.CITY_LEVEL, null);
		}
	}

}
