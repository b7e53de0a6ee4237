/*
 * Turns economic statistics into the finances popup. The balance is tax income plus subsidies
 * minus upkeep plus the trade balance. The gains, subsidies, spendings and balance labels are
 * divided by UNIT_SCALE_FACTOR, and the balance's sign picks its colour and which indicator shows.
 */
using AOT;
using AOT.Views.Util;
using com.alvoria.anno;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.zone;
using RalroTix;
using UnityEngine;
using E = RalroTix.E;
using M = RalroTix.M;

public class FinancesScreenView : UiViewBehaviour
{
	public UILabel uiBalance;
	public UILabel uiSpendings;
	public UILabel uiGains;
	public UILabel uiSubsidies;
	public Color positiveBalanceColor;
	public Color negativeBalanceColor;
	public GameObject positiveBalanceIndicator;
	public GameObject negativeBalanceIndicator;
	public ExpanderCollapser expander;

	public void onEconomicStatisticsChanged(EconomicStatisticsVO statistics)
	{
		double taxIncome = statistics.taxIncome;
		double subsidies = calculateSubsidies(statistics);
		double upkeep = calculateUpkeep(statistics);
		// Example: tax 500, subsidies 100, upkeep 300 and trade −50 give a balance of 250, which
		// counts as positive.
		double balance = taxIncome + subsidies - upkeep + statistics.tradeBalance;

		// A balance of exactly zero counts as positive.
		updateBalanceIndicators(balance >= 0);

		double gains = taxIncome + subsidies;
		uiGains.text = E.toThreeRoundedRelevantDigits(scaleCoins(gains), M.round(gains) != 0);
		uiSubsidies.text = E.toThreeRoundedRelevantDigits(scaleCoins(subsidies), M.round(subsidies) != 0);
		// Spendings are shown as negated upkeep, so they appear below zero.
		uiSpendings.text = E.toThreeRoundedRelevantDigits(scaleCoins(-upkeep), M.round(upkeep) != 0);
		uiBalance.text = E.toThreeRoundedRelevantDigits(scaleCoins(balance), M.round(balance) != 0);
	}

	private static double scaleCoins(double value)
	{
		return value / defines.UNIT_SCALE_FACTOR;
	}

	private void updateBalanceIndicators(bool isBalancePositive)
	{
		uiBalance.color = isBalancePositive ? positiveBalanceColor : negativeBalanceColor;
		uiGains.color = positiveBalanceColor;
		uiSpendings.color = negativeBalanceColor;
		positiveBalanceIndicator.SetActive(isBalancePositive);
		negativeBalanceIndicator.SetActive(!isBalancePositive);
	}

	private static double calculateSubsidies(EconomicStatisticsVO statistics)
	{
		// The summed integers are multiplied by UNIT_SCALE_FACTOR, which scaleCoins later divides
		// back out, so a sum of 7 displays as 7.
		return statistics.incomeProviders.sumIntegers() * defines.UNIT_SCALE_FACTOR;
	}

	private static double calculateUpkeep(EconomicStatisticsVO statistics)
	{
		// Upkeep combines total upkeep and ship upkeep, and the balance subtracts both.
		return statistics.totalUpkeep + statistics.shipUpkeep;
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
