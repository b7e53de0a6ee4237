using AOT.Mediators;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.view.game.vo;

/// <summary>
/// Keeps the harbourmaster panel's pier slots in step with the trade slots and carries the
/// player's slot actions (select, cancel an offer, drop the cargo) to the trade proxy. Slot changes
/// reach it through the slots' refreshed event, which the trade proxy fires after each slot update.
/// </summary>
public class HarbourmasterMediator : BaseMediator
{
	public const string NAME = "HarbourmasterMediator";

	private TradeProxy mTradeProxy;

	public HarbourmasterMediator()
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
