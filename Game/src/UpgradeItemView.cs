/*
 * One entry in a building's upgrade list, representing one UpgradeVO level relative to the
 * building's current level. Levels already reached show achieved graphics. The level right after
 * the current one is the current upgrade: it holds the cost tables, affordability flags and
 * inhabitant state, and clicking it unlocks the level or shows an advisor message explaining why
 * it cannot. The view ties its cost popup to an external upgrade control, and when the click's
 * wobble tween finishes it collapses that control. update must come first because level reads the
 * stored description, and setup(currentLevel, ...) follows with level data.
 */
using AOT;
using AOT.Views;
using AOT.Views.Util;
using com.alvoria.anno.building;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view;
using com.alvoria.anno.population;
using RalroTix;
using RalroTix.Util;

using UnityEngine;

public class UpgradeItemView : MonoBehaviour, IItemView<UpgradeVO>
{
	public GameObject lockedGraphics = null;
	public GameObject unlockedGraphics = null;
	public GameObject achievedGraphics = null;

	public UISpriteBase unlockedIcon = null;
	public UILabel unlockedLabel = null;

	public BuildingItemView.CostItemHolder costs = null;
	public BuildingItemView.CostItemHolder premiumCosts = null;
	public GameObject costsHolder = null;
	public GameObject premiumCostsHolder = null;

	public TweenScale wobbler = null;

	public ExpanderCollapser popup = null;

	/// <summary>
	/// Assigned by ItemHolder when the instance is created, before setup() runs. Its parent is
	/// expected to be a BuildingDetailVisualizerBehaviour.
	/// </summary>
	public ItemController itemController { get; set; }

	/// <summary>
	/// Only valid after update has stored a description.
	/// </summary>
	public int level { get { return mDescription.level; } }

	private UpgradeVO mDescription = null;
	private ExpanderCollapser mUpgradeControl = null;

	private bool mIsCurrentUpgrade = false;
	private bool mIsAvailable = false;
	private bool mIsAffordable = false;
	private bool mIsAffordablePremium = false;

	private Upgradeable mInhabitantUpgradeState = Upgradeable.UNDEFINED;

	public void setup()
	{
		// Paired with the removal in OnDestroy, so the tween never calls back into a destroyed
		// view.
		wobbler.onFinished += collapseControl;
	}

	public void OnDestroy()
	{
		wobbler.onFinished -= collapseControl;
	}

	/**
	 * Part of setup phase if this script is internally managed.
	 * 
	 * The UpgradeVO provides expected upgrade costs.
	 * It is a template-member which can be NULL in this instance.
	 */
	public void update(UpgradeVO description)
	{
		mDescription = description;
		lockedGraphics.activate();
		// Uses the extension setActive, which goes through itemController and requests table
		// repositioning.
		this.setActive((level >= 1), true); // Level 0 is the level where the building is built.
	}

	public void OnClick()
	{
		if (achievedGraphics.activeSelf) return;
		// otherwise the upgrade would get triggered also if the click
		// is really meant for the later "real" upgrades.

		if (!mIsCurrentUpgrade) return;

		var detailData = itemController.getParent <BuildingDetailVisualizerBehaviour>();
		// Only the flag for the chosen currency counts. Example: soft currency affordable and
		// premium not, with hard currency selected, gives false.
		bool isAffordable = (mIsAffordable && !detailData.useHardCurrencyForUpgrade) ||
							(mIsAffordablePremium && detailData.useHardCurrencyForUpgrade);

		if (wobbler)
		{
			// Missing rights and unmet needs are reported before affordability is considered.
			if (mInhabitantUpgradeState == Upgradeable.MISSING_RIGHTS)
			{
                GameMediator.showAdvisor("ANNO_UPGRADE_BUILDING", "upgrade_no_rights");
			}
			else if (mInhabitantUpgradeState == Upgradeable.NEEDS_NOT_FULLFILLED)
			{
				GameMediator.showAdvisor("ANNO_UPGRADE_BUILDING", "upgrade_needs");
			}
			else if (isAffordable)
			{
				// The locked graphics are hidden by expandPopup when the upgrade is available or
				// paid with hard currency, so only then does a click unlock the level.
				if (!lockedGraphics.activeSelf) // available
				{
					SharedDetailFunctionality.unlockLevel(detailData.zoneProxy, detailData.entityId, detailData.useHardCurrencyForUpgrade);

					wobbler.Reset();
					// When the tween finishes, collapseControl runs through the handler registered
					// in setup().
					wobbler.Play(true);
				}
			}
			else if (mIsCurrentUpgrade && !lockedGraphics.activeSelf) // can not be afforded
			{
				GameMediator.showAdvisor("ANNO_UPGRADE_BUILDING", "UPGRADE_NOT_AFFORDABLE");
				if (detailData.useHardCurrencyForUpgrade)
				{
					KillSwitches.tryShowHardCurrencyShop();
				}
			}
			else if (detailData.visualizedBuilding.getNextUpgrade(true) != null) // not ready yet
			{
				GameMediator.showAdvisor("ANNO_UPGRADE_BUILDING", "upgrade_not_ready");
			}
		}
	}

