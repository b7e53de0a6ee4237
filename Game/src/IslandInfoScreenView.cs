/*
 * Drives the island population panel, which has population and residence labels per civilization
 * level, ascension widgets and the city level name. onPopulationNumberChanged reads four levels
 * from a collection indexed one higher than the level. It fills the labels, refreshes the city
 * name from the quest proxy and pushes the total to the map decoration controller. It then reveals
 * enablers up to the highest level that has people and tweens toward that level's target.
 * mMaxPopulationType caches the last level so the reveal and tween rerun only on change, while
 * show and hide pair a button overrule state with expand or collapse.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using flash.events;
using flash.utils;

using AOT;

using PureMVC.Interfaces;

using UnityEngine;

using RalroTix;
using RalroTix.Gui;

using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.clientlogic;
using AOT.Gui;
using AOT.Mediators;

public class IslandInfoScreenView : UiAnchorViewBehaviour {
  public enum PopulationType {
    PIONEERS = 0,
    VASSALS = 1,
    MERCHANTS = 2,
    NOBLEMEN = 3
  }

  [Serializable]
  public class PopulationEnabler {
    public GameObject gameObjectToEnable;
    public Vector3 target;

    public void enableGameObject() {
      if (gameObjectToEnable != null) {
        gameObjectToEnable.SetActive(true);
      }
    }

    public void disableGameObject() {
      if (gameObjectToEnable != null) {
        gameObjectToEnable.SetActive(false);
      }
    }
  }

  [Serializable]
  public class AscensionInformation {
    public GameObject ascensionRightsGameObjectToEnable;
    public UILabel ascensionRightsNumber;
    public GameObject neededResidencesGameObjectToEnable;
    public UILabel neededResidencesNumber;

    /// <summary>
    /// At most one widget is active, and ascension rights take precedence: (2, 5) shows only
    /// rights, (0, 5) shows only needed residences, and (-1, -1) hides both while the labels still
    /// get the numbers.
    /// </summary>
    public void updateValues(int ascensionRights, int neededResidences) {
      ascensionRightsNumber.text = E.toString(ascensionRights);
      neededResidencesNumber.text = E.toString(neededResidences);
      bool useAscensionRightsWidget = (ascensionRights > 0);
      bool useNeededResidensesWidget = (!useAscensionRightsWidget && neededResidences > 0);
      ascensionRightsGameObjectToEnable.SetActive(useAscensionRightsWidget);
      neededResidencesGameObjectToEnable.SetActive(useNeededResidensesWidget);
    }
  }

  public UILabel[] populationNumber;
  public UILabel[] residenceNumber;
  public AscensionInformation[] ascensionInformations;

  public UILabel cityNameLabel;

  public ExpanderCollapser expander;
  public TweenPosition tweenPosition;

  public PopulationEnabler[] populationEnablers;

  /// <summary>
  /// Starts at -1 so the first update, even one resolving to level 0, passes the unchanged check in
  /// setMaxPopulationType and performs the initial reveal.
  /// </summary>
  int mMaxPopulationType = -1;

  public void onPopulationNumberChanged(flash.Object peoplePerCivilizationLevel)
  {
    displayCityLevel();

    int populationCount = 0;
    // Stays 0 when every count is zero, so the pioneer enabler remains revealed rather than
    // nothing.
    int maxPopulationType = 0;

    for (int i = 0; i <= (int)PopulationType.NOBLEMEN; i++) {
      // Level i is read from index i + 1, so index 0 of the collection is not used here.
      PopulationGVO populationGVO = (PopulationGVO)peoplePerCivilizationLevel[i + 1];
      populationNumber[i].text = E.toString(populationGVO.count);
      residenceNumber[i].text = E.toString(populationGVO.buildingsCount);

      if (populationGVO.count > 0)
      {
        populationCount += populationGVO.count;
        // Since the loop runs upward, the last level with people wins even if lower ones are
        // empty: counts 10, 0, 3, 0 give a total of 13 and a max of 2.
        maxPopulationType = i;
      }
    }

    setPopulationAmount(populationCount);
    setMaxPopulationType(maxPopulationType);
  }

  private void displayCityLevel() {
    QuestSystemProxy questSystemProxy = PureMVCBehaviour.retrieveProxy("QuestSystemProxy") as QuestSystemProxy;

    // When either the proxy or the label is missing, the label keeps its previous text.
    if(questSystemProxy != null && cityNameLabel != null) {
      string cityLevelNameKey = questSystemProxy.getCurrentCityLevel();
      cityNameLabel.text = (cityLevelNameKey != null) ? cityLevelNameKey.asLocalizedQuestLabel() : string.Empty;
    }
  }

  private static void setPopulationAmount(int populationAmount) {
    MapDecorationUnitController controller = com.alvoria.anno.@global.ui.mMapDecorationUnitController;
    if (controller != null)
      controller.setPopulationAmount(populationAmount);
  }

  /// <summary>
  /// The lists may be shorter than ascensionInformations; missing entries become -1, which hides
  /// both widgets of that level.
  /// </summary>
  public void onAscensionNumbersChanged(IList<int> ascensionRightsPerCilizationLevel, IList<int> neededResidencesPerCivilizationLevel) {
    int ascensionRightsListSize = ascensionRightsPerCilizationLevel.Count;
    int neededResidencesListSize = neededResidencesPerCivilizationLevel.Count;
    for (int i = 0; i < ascensionInformations.Length; i++) {
      int ascensionRights = (i < ascensionRightsListSize) ? ascensionRightsPerCilizationLevel[i] : -1;
      int neededResidences = (i < neededResidencesListSize) ? neededResidencesPerCivilizationLevel[i] : -1;
      ascensionInformations[i].updateValues(ascensionRights, neededResidences);
    }
  }

  private void setMaxPopulationType(int maxPopulationType) {
    // Returns early on an unchanged level so the tween is not replayed on every population update,
    // and ignores values outside the four levels.
    if (mMaxPopulationType == maxPopulationType || maxPopulationType < 0 || maxPopulationType > (int)PopulationType.NOBLEMEN)
      return;

    mMaxPopulationType = maxPopulationType;
    for (int i = 0; i <= (int)PopulationType.NOBLEMEN; i++) {
      if (i <= maxPopulationType)
        populationEnablers[i].enableGameObject();
      else
        populationEnablers[i].disableGameObject();
    }

    // The panel tweens toward the target of the highest revealed level.
    tweenPosition.to = populationEnablers[maxPopulationType].target;
    tweenPosition.Play(true);
  }

  public override void show() {
    // The city level button is held ACTIVE while the panel is open, and hide puts it back to
    // ENABLED.
    UiStateController.setOverruleState(UiButton.CITY_LEVEL_DISPLAY, UiInteractionState.ACTIVE);
    expander.expand();
  }

  public override void hide() {
    UiStateController.setOverruleState(UiButton.CITY_LEVEL_DISPLAY, UiInteractionState.ENABLED);
    expander.collapse();
  }
}
