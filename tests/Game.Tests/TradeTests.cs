using System.Linq;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.good;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.gui.view.game.vo;
using com.alvoria.anno.ship;
using com.alvoria.anno.trade;
using RalroTix.Gui;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>
	/// Trade (job 12) on the started program: the player's offers and purchases through the
	/// harbourmaster's pier slots, as the market and the other side of a trade see them.
	/// </summary>
	public class TradeTests
	{
		private static double goods(World world, int goodId)
		{
			lock (world.sync)
			{
				return StartedGame.homeComponents(world).OfType<GoodsContainerVO>().First(g => g.parentEntityNr < 1).goodsEntries[goodId].amount;
			}
		}

		/// <summary>
		/// Fish offered from one pier slot leave the island for the slot and go on the market;
		/// tools bought from the trader into another are paid for, name the trader as partner and
		/// arrive on the island when the ship is back (its ships take a second a way here), which
		/// frees the slot.
		/// </summary>
		[Fact]
		public void AnOfferTakesItsGoodsAndABoughtCargoArrivesWithTheShip()
		{
			using (var game = new StartedGame(beforeStart: g => g.server<GameServer>().world.zone.OfType<ShipVO>().ToList().ForEach(s => s.visualShip.speed = 1)))
			{
				World world = game.server<GameServer>().world;
				var view = Object.FindObjectOfType<PlayerTradingScreenView>();
				var trading = (PlayerTradingScreenMediator)ApplicationFacade.instance.retrieveMediator(PlayerTradingScreenMediator.NAME);
				var sale = (HarbourSlotGVO)TradeProxy.getInstance().tradeSlots.getItemAt(0);
				var purchase = (HarbourSlotGVO)TradeProxy.getInstance().tradeSlots.getItemAt(1);
				double fish = goods(world, 3), tools = goods(world, 41), coins = @global.ui.mPlayerVO.coins;

				TradeProxy.getInstance().setCurrentSelectedSlot(sale);
				UiView.PlayerTradeScreen.requestShow("sell");
				StartedGame.runUntil(() => UiView.PlayerTradeScreen.isShown());
				trading.onGoodSelected(new MarketHouseItemGVO { id = 3, resource = "Fish", amount = fish });
				view.currentTradeItem.amountToTrade = 5;
				view.onConfirmSellTrade();
				StartedGame.runUntil(() => sale.type == 3);
				Assert.Equal(fish - 5, goods(world, 3));
				Assert.Equal(fish - 5, ZoneProxy.getIslandGoodsContainer().goodsEntries[3].amount);
				Assert.Equal(5, Assert.Single(world.trades).amount);

				TradeProxy.getInstance().setCurrentSelectedSlot(purchase);
				UiView.PlayerTradeScreen.requestShow("buy");
				StartedGame.runUntil(() => UiView.PlayerTradeScreen.isShown());
				trading.onGoodSelected(new MarketHouseItemGVO { id = 41 });
				StartedGame.runUntil(() => TradeProxy.getInstance().trades.Length > 0);
				var offer = (TradeItemGVO)TradeProxy.getInstance().trades[0];
				trading.onVendorSelected(offer);
				trading.onShipSelected(ShipProxy.getInstance().findShipGVO(3102));
				offer.amountToTrade = 10;
				view.onConfirmBuyTrade();
				StartedGame.runUntil(() => purchase.type == 2);
				Assert.Equal("Trader", purchase.partner);
				Assert.Equal(coins - 10 * offer.price, @global.ui.mPlayerVO.coins);
				Assert.Equal(tools, goods(world, 41));

				StartedGame.runUntil(() => purchase.type == 1);
				Assert.Equal(tools + 10, goods(world, 41));
				Assert.Equal(tools + 10, ZoneProxy.getIslandGoodsContainer().goodsEntries[41].amount);
				Assert.Empty(StartedGame.zoneComponents(world).OfType<TradeExecutionDataVO>());
			}
		}
	}
}
