/*
 * Shows and hides the shop widget, announcing each opening with an "openedShop" notification. On
 * hide it waits a frame for the active highlight. If that highlight belongs to this mediator and
 * the shop screen is not shown, it restarts the highlight chain.
 */
using System;
using AOT.Gui;
using PureMVC.Interfaces;
using RalroTix.Gui;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;

namespace AOT.Mediators
{
	public class ShopWidgetMediator : UiMediator
	{
		public new const string NAME = "ShopWidgetMediator";

		public ShopWidgetMediator() : base(NAME) {}

		
		protected override void handleUiNotification(AOT.Gui.UiNotification n)
		{
			switch (n.type)
			{
			case AOT.Gui.UiNotification.Type.SHOW:
				sendNotification("openedShop");
				view.show();
				break;
			case AOT.Gui.UiNotification.Type.HIDE:
				view.hide();
				// The check is deferred to the next frame and receives the chain and item that are
				// active at that point.
				HighlightLookup.execNextFrameForActiveHighlight(tryRestartProperUiHighlight);
				break;
			}
		}

		private void tryRestartProperUiHighlight(HighlightChain chain, HighlightItem item)
		{
			if (shallRestartCurrentHighlightChain(item))
			{
				sendNotification("HIGHLIGHT_RESTART");
			}
		}
		
		private static bool shallRestartCurrentHighlightChain(HighlightItem item)
		{
			// A highlight for this widget is restarted only when the shop screen is not open.
			return item.isForMediator(NAME) && !RalroTix.Gui.UiView.SHOP_SCREEN_VIEW.isShown();
		}
	}
}
