/*
 * Drives the sector exploration panel. updateSector fills the prerequisite text and one cost bar
 * per exploration cost (icon, fill levels, colours and label, measured against the player's coins
 * or the island's goods), then sets the instant-buy labels and hides the unused bars. setState
 * activates the one state UI whose index matches the state's numeric value. allowSectorBuying and
 * allowExploring switch the buttons between their enabled and disabled looks. Click handlers
 * forward to the exploration mediator, which is looked up by name on each access.
 */
using System;
using AOT;
using AOT.Gui;
using AOT.Mediators;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno;
using com.alvoria.anno.cost;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.good;
using com.alvoria.util;
using RalroTix;
using RalroTix.Util;
using mx.collections;
using UnityEngine;

public class ExplorationView : UiAnchorViewBehaviour
{
	/// <summary>
	/// Serializable so each row's references can be set in the inspector. One instance describes
	/// one cost row.
	/// </summary>
	[Serializable]
	public class ExplorationCost
	{
		public GameObject costBar;
		public UILabel costLabel;
		public GameObject costIcon;
		public UISpriteBase totalAmountBar;
		public UISpriteBase remainingAmountBar;
	}

	private const string BUY_SECTOR_BUTTON_BACKGROUND_NAME = "PremiumButtonBackground";
	public UILabel explorationBaseRequirementLabel;
	public ExplorationCost[] costs;
	public UILabel durationLabel;
	public UILabel remainingTimeLabel;
	public UISpriteBase exploreClockSprite;
	public GameObject[] buySectorButtons;
	public GameObject exploreButton;
	public GameObject disabledExploreButton;
	public UILabel[] exploreNowLabels;

	public Color remainingColor = new Color(0.6901961f, 0.7058824f, 0.21176471f);
	public Color insufficientRemainingColor = new Color(0.9019608f, 0.27450982f, 0.11764706f);
	public Color totalColor = new Color(0, 0, 1);

	private ExplorationMediator explorationMediator
	{
		get { return (ExplorationMediator)PureMVCBehaviour.facade.retrieveMediator("ExplorationMediator"); }
	}

	public ExpanderCollapser expander;
	/// <summary>
	/// Indexed by the numeric value of ExplorationState in setState.
	/// </summary>
	public GameObject[] explorationStateUis = new GameObject[3];

	public override void show()
	{
		expander.expand();
	}

	public override void hide()
	{
		expander.collapse();
	}

	/// <summary>
	/// The setter calls toggle only when the requested state differs from the current one, because
	/// toggle flips the state instead of setting it.
	/// </summary>
	public bool visible
	{
		get
		{
			return expander.isExpanded();
		}
		set
		{
			if(value != expander.isExpanded())
			{
				expander.toggle();
			}
		}
	}

	public bool allowSectorBuying
	{
		// True when at least one buy button's own BoxCollider is enabled.
		get { return buySectorButtons.any(go => go.GetComponent<BoxCollider>().enabled); }
		set
		{
			buySectorButtons.applyToAll(go =>
			{
				enableButton(go, value, BUY_SECTOR_BUTTON_BACKGROUND_NAME);
			});
		}
	}

	public bool allowExploring
	{
		get { return exploreButton.activeSelf; }
		set
		{
			// The two button objects are kept in opposite active states, so only one of them
			// shows.
			if (allowExploring != value)
			{
				exploreButton.SetActive(value);
				disabledExploreButton.SetActive(!value);
			}
		}
	}

	public void setState(ExplorationState state)
	{
		for (int i = 0; i < explorationStateUis.Length; ++i)
		{
			// Only the entry whose index equals the state value is activated. A state value
			// outside the array leaves every entry deactivated.
			if ((int)state == i)
			{
				explorationStateUis[i].activate();
			}
			else
			{
				explorationStateUis[i].deactivate();
			}
		}
	}

