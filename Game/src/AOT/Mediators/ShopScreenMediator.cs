/*
 * Keeps the shop screen view in step with island goods, player currency, inventory refreshes and
 * loaded shop content. The proxy is fetched once in `onRegister` and reused by every notification
 * handler. A SHOW request either lists specific item ids, as sent by the ship builder's shop
 * fallback, or opens a shop type. A hard currency shop request is downgraded while the IAP kill
 * switch is on.
 */
using System;
using System.Collections.Generic;
using AOT.Gui;
using PureMVC.Interfaces;
using F = RalroTix.F;
using com.alvoria.anno.good;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.player;
using com.alvoria.anno.quest;
using com.alvoria.anno.shop;
using System.Runtime.CompilerServices;

namespace AOT.Mediators
{
	public class ShopScreenMediator : UiMediator
	{
		public new const string NAME = "ShopScreenMediator";
		private const ShopScreenView.Type HARD_CURRENCY_SHOP = ShopScreenView.Type.HARD_CURRENCY_SHOP;
		/// <summary>
		/// This is assigned in `onRegister`. `handleNotification` dereferences it, so it needs
		/// registration to have happened first.
		/// </summary>
		private ShopProxy mShopProxy;

		public ShopScreenMediator() : base(NAME, new List<string>{"GoodsInitialized", "IslandGoodsChanged", "shopContentLoaded", "GlobalPlayerDataInitialized", "GlobalPlayerDataChanged", "RefreshInventory"}) {}

		private ShopScreenView view { get { return (ShopScreenView)viewComponent; } }

			
		public override void onRegister ()
		{
			base.onRegister ();
			mShopProxy = (ShopProxy)retrieveProxy("ShopProxy");
		}

		public override void handleNotification (INotification n)
		{
			base.handleNotification (n);
			
			switch (n.name)
			{
			case "GoodsInitialized":
			case "IslandGoodsChanged":
				// The `as` cast stores null in the shop content when the body is not a
				// `GoodsContainerVO`.
				mShopProxy.shopContent.goodsContainerVO = n.body as GoodsContainerVO;
				view.updateElements();
				view.updateEventCurrency();
				break;
			case "RefreshInventory":
				view.updateElements();
				break;
			case "shopContentLoaded":
				onShopContentLoaded(mShopProxy.shopContent);
				break;
			case "GlobalPlayerDataInitialized":
			case "GlobalPlayerDataChanged":
				// This is a hard cast, so the body of both player-data notifications must be a
				// `PlayerVO`.
				PlayerVO playerVO = (PlayerVO)n.body;
				view.setRubies(playerVO.hardCurrency);
				view.setCoins(playerVO.coins);
				view.updateElements();
				break;
			}
		}
		
		
		protected override void handleUiNotification(UiNotification n)
		{
			switch (n.type)
			{
			case UiNotification.Type.SHOW:
				InputGameInterface.enableZoom = false;
				
				if(n.data is List<int>)
				{
					// An item-id list only calls `showItemIds`. Neither `setType` nor `show` runs
					// on this path.
					view.showItemIds((List<int>) n.data );
				}
				else
				{
					ShopScreenView.Type type = checkTypeForKillSwitch(n);
					view.setType(type);
					view.show();
				}
				break;
			case UiNotification.Type.HIDE:
				InputGameInterface.enableZoom = true;
				view.hide();
				break;
			}
		}

		private static ShopScreenView.Type checkTypeForKillSwitch(UiNotification n)
		{
			// Unboxing requires the payload to be a `ShopScreenView.Type` whenever it is not a
			// `List<int>`.
			ShopScreenView.Type type = (ShopScreenView.Type)n.data;
			// With the IAP kill switch on, the hard currency shop is replaced by the plain shop,
			// which opens on the first content category, so no in-app purchase is offered.
			return KillSwitches.isEnabled(KillSwitch.IAP) && type == ShopScreenView.Type.HARD_CURRENCY_SHOP ? ShopScreenView.Type.SHOP : type;
		}

		private void onShopContentLoaded(IShopContent shopContent)
		{
			view.setShopItems(shopContent);
		}
	}
}
