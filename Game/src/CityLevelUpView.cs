/*
 * Fills and drives a city level-up screen from a finished level-up quest. onLevelUp collects the
 * buildings and consumption definitions tied to the quest's definition name, fills the building,
 * demand and reward holders, and reads a citizen level from the quest name. That citizen level
 * then picks the ornament, the XP bar segment, the population count and the wording of the
 * congratulation text. onLevelUp ends with resetSteps, so the step state machine starts over for
 * every level-up. The click and drag handlers keep the popups of the three holders apart by
 * closing the others whenever one opens.
 */
using System.Collections.Generic;
using AOT;
using AOT.Gui;
using com.alvoria.anno.quest;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.building;
using com.alvoria.util;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.component;
using com.alvoria.anno.consumption;
using flash;
using RalroTix;
using RalroTix.Util;
using AOT.SaveSystem;
using RalroTix.Device;
using RalroTix.Localization;
using AOT.Views.Util;
using RalroTix.Gui;
using UnityEngine;


[System.Serializable]
public class CityLevelUpView : IRewardHolder
{
	/// <summary>
	/// Localization key for the congratulation text. Its three replacement values come from
	/// createReplacementStrings.
	/// </summary>
	private const string CITY_LEVEL_UP_LOCA_KEY = "congratulationCityLevel";
	
	/// <summary>
	/// Pairs an index into citizenLevels with the level number read from the quest name. The
	/// default value, index 0 and level 0, is what determineChosenCitizenLevel returns when no
	/// prefix matches.
	/// </summary>
	private struct CitizenLevel
	{
		public readonly int levelStringIndex;
		public readonly int level;

		public CitizenLevel(int levelStringIndex, int level)
		{
			this.levelStringIndex = levelStringIndex;
			this.level = level;
		}

		public string levelString => citizenLevels[levelStringIndex];
	}

	/// <summary>
	/// Per citizen level, gives the XP bar fill before and after the level-up. Every result is
	/// clamped to the range 0 to 1.
	/// </summary>
	[System.Serializable]
	public class XpBarData
	{
		/// <summary>
		/// Indexed by the citizen level index, so it needs an entry for every citizenLevels index
		/// that can occur.
		/// </summary>
		public float[] xpIncreasePerLevel;

		/// <summary>
		/// Negative levels count as 0. For example, with an increase of 0.25, level 3 gives 0.75
		/// and level 5 gives 1.25, which is clamped to 1.
		/// </summary>
		public float xpValueTo(int citizenLevelIndex, int level)
		{
			level = Mathf.Max(0, level);
			return Mathf.Clamp01(xpIncreasePerLevel[citizenLevelIndex] * level);
		}

		/// <summary>
		/// Fill for the level below. With an increase of 0.25 and level 3 it gives 0.5. Level 0
		/// gives 0, because -1 is raised to 0.
		/// </summary>
		public float xpValueFrom(int citizenLevelIndex, int level)
		{
			return xpValueTo(citizenLevelIndex, --level);
		}
	}
	
	public GameObject holder;
	public BuildingItemHolder buildings;
	public DemandItemHolder demands;
	public RewardItemHolder rewards;

	public StateMachine levelUpStates;
	public UILabel levelUpText;

	public UnityEngine.GameObject[] cityLevelUpOrnaments;

	public UISpriteBase xpBarFill;
	public TweenFill xpBarFillTween;
	public XpBarData xpBarData;

	public GameObject shareButton;
	public string[] questsForSharing;
	
	public float popupMaxScroll;
	/// <summary>
	/// Together with popupMaxScroll, the vertical drag range inside which open popups stay open;
	/// see dragWithPopupOpen.
	/// </summary>
	public float popupMinScroll = -0.7f;

	private readonly List<CityLevelUpItem> mUnlockedBuildings = new List<CityLevelUpItem>();
	private readonly List<object> mDemands = new List<object>(4);
	
	/// <summary>
	/// The order sets the index used for ornaments, XP data and the population lookup. Each entry
	/// is also the quest name prefix that determineChosenCitizenLevel tests.
	/// </summary>
	static readonly string[] citizenLevels = new string[] { "Peasant", "Citizen", "Patrician", "Noblemen" };
	
	/// <summary>
	/// The state machine is started only on the first call, with clampSteps as its clamp. Every
	/// call then resets it.
	/// </summary>
	public void resetSteps()
	{
		if (!levelUpStates.hasBeenStarted)
		{
			levelUpStates.start(0, clampSteps);
		}
		
		levelUpStates.reset();
	}