	public void updateSector(SectorGVO sectorGVO)
	{
		explorationBaseRequirementLabel.text = getPrerequisitesLabelText(sectorGVO);

		ArrayCollection costs = sectorGVO.explorationCost;
		int activeCosts;
		// Cost i is drawn into slot i, so this.costs needs at least as many slots as there are
		// cost entries. When the loop ends, activeCosts equals the entry count, which is where
		// hiding starts.
		for (activeCosts = 0; activeCosts < costs.length; activeCosts++)
		{
			CostGVO cost = (CostGVO)costs.getItemAt(activeCosts);
			ExplorationCost explorationCost = this.costs[activeCosts];
			updateIcon(explorationCost, cost);
			updateBar(sectorGVO, cost, explorationCost);
		}

		setInstantBuyLabelTexts(sectorGVO);
		// Example: 2 costs and 4 slots hide slots 2 and 3. A cost with amount 0 is neither shown
		// by updateBar nor hidden here.
		disableRemainingBarsFromIndex(activeCosts);
	}

	private void setInstantBuyLabelTexts(SectorGVO sectorGVO)
	{
		foreach (var buyNowLabel in exploreNowLabels)
		{
			if (buyNowLabel)
			{
				// Format: the localized "BuyCard" text, a line break, then the instant-buy cost.
				// The boolean test uses Unity's object check, so labels that are unassigned or
				// destroyed are skipped.
				buyNowLabel.text = string.Format("{0}{1}{2}", "BuyCard".asLocalizedLabel(), Environment.NewLine, sectorGVO.instantBuyCost);
			}
		}
	}

	private void disableRemainingBarsFromIndex(int startIndex)
	{
		for (; startIndex < costs.Length; startIndex++)
		{
			costs[startIndex].costBar.SetActive(false);
		}
	}

	private void updateBar(SectorGVO sectorGVO, CostGVO costGVO, ExplorationCost explorationCost)
	{
		double currentAmount = 0;
		double amount = costGVO.amount;

		// For any cost type other than coins or goods, currentAmount stays 0, so a positive amount
		// always shows as insufficient.
		if (CostType.COINS.ordinal == costGVO.type)
		{
			currentAmount = sectorGVO.getPlayerVO().coins;
		}
		else if (CostType.GOODS.ordinal == costGVO.type)
		{
			GoodsContainerVO goodsContainerVO = ZoneProxy.getIslandGoodsContainer();
			currentAmount = goodsContainerVO.getGoodVO(costGVO.name).amount;
		}

		if (amount > 0)
		{
			// Example: amount 200 and 50 held gives a total bar of 0.25, tinted with
			// insufficientRemainingColor, and an empty remaining bar. With 400 held, the total bar
			// is 1 and the remaining bar is 200/400 = 0.5 in remainingColor.
			explorationCost.totalAmountBar.fillAmount = (float)Math.Min(1, currentAmount / amount);
			explorationCost.totalAmountBar.color = totalColor;
			if (currentAmount >= amount)
			{
				explorationCost.remainingAmountBar.fillAmount = currentAmount > 0 ? (float)Math.Min(1, amount / currentAmount) : 1;
				explorationCost.remainingAmountBar.color = remainingColor;
				explorationCost.costLabel.text = getCostsText(costGVO);
			}
			else
			{
				explorationCost.remainingAmountBar.fillAmount = 0;
				explorationCost.totalAmountBar.color = insufficientRemainingColor;
				explorationCost.costLabel.text = getCostsAndActualGoodsAmountText(costGVO, currentAmount);
			}

			explorationCost.costBar.SetActive(true);
		}
	}

	private static void updateIcon(ExplorationCost explorationCost, CostGVO costGVO)
	{
		GameObject costIcon = explorationCost.costIcon;
		// The new icon is requested with the first child as container. The loop then passes every
		// direct child of costIcon to DestroyObject, except the one the instantiate callback has
		// reported by that point.
		Transform iconContainer = costIcon.transform.GetChild(0).transform;

		GameObject newIcon = null;
		string prefabName = StringUtil.camelCaseToLowerCase(costGVO.name);
		Prefab prefab = new Prefab(prefabName);
		prefab.instantiate(iconContainer, costIcon.transform, go =>
		{
			newIcon = go;
		});

		int childCount = costIcon.transform.childCount;
		for (int i = 0; i < childCount; i++)
		{
			GameObject child = costIcon.transform.GetChild(i).gameObject;
			if (child != newIcon)
			{
				DestroyObject(child);
			}
		}
	}