	/**
	 * adds an additional upgrade view to the column.
	 * the upgrade views are added one after the other and not displayed in
	 * different columns. spacing is set by the UIGrid.
	 */
	public void setup(int currentLevel, SharedDetailFunctionality.UpgradeCostContainer costs, 
		ExpanderCollapser upgradeControls,
		string[] achievedIconIds)
	{
		// The order matters: the level state is rebuilt first, then the controls are bound, and
		// the popup opens half a second later using those flags.
		setCurrentBuildingLevel(currentLevel, costs, achievedIconIds);
		setUpgradeControls(upgradeControls);
		delayedExpandPopup();
	}

	public void updateUpgradeData(int currentLevel, SharedDetailFunctionality.UpgradeCostContainer upgradeData)
	{
		// Only the view for the next level takes the new data. Graphics change on the next
		// expandPopup.
		if (level == currentLevel + 1)
		{
			mIsAffordable = upgradeData.isAffordable;
			mIsAffordablePremium = upgradeData.isPremiumAffordable;
			mIsCurrentUpgrade = true;
			mIsAvailable = upgradeData.isAvailable;
			mInhabitantUpgradeState = upgradeData.upgradeState;
		}
	}

	private void setCurrentBuildingLevel(int currentLevel,
		SharedDetailFunctionality.UpgradeCostContainer upgradeData,
		string[] achievedIconIds)
	{

		// Flags and graphics return to the locked state before this level's data is applied.
		reset();

		// Icons are indexed by level: with 3 ids, level 2 uses the third id, and level 3 falls
		// back to a numeric label.
		if (achievedIconIds != null &&
			level < achievedIconIds.Length)
		{
			unlockedIcon.spriteName = achievedIconIds[level];
			unlockedIcon.enable();
			unlockedLabel.disable();
		}
		else
		{
			unlockedLabel.text = E.toString(level);
			unlockedIcon.disable();
			unlockedLabel.enable();
		}
		if (level <= currentLevel)
		{
			achievedGraphics.activate();
			unlockedGraphics.activate();
			lockedGraphics.deactivate();
		}
		if (level == currentLevel + 1)
		{
			if (upgradeData.costs != null)
			{
				costs.setParent(this);
				costs.setItems(upgradeData.costs.getInternalList());
			}
			if (upgradeData.premiumCost != null)
			{
				premiumCosts.setParent(this);
				premiumCosts.setItem(upgradeData.premiumCost);
			}
			mIsAffordable = upgradeData.isAffordable;
			mIsAffordablePremium = upgradeData.isPremiumAffordable;
			mIsCurrentUpgrade = true;
			mIsAvailable = upgradeData.isAvailable;
			mInhabitantUpgradeState = upgradeData.upgradeState;
		}
		// Shows a window from the current level to three above it. For current level 2, that means
		// levels 2 to 5.
		this.setActive((level >= currentLevel) && (level <= currentLevel + 3), true); // also display max +3 upgrades
	}

	private void setUpgradeControls(ExpanderCollapser control)
	{
		// Handlers are moved only when the control changes, so they are never registered twice on
		// the same control.
		if (control != mUpgradeControl)
		{
			if (mUpgradeControl != null)
			{
				mUpgradeControl.expanderCollapser.invokeOnExpand -= expandPopup;
				mUpgradeControl.expanderCollapser.invokeOnCollapse -= popup.collapse;
			}
			mUpgradeControl = control;
			// A non-null control is required here.
			mUpgradeControl.expanderCollapser.invokeOnExpand += expandPopup;
			mUpgradeControl.expanderCollapser.invokeOnCollapse += popup.collapse;
		}
	}

	private void collapseControl(UITweener tweener)
	{
		mUpgradeControl.collapse();
		// Model notification, for immediately waking up the cotrollRoomUpgradeConsumerCounter
		// in cases when multiple upgradeItemViews will be created in a sequnce. 
		ApplicationFacade.sendNotification("NeedOrConsumptionChanged");
	}

	private void reset()
	{
		mIsCurrentUpgrade = mIsAffordable = mIsAffordablePremium = false;
		popup.collapseNow();

		lockedGraphics.activate();
		unlockedGraphics.deactivate();
		achievedGraphics.deactivate();
	}

	private void delayedExpandPopup()
	{
		// Invoked by name after 0.5 seconds, so renaming expandPopup breaks this call without a
		// compile error.
		Invoke("expandPopup", 0.5f);
	}

	private void expandPopup()
	{
		var detailData = itemController.getParent<BuildingDetailVisualizerBehaviour>();
		// Returns early when the controller has no parent.
		if (detailData == null) return;

		displayApropriateCostTable(detailData.useHardCurrencyForUpgrade);

		if (mIsCurrentUpgrade)
		{
			// Paying with hard currency bypasses the availability check.
			if (mIsAvailable || detailData.useHardCurrencyForUpgrade)
			{
				unlockedGraphics.activate();
				lockedGraphics.deactivate();
				// Counts created cost views, including inactive ones.
				popup.expandIf((mUpgradeControl.expanderCollapser.IsExpanded) && (costs.itemViews.Count > 0));
			}
			else
			{
				unlockedGraphics.deactivate();
				lockedGraphics.activate();
			}
		}
	}

	private void displayApropriateCostTable(bool useHardCurrency)
	{
		if (useHardCurrency)
		{
			costsHolder.deactivate();
			premiumCostsHolder.activate();
		}
		else
		{
			costsHolder.activate();
			premiumCostsHolder.deactivate();
		}
	}


}
