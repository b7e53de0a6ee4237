/*
 * Shows the player's coins on the finance button and toggles the finances popup. A player change
 * sets the capacity, then animates toward the new coin value while expanded or jumps straight to
 * it otherwise. Building costs show a pending coin difference, which is applied on confirm or
 * cleared on cancel. Each time a click leaves the popup shown, a delayed auto-hide starts.
 */
using System.Collections;
using AOT.Gui;
using AOT.Views.Util;
using com.alvoria.anno;
using com.alvoria.anno.cost;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.player;
using RalroTix;
using RalroTix.Gui;
using RalroTix.Ui;
using UnityEngine;
using E = RalroTix.E;
using M = RalroTix.M;

public class FinancesButtonView : UiAnchorViewBehaviour, IUiHighlight
{
	private const UiView FINANCES_SCREEN = UiView.POPUP_SCREEN_FINANCES;
	public ResourceVisualizer coinsVisualizer;
	public FillVisualizerColorRange[] coinsColor;
	public FillVisualizerColorRange[] differenceColor;
	public ExpanderCollapser expander;
	public RalroTix.Ui.UiHighlight highlight;
	public RalroTix.Ui.UiHighlight uiHighlight
	{
		get { return highlight; }
	}

	/// <summary>
	/// Numbers each open that starts an auto-hide, so only the newest coroutine may hide. Example:
	/// open at t=0 (count 1), reopen at t=4 (count 2); at t=10 the first sees 1≠2 and does nothing,
	/// and at t=14 the second hides.
	/// </summary>
	private int mAutoHideCount;
	public float autoHideInSeconds = 10;

	public NumberProgressAnimator.Settings numberProgressAnimator;

	public void onPlayerChanged(PlayerVO player)
	{
		// maxCoins is multiplied by UNIT_SCALE_FACTOR, while player.coins is used as it stands.
		coinsVisualizer.capacity = player.maxCoins*defines.UNIT_SCALE_FACTOR;
		if(expander.isExpanded())
		{
			NumberProgressAnimator.startAnimation(coinsVisualizer.amount, player.coins, coinUpdate, null, this, numberProgressAnimator);
		}
		else
		{
			coinUpdate(player.coins);
		}
	}

	private void coinUpdate(double coins)
	{
		coinsVisualizer.amount = coins;
		coinsVisualizer.update(coinsColor, differenceColor, LABEL_FORMAT_FUNCTION);
	}
	
	/// <summary>
	/// Labels show the value divided by UNIT_SCALE_FACTOR as three digits.
	/// </summary>
	private static readonly System.Action<UILabel, double> LABEL_FORMAT_FUNCTION = (UILabel label, double val) => NGUIUtil.setThreeDigitsText(label, scaleCoins(val));

	private static double scaleCoins(double value)
	{
		return value/defines.UNIT_SCALE_FACTOR;
	}

	public void onBuildingCostsDetermined(CostContainerVO costs)
	{
		// Any earlier difference is cleared first. If several coin entries exist, the last one
		// sets the difference.
		onCostsCancelled();
		foreach(CostEntryVO cost in costs.list.getInternalList())
		{
			if(cost.type == CostType.COINS)
			{
				coinsVisualizer.difference = cost.amount;
				coinsVisualizer.update(coinsColor, differenceColor, LABEL_FORMAT_FUNCTION);
			}
		}
	}

	public void onCostsConfirmed()
	{
		coinsVisualizer.applyDifference(coinsColor, LABEL_FORMAT_FUNCTION);
	}

	public void onCostsCancelled()
	{
		coinsVisualizer.clearDifference(coinsColor, LABEL_FORMAT_FUNCTION);
	}

	public void onButtonClick()
	{
		FINANCES_SCREEN.requestToggle();

		if(FINANCES_SCREEN.isShown())
		{
			E.startCoroutine(performAutoHide(++mAutoHideCount));
		}
	}

	private IEnumerator performAutoHide(int autoHideCount)
	{
		yield return E.waitSecs(autoHideInSeconds);

		if(autoHideCount == mAutoHideCount && FINANCES_SCREEN.isShown())
		{
			FINANCES_SCREEN.requestHide();
		}
	}

	public override void show()
	{
		expander.expand();
	}

	public override void hide()
	{
		expander.collapse();
	}
}
