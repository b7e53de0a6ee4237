using System.Collections.Generic;

using AOT.Mediators;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view.game.vo;
using PureMVC.Interfaces;

/// <summary>
/// Keeps the harbourmaster panel's pier slots in step with the trade slots and carries the
/// player's slot actions (select, cancel an offer, drop the cargo) to the trade proxy.
/// </summary>
public class HarbourmasterMediator : BaseMediator
{
	public const string NAME = "HarbourmasterMediator";

	private TradeProxy mTradeProxy;

	public HarbourmasterMediator()
		: base(new List<string> { "HarbourSlotChanged", "HarbourSlotUpdated" })
	{
		name = NAME;
	}

	private DetailHarbourmasterView view
	{
		get { return (DetailHarbourmasterView)viewComponent; }
	}

	private TradeProxy tradeProxy
	{
		get { return mTradeProxy ?? (mTradeProxy = (TradeProxy)facade.retrieveProxy(TradeProxy.NAME)); }
	}

	public override void onRegister()
	{
		base.onRegister();
		tradeProxy.tradeSlots.refreshed += refreshSlots;
		refreshSlots();
	}

	public override void onRemove()
	{
		tradeProxy.tradeSlots.refreshed -= refreshSlots;
		base.onRemove();
	}

	public override void handleNotification(INotification n)
	{
		switch (n.name)
		{
			case "HarbourSlotChanged":
			case "HarbourSlotUpdated":
				refreshSlots();
				break;
		}
	}

	private void refreshSlots()
	{
		view.setSlots(tradeProxy.tradeSlots.getInternalList());
	}

	public void selectSlot(HarbourSlotGVO slot)
	{
		tradeProxy.setCurrentSelectedSlot(slot);
	}

	public void cancelOffer(HarbourSlotGVO slot)
	{
		tradeProxy.cancelOffer(slot);
	}

	public void dropCargo(HarbourSlotGVO slot)
	{
		tradeProxy.dropOffer(slot);
	}
}