	private static string getCostsText(CostGVO cost)
	{
		return formatCosts(cost.type, cost.amount);
	}

	private static string getCostsAndActualGoodsAmountText(CostGVO cost, double goodsAmount)
	{
		// The held amount is floored to a whole multiple of GOODS_MULTIPLIER, giving
		// "held/required". For example, holding 2.7 times the multiplier shows as 2.
		return formatCosts(cost.type, Math.Floor(goodsAmount / GameSettingsVO.GOODS_MULTIPLIER) * GameSettingsVO.GOODS_MULTIPLIER) + "/" + formatCosts(cost.type, cost.amount);
	}

	/// <summary>
	/// Coins use abbreviated number formatting, goods are divided by GOODS_MULTIPLIER, and any
	/// other type is printed unchanged.
	/// </summary>
	private static string formatCosts(int costType, double costAmount)
	{
		if (CostType.COINS.ordinal == costType)
		{
			return ViewBehaviour.locaManager.formatAndScaleAbbreviatedNumber(costAmount, costType);
		}
		else if (CostType.GOODS.ordinal == costType)
		{
			return (costAmount / GameSettingsVO.GOODS_MULTIPLIER).toString();
		}
		else
		{
			return costAmount.toString();
		}
	}

	private static string getPrerequisitesLabelText(SectorGVO sectorGVO)
	{
		string prerequisitesLabelText = string.Empty;
		// Only the first prerequisite's label is shown. The text is empty when there are none.
		if (sectorGVO.prerequisites.length > 0)
		{
			SectorPrerequisiteGVO sectorPrerequisiteGVO = (SectorPrerequisiteGVO)sectorGVO.prerequisites.getItemAt(0);
			prerequisitesLabelText = sectorPrerequisiteGVO.labelText;
		}
		return prerequisitesLabelText;
	}

	public void setRemainingTime(string text)
	{
		// The leading newline puts the time on its own line inside the localized "TimeLeft" text.
		string variableText = "\n" + text;
		remainingTimeLabel.setLocalizedLabelText("TimeLeft", new flash.Array(variableText));
	}

	public void setDuration(string text)
	{
		durationLabel.text = text;
	}

	public void setProgressInPercent(double progress)
	{
		// Expects a percentage: 75 gives a fill of 0.75.
		exploreClockSprite.fillAmount = (float)(progress * 0.01);
	}

	public void onBuySectorClicked()
	{
		explorationMediator.buySector();
	}

	public void onBuySectorClickedInsufficientFunds()
	{
		explorationMediator.buySectorInsufficientFunds();
	}

	public void onExploreSectorClicked()
	{
		explorationMediator.exploreSector();
	}

	private void enableButton(GameObject button, bool enable, string backgroundName)
	{
		float alpha = enable ? 1f : 0.5f;

		var buttonMessage = button.GetComponent<UIButtonMessage>();
		// Both looks stay clickable and reach the mediator: an enabled button calls
		// onBuySectorClicked, a disabled one calls onBuySectorClickedInsufficientFunds.
		buttonMessage.functionName = enable ? "onBuySectorClicked" : "onBuySectorClickedInsufficientFunds";


		button.GetComponentsInChildren<BoxCollider>(true).applyToAll(collider =>
		{
			collider.enabled = true;
		});

		// Only sprites whose name equals backgroundName are dimmed, to half alpha when disabled.
		button.GetComponentsInChildren<UISpriteBase>(true)
			.where(sprite => backgroundName == sprite.name)
			.applyToAll(sprite =>
			{
				sprite.alpha = alpha;
			});
	}
}