	/// <summary>
	/// Popups are closed and the lists cleared first, so nothing from a previous level-up stays
	/// open or listed.
	/// </summary>
	public void onLevelUp(RunningQuestVO levelUp)
	{
		hideDemandPopups();
		hideRewardPopups();
		mDemands.Clear();
		mUnlockedBuildings.Clear();
		
		rewards.setParent(this);
		demands.setParent(this);

		var buildingsDict = com.alvoria.anno.@global.buildingsByName.getInternalDict();
		
		foreach (var item in buildingsDict)
		{
			var buildingGVO = (BuildingGVO) item.Value;
			var buildingDefinitionVo = GameSettingsVO.getBuildingDefinitionVO(buildingGVO.name);
			if (buildingDefinitionVo == null)
			{
				continue;
			}

			// A building belongs to this level-up only when its unlock achievement equals the
			// quest definition name.
			if (buildingDefinitionVo.unlockAchievement != levelUp.definition.name)
			{
				continue;
			}

			mUnlockedBuildings.Add(new CityLevelUpItem(buildingGVO.iconIdentifier, buildingGVO.name));
			
			// Each unlocked building is also added as a demand item, and the demand view just
			// created gets the building's icon.
			demands.setItem(buildingDefinitionVo);
			demands.itemViews.last().icon.setIcon(buildingGVO.iconIdentifier.camelCaseToLowerCase());
		}

		var keys = GameSettingsVO.map_ID_PopulationConsumptionDefinitionVO.getKeys();

		foreach (var key in keys)
		{
			var def = GameSettingsVO.map_ID_PopulationConsumptionDefinitionVO[key] as PopulationConsumptionDefinitionVO;
			if (def == null)
			{
				continue;
			}

			// Consumption definitions are matched the same way, through their intermediate level
			// name.
			if (def.intermediateLevel != levelUp.definition.name)
			{
				continue;
			}
				
			demands.setItem(def);
		}

		buildings.setItems(mUnlockedBuildings);

		rewards.setItems(LevelUpScreenView.generateLevelUpRewards(levelUp.entityNr));
		
		var levelUpQuestName = levelUp.definition.name;

		var chosenLevel = determineChosenCitizenLevel(levelUpQuestName);
		
		var zoneProxy = PureMVCUtil.retrieveZoneProxy();

		var civLvlPop = zoneProxy.getPopulationByCivLevel();
		// The population list is read one slot past the citizen level index, so Peasant (index 0)
		// reads entry 1.
		var populationObj = civLvlPop[chosenLevel.levelStringIndex + 1];
		var populationAmount = ((PopulationGVO) populationObj).count;

		var xpValue = xpBarData.xpValueFrom(chosenLevel.levelStringIndex, chosenLevel.level);

		// The bar and the tween start at the fill for the previous level and run to the fill for
		// the new one.
		xpBarFillTween.from = xpBarFill.fillAmount = xpValue;
		xpBarFillTween.to = xpBarData.xpValueTo(chosenLevel.levelStringIndex, chosenLevel.level);
		
		// Indexed by citizen level, so the array needs an entry for each index that can occur.
		cityLevelUpOrnaments[chosenLevel.levelStringIndex].activate();
		
		var replacementStrings = createReplacementStrings(levelUp.definition.name, populationAmount, chosenLevel);

		levelUpText.setLocalizedMoodText(CITY_LEVEL_UP_LOCA_KEY, replacementStrings);
		
		showRelevantButtons(levelUpQuestName);
		
		resetSteps();
	}

	private static Array createReplacementStrings(string questName, int populationAmount, CitizenLevel citizenLevel)
	{
		return new Array(questName, populationAmount, getGrammaticalNumberString(populationAmount, citizenLevel));
	}

	/// <summary>
	/// Gives the singular form only for exactly 1. For example, Peasant with 1 gives "Peasant",
	/// with 0 or 3 it gives "Peasants", and Noblemen with 1 gives "Nobleman".
	/// </summary>
	private static string getGrammaticalNumberString(int populationAmount, CitizenLevel citizenLevel)
	{
		var citizenLevelString = citizenLevel.levelString;
		if (citizenLevelString == "Noblemen")
		{
			return populationAmount == 1 ? "Nobleman" : "Noblemen";
		}

		return populationAmount == 1 ? citizenLevelString : citizenLevelString + "s";
	}

