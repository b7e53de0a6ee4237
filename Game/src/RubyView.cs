/*
 * Shows the player's ruby count and opens or closes it by expanding or collapsing. A click closes
 * any hard-currency shop that is open, then tries to open it again.
 */
using AOT;
using AOT.Gui;
using RalroTix.Gui;
using UnityEngine;

using com.alvoria.anno.gui.controller;
using UiView = RalroTix.Gui.UiView;
using AOT.Mediators;
using RalroTix;
using RalroTix.Logging;

public class RubyView : UiAnchorViewBehaviour
{
	public UILabel uiRubies;
	public ExpanderCollapser expander;

	public override void show()
	{
		expander.expand();
	}

	public override void hide()
	{
		expander.collapse();
	}

	public void onRubyClicked()
	{
		if (UiView.hardCurrencyShop.isShown())
		{
			UiView.hardCurrencyShop.requestHide(null);
		}

		// The shop opens only if KillSwitches allows it.
		KillSwitches.tryShowHardCurrencyShop();
	}

	public void setRubies(int rubies)
	{
		uiRubies.setThreeDigitsText(rubies);
	}
}
