/*
 * Fills the city level screen for the current island with its name, current level title, progress
 * toward the next level and the buildings that level unlocks. setup reads all of this from the
 * quest system proxy, while show and hide only toggle the screen and collapse item popups without
 * refreshing data. Each matching building becomes a CityLevelItem handed to the item holder.
 * Clicks on the item views come back through itemClicked, which keeps at most one popup open.
 */
using System.Collections.Generic;
using AOT.Mediators;
using AOT.Views.Util;
using static com.alvoria.anno.@global;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using flash;
using RalroTix;
using RalroTix.Ui;
using UnityEngine;

public class CityLevelView : UiViewBehaviour {

    public ExpanderCollapser expander;

    public UILabel cityName;
    public UILabel cityTitle;
    public UILabel cityXp;
    public GameObject xpBar;
    public UISpriteBase xpBarFill;
    public GameObject requirements;
    public GameObject nextUnlocks;
    public GameObject maxedOut;
    public UILabel requiredAmount;
    public CityLevelItemHolder cityLevelItems;
    public IconHolder citizenIcon;

    string mCitizenIcon;

    readonly List<CityLevelItem> mCityLevelList = new List<CityLevelItem>();

    /// <summary>
    /// Parallel arrays: entry i of CITIZEN_LEVELS is matched as a prefix of level names and entry i
    /// of CITIZEN_TRANSLATION_KEYS is its label key, so both must keep the same order and length.
    /// </summary>
    public static readonly string[] CITIZEN_LEVELS = { "Peasant", "Citizen", "Patrician", "Noblemen" };
    public static readonly string[] CITIZEN_TRANSLATION_KEYS = { "Peasants", "Citizens", "Patricians", "Noblemans" };

    QuestSystemProxy questSystemProxy {
        get { return PureMVCBehaviour.retrieveProxy("QuestSystemProxy") as QuestSystemProxy; }
    }

    int cityUpgradePercent {
        get { return questSystemProxy.cityUpgradePercent; }
    }

    string getCurrentCityLevel {
        get { return questSystemProxy.getCurrentCityLevel(); }
    }

    public string getActualIslandName {
        get {
            return LocaManager.instance.getOptionalLocalizedIslandName(zoneProxy.getActualIslandGVO().name);
        }
    }

    string getRequiredAmount {
        // Example: 120 current and 200 end population give "120/200".
        get { return string.Concat(cityUpgradeCurrentPopulation, "/", cityUpgradeEndPopulation); }
    }

    double cityUpgradeCurrentPopulation {
        get { return questSystemProxy.cityUpgradeCurrentPopulation; }
    }

    double cityUpgradeEndPopulation {
        get { return questSystemProxy.cityUpgradeEndPopulation; }
    }

    public override void show() {
        loadingRoot.SetActive(true);
        // Collapses popups instantly so none stays open from the previous visit.
        closeAllItemPopups();
        expander.expand();
    }

    public override void hide() {
        closeAllItemPopups();
        expander.collapse();
    }

    void closeAllItemPopups() {
        foreach (var itemView in cityLevelItems.itemViews) {
            itemView.expander.collapseNow();
        }
    }

    public void setup() {
        var currentCityLevel = getCurrentCityLevel;
        cityName.text = getActualIslandName;
        cityTitle.text = currentCityLevel.asLocalizedQuestLabel();

        var nextCityLevel = questSystemProxy.getNextCityLevel();
        var citizenKey = string.Empty;
        // Takes the first tier that starts the next level name, e.g. "Citizen3" yields icon
        // "citizen" and key "Citizens"; with no match the icon keeps its previous sprite and
        // citizenKey stays empty.
        for (var i = 0; i < CITIZEN_LEVELS.Length; i++) {
            var citizenLevel = CITIZEN_LEVELS[i];
            if (!nextCityLevel.StartsWith(citizenLevel)) {
                continue;
            }
            mCitizenIcon = citizenLevel.ToLowerInvariant();
            citizenIcon.setIcon(mCitizenIcon);
            citizenKey = CITIZEN_TRANSLATION_KEYS[i];
            break;
        }

        // A non-zero status hides the progress bar and requirements; only zero shows them.
        if (questSystemProxy.cityUpgradePercentStatus != 0) {
            xpBar.SetActive(false);
            requirements.SetActive(false);
        } else {
            xpBar.SetActive(true);
            requirements.SetActive(true);
            // Remaining citizens is end minus current, e.g. 200 - 120 = 80, inserted into the
            // localized remainingcitizens format.
            cityXp.text = string.Format("remainingcitizens".asLocalizedLabel(), cityUpgradeEndPopulation - cityUpgradeCurrentPopulation);
            xpBarFill.fillAmount = cityUpgradePercent / 100f;

            // Without a matched tier the amount shows only "current/end", with no population
            // label.
            if (!citizenKey.isNullOrEmpty()) {
                var loca = LocaManager.getInstance();
                requiredAmount.text = getRequiredAmount + " " + loca.getText("LAB", citizenKey, null);
            } else {
                requiredAmount.text = getRequiredAmount;
            }
        }

        // These two levels are treated as the top, so progress and unlock sections are hidden and
        // maxedOut is shown. initializeItems below still sets nextUnlocks again from its item
        // count.
        if (currentCityLevel == "Noblemen7" || currentCityLevel == "Imperial1") {
            xpBar.SetActive(false);
            requirements.SetActive(false);
            nextUnlocks.SetActive(false);
            maxedOut.SetActive(true);
        }

        initializeItems();
    }

    void initializeItems() {
        mCityLevelList.Clear();

        var buildings = buildingsByName.getInternalDict();
        var nextCityLevel = questSystemProxy.getNextCityLevel();

        // Until the fisherman's hut is unlocked, the list shows what Peasant2 unlocks instead of
        // the proxy's next level.
        var fishermansHut = buildings["b_w_fishermans_hut"];
        if (!((BuildingGVO) fishermansHut).isUnlocked) {
            nextCityLevel = "Peasant2";
        }

        foreach (var item in buildings) {
            var buildingGVO = (BuildingGVO) item.Value;
            var buildingDefinitionVO = GameSettingsVO.getBuildingDefinitionVO(buildingGVO.name);
            //checks if the building is unlocked in next Level
            if (buildingDefinitionVO == null || buildingDefinitionVO.unlockAchievement != nextCityLevel) {
                continue;
            }

            mCityLevelList.Add(new CityLevelItem(buildingGVO.iconIdentifier, buildingGVO.name));
        }

        nextUnlocks.SetActive(!(mCityLevelList.Count == 0));
        // The parent is set before setItems so item views can reach this view through getParent
        // when clicked.
        cityLevelItems.setParent(this);
        cityLevelItems.setItems(mCityLevelList);
    }

    public void itemClicked(CityLevelItemView item) {
        // Toggles the clicked item's popup and collapses all the others.
        foreach (var itemView in cityLevelItems.itemViews) {
            if (itemView != item) {
                itemView.hidePopup();
            } else if (itemView.expander.isExpanded()) {
                itemView.hidePopup();
            } else {
                itemView.showPopup();
            }
        }
    }

}