	/// <summary>
	/// Repeats the display part of onLevelUp with the fixed quest name "Noblemen1" and entity
	/// number 215. It doesn't close popups or rebuild the building and demand lists.
	/// </summary>
	public void onLevelUpCheat()
	{
		rewards.setItems(LevelUpScreenView.generateLevelUpRewards(215));
		
		var levelUpQuestName = "Noblemen1";

		var chosenLevel = determineChosenCitizenLevel(levelUpQuestName);
		
		var zoneProxy = PureMVCUtil.retrieveZoneProxy();

		var civLvlPop = zoneProxy.getPopulationByCivLevel();
		var populationObj = civLvlPop[chosenLevel.levelStringIndex + 1];
		var populationAmount = ((PopulationGVO) populationObj).count;

		var xpValue = xpBarData.xpValueFrom(chosenLevel.levelStringIndex, chosenLevel.level);

		xpBarFillTween.from = xpBarFill.fillAmount = xpValue;
		xpBarFillTween.to = xpBarData.xpValueTo(chosenLevel.levelStringIndex, chosenLevel.level);
		
		cityLevelUpOrnaments[chosenLevel.levelStringIndex].activate();
		
		var replacementStrings = createReplacementStrings("Noblemen1", populationAmount, chosenLevel);
		
		levelUpText.setLocalizedMoodText(CITY_LEVEL_UP_LOCA_KEY, replacementStrings);
		
		showRelevantButtons(levelUpQuestName);
		
		resetSteps();
	}
	
	private void showRelevantButtons(string questName)
	{
		// The share button appears only when the quest is listed for sharing, sharing is on in the
		// saved options, and the social sharing kill switch isn't enabled.
		var sharable = questsForSharing.contains(questName, Comparers.STRING);
		shareButton.SetActive(sharable && isSharingEnabled() && !KillSwitches.isEnabled(KillSwitch.SOCIAL_SHARING));
	}

	private static bool isSharingEnabled()
	{
		var saveSystemProxy = ApplicationFacade.retrieveProxy<SaveSystemProxy>("SaveSystemProxy");
		return saveSystemProxy.options.sharingEnabled;
	}

	/// <summary>
	/// Keeps a requested step between the current state and 4, so the state machine can't move back
	/// below where it is.
	/// </summary>
	private int clampSteps(int category)
	{
		return Mathf.Clamp(category, levelUpStates.currentState, 4);
	}

	/// <summary>
	/// Returns the first citizen level whose name starts the quest name, so "Noblemen1" gives index
	/// 3.
	/// </summary>
	private static CitizenLevel determineChosenCitizenLevel(string questName)
	{
		for (int idx = 0; idx < citizenLevels.Length; idx++)
		{
			var citizenLevel = citizenLevels[idx];
			if (questName.StartsWith(citizenLevel))
			{
				var firstInt = (int)E.extractFirstInt(questName).firstInt;
				return new CitizenLevel(idx, firstInt);
			}
		}
		
		return default;
	}

	/// <summary>
	/// Toggles the clicked building popup and closes every other building popup, so at most one is
	/// open. The demand and reward popups are closed as well.
	/// </summary>
	public void itemClicked(CityLevelUpItemView item)
	{
		foreach (var otherItem in buildings.itemViews)
		{
			if (otherItem != item)
			{
				otherItem.hidePopup();
			}
			else
			{
				if (otherItem.expander.isExpanded())
				{
					otherItem.hidePopup();
				}
				else
				{
					otherItem.showPopup();
				}
			}
		}
		
		hideDemandPopups();
		hideRewardPopups();
	}

	/// <summary>
	/// A drag whose y stays within popupMinScroll..popupMaxScroll (both ends included) keeps the
	/// popups. Any other drag closes the popups of all three holders.
	/// </summary>
	public void dragWithPopupOpen(float x, float y)
	{
		if (y <= popupMaxScroll && y >= popupMinScroll)
		{
			return;
		}

		hideDemandPopups();
		hideRewardPopups();
		hideBuildingPopups();
	}

	/// <summary>
	/// Every shown caller calls hideRewardPopups and hideDemandPopups together.
	/// </summary>
	public void hideRewardPopups()
	{
		foreach (var itemView in demands.itemViews)
		{
			if (itemView.expander.isExpanded())
			{
				itemView.hidePopup();
			}
		}
	}
	
	public void hideDemandPopups()
	{
		foreach (var itemView in rewards.itemViews)
		{
			if (itemView.expander.isExpanded())
			{
				itemView.hidePopup();
			}
		}
	}

	public void hideBuildingPopups()
	{
		foreach (var itemView in buildings.itemViews)
		{
			if (itemView.expander.isExpanded())
			{
				itemView.hidePopup();
			}
		}
	}

	/// <summary>
	/// The item is passed to the toggle for both the reward list and the demand list, since those
	/// two holders share this view type. Building popups are then closed.
	/// </summary>
	public void itemClicked(QuestRewardItemView item)
	{
		ToggleRewards.toggleItem(rewards.itemViews, item);
		ToggleRewards.toggleItem(demands.itemViews, item);
		
		foreach (var itemView in buildings.itemViews)
		{
			if (itemView.expander.isExpanded())
			{
				itemView.hidePopup();
			}
		}
	}
}
