using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.components;
using com.alvoria.anno.friend;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.item;
using com.alvoria.anno.mail;
using com.alvoria.anno.player;
using com.alvoria.anno.shop;
using RalroTix.Gui;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The shop and in-app purchases, the inventory, mail, friends and Facebook, and guilds (jobs 14
	/// to 19) on the started program, from the screens' own handlers to the game-server stand-in's
	/// world (world.xml: 50 rubies, an anchor in the inventory and one in the shop for 30 rubies,
	/// Anna with her guild).
	/// </summary>
	public class SocialAndShopTests
	{
		private static T find<T>() where T : UnityEngine.Object
		{
			return UnityEngine.Object.FindObjectOfType<T>();
		}

		private static MessageMediator messages
		{
			get { return (MessageMediator)ApplicationFacade.instance.retrieveMediator(MessageMediator.NAME); }
		}

		private static bool alertShown()
		{
			return UiView.AlertScreenOk.isShown();
		}

		private static OtherPlayer anna(World world)
		{
			return world.others.Single(p => p.name == "Anna");
		}

		/// <summary>Anna's mail to the player, which the server's next long poll hands to the client.</summary>
		private static ReceivedMailVO mailFromAnna(World world, MailType type)
		{
			OtherPlayer anna = SocialAndShopTests.anna(world);
			var mail = new ReceivedMailVO
			{
				entityNr = world.newEntityNr(), componentId = ComponentTypes.RECEIVED_MAIL, type = type, subject = string.Empty, body = string.Empty,
				senderID = anna.id, senderName = anna.name, receiverIDs = new flash.Vector<int>(new[] { world.player.id }),
				receiverNames = new flash.Vector<string>(new[] { world.player.name }), sent = world.serverTime,
			};
			world.change(request => request.setZoneComponent(mail));
			return mail;
		}

		/// <summary>The player opens the messaging screen and taps the mail in the inbox.</summary>
		private static MessagingView tapInInbox(ReceivedMailVO mail)
		{
			MessagingView screen = find<MessagingView>();
			UiView.Messaging.requestShow(null);
			StartedGame.runUntil(() => screen.inboxView.inboxItemHolder.items.Any(i => i.getDescription().entityId == mail.entityNr && i.view != null));
			screen.inboxView.inboxItemHolder.items.First(i => i.getDescription().entityId == mail.entityNr).view.onTapped();
			return screen;
		}

		/// <summary>
		/// The shop widget opens the shop on its item for 30 rubies, which goes into the inventory;
		/// a second one the 20 rubies left cannot pay is refused with an alert. The ruby widget
		/// opens the ruby shop, which offers nothing: the purchase server's product group is empty.
		/// </summary>
		[Fact]
		public void TheShopSellsAnItemForRubiesAndTheRubyShopOffersNoPurchase()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				// Meanwhile: the scene's tint colours (one per item quality), which the placeholder
				// leaves empty.
				AotGlobals.tintColors.tintColors = new UnityEngine.Color[5];
				ShopScreenView shop = find<ShopScreenView>();
				find<ShopWidgetView>().onShopClicked();
				StartedGame.runUntil(() => shop.shopItemHolder.getNumActiveItems() == 1);
				ShopItemView anchor = shop.shopItemHolder.itemViews[0];
				Assert.Same(@global.ui.mCurrentGoodsContainer, ShopProxy.getInstance().shopContent.goodsContainerVO);

				anchor.onBuyItem();
				StartedGame.runUntil(() => @global.ui.mPlayerVO.hardCurrency == 20);
				Assert.Equal("20", shop.rubyLabel.text);
				Assert.Equal("20", find<RubyView>().uiRubies.text);
				Assert.Equal(2, ZoneProxy.getInstance().getInventory().length);
				Assert.Equal(2, StartedGame.zoneComponents(world).OfType<ItemVO>().Count());
				Assert.True(find<PurchasePopupView>().expander.isExpanded());

				anchor.onBuyItem();
				StartedGame.runUntil(alertShown);
				Assert.Equal(20, StartedGame.zoneComponents(world).OfType<PlayerVO>().Single().hardCurrency);

				StartedGame.runUntil(() => ShopProxy.getInstance().getIAPShopItems() != null);
				find<RubyView>().onRubyClicked();
				StartedGame.runUntil(() => UiView.hardCurrencyShop.isShown());
				Assert.Equal(0, shop.inAppItemHolder.getNumActiveItems());
				Assert.Empty(ShopProxy.getInstance().getIAPShopItems());
			}
		}

		/// <summary>
		/// The shop's category list shown twice with a category holding the Items subcategory: the
		/// reused row holds that subcategory once; shop content loaded again, as a full resync
		/// loads it, lists the shop's categories once.
		/// </summary>
		[Fact]
		public void AShopCategoryRowShownAgainHoldsItsSubcategoryOnce()
		{
			using (new StartedGame())
			{
				ShopScreenView shop = find<ShopScreenView>();
				StartedGame.runUntil(() => shop.categoryItemHolder.getNumActiveItems() == 2);
				var goods = new ShopCategoryGVO { name = "Goods", type = ShopCategoryType.CATEGORY };
				goods.subCategories.addItem(new ShopCategoryGVO { name = "Items", type = ShopCategoryType.SUBCATEGORY });

				shop.categoryItemHolder.setItems(new List<object> { goods });
				shop.categoryItemHolder.setItems(new List<object> { goods });
				ShopCategoryItemView row = shop.categoryItemHolder.itemViews[0];
				Assert.Same(goods, row.description);
				Assert.Equal(1, row.categoryItemHolder.getNumActiveItems());

				com.alvoria.anno.gameobjects.GameSettingsVO.initShopContent();
				Assert.Equal(2, shop.categoryItemHolder.getNumActiveItems());
			}
		}

		/// <summary>
		/// A tapped item of the inventory is used up on the server and leaves the inventory; a second
		/// tap before the server's answer is not sent again.
		/// </summary>
		[Fact]
		public void TheInventoryUsesATappedItemOnce()
		{
			using (var game = new StartedGame())
			{
				InventoryView inventory = find<InventoryView>();
				UiView.Inventory.requestShow(null);
				StartedGame.runUntil(() => inventory.itemHolder.items.Count == 1);
				// Meanwhile: the placeholder gives the row's table a stray first child (a draggable
				// panel's scroll bar), so the table never measures a row and shows none itself.
				inventory.itemHolder.items[0].tableEntry.isVisible = true;
				InventoryItemView anchor = inventory.itemHolder.items[0].view;

				anchor.executeTapAction();
				anchor.executeTapAction();

				StartedGame.runUntil(() => inventory.getStackedInventory().Count == 0);
				Assert.Empty(StartedGame.zoneComponents(game.server<GameServer>().world).OfType<ItemVO>());
				Assert.Contains(game.log, line => line.Contains("ignored as it is already pending"));
			}
		}

		/// <summary>
		/// Mail written on the messaging screen goes into the player's outbox and Anna's inbox; mail
		/// to a name nobody has is refused with an alert.
		/// </summary>
		[Fact]
		public void TheMessagingScreenSendsMailToAnotherPlayer()
		{
			using (var game = new StartedGame())
			{
				MessagingView screen = find<MessagingView>();
				UiView.Messaging.requestShow(null);
				StartedGame.runUntil(() => screen.expander.isExpanded());
				screen.setState((int)MessagingView.MessagingState.COMPOSE);
				screen.onAddRecipient("Nobody");
				screen.onSubjectChanged("Hello");
				screen.composeView.bodyInput.text = "Wood for sale";
				screen.onSendTapped();
				StartedGame.runUntil(alertShown);
				Assert.Empty(messages.outbox);

				screen.setState((int)MessagingView.MessagingState.COMPOSE);
				screen.removeRecipient("Nobody");
				screen.onAddRecipient("Anna");
				screen.onSubjectChanged("Hello");
				screen.composeView.bodyInput.text = "Wood for sale";
				screen.onSendTapped();

				StartedGame.runUntil(() => messages.outbox.Count == 1);
				Assert.Equal("Anna", messages.outbox[0].recipient);
				ReceivedMailVO received = anna(game.server<GameServer>().world).zone.OfType<ReceivedMailVO>().Single();
				Assert.Equal("Wood for sale", received.body);
				Assert.Equal("Player", received.senderName);
			}
		}

		/// <summary>
		/// The add-friend panel sends Anna a friend request (asking oneself is refused); Anna's own
		/// request, accepted from the inbox, makes her the player's friend, whom the compose screen's
		/// friend list offers.
		/// </summary>
		[Fact]
		public void TheAddFriendPanelSendsARequestAndAnAcceptedRequestAddsTheFriend()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				AddFriendView panel = find<AddFriendView>();
				UiView.ADD_FRIEND.requestShow(null);
				StartedGame.runUntil(() => panel.expander.isExpanded());
				panel.inputField.text = "Player";
				panel.onSubmitPressed();
				StartedGame.runUntil(alertShown);

				UiView.ADD_FRIEND.requestShow(null);
				StartedGame.runUntil(() => panel.inputField.text == string.Empty);
				panel.inputField.text = "Anna";
				panel.onSubmitPressed();
				StartedGame.runUntil(() => messages.outbox.Count == 1);
				Assert.Equal(MailType.FRIEND_REQUEST, anna(world).zone.OfType<ReceivedMailVO>().Single().type);

				ReceivedMailVO request = mailFromAnna(world, MailType.FRIEND_REQUEST);
				MessagingView screen = tapInInbox(request);
				screen.accepted();

				var friends = (FriendListMediator)ApplicationFacade.instance.retrieveMediator(FriendListMediator.NAME);
				StartedGame.runUntil(() => friends.getNonNpcFriends().Any(f => f.friendName == "Anna") && !messages.inbox.Any(m => m.entityId == request.entityNr));
				Assert.Equal("Player", anna(world).zone.OfType<FriendVO>().Single().friendName);
				screen.setState((int)MessagingView.MessagingState.COMPOSE);
				Assert.Contains(screen.composeView.friendItemHolder.items, item => item.getDescription().friendName == "Anna");
			}
		}

		/// <summary>
		/// Nobody is logged in to Facebook: a shared quest is not counted as shared, and the request
		/// for the player's Facebook friends answers with Facebook's error. The fan page opens in
		/// the browser.
		/// </summary>
		[Fact]
		public void FacebookSharesNothingAndAnswersTheFriendsRequestAsNotLoggedIn()
		{
			using (var game = new StartedGame())
			{
				find<QuestScreenView>().shareQuest();
				Assert.Equal(0, ApplicationFacade.retrieveProxy<AOT.SaveSystem.SaveSystemProxy>(AOT.SaveSystem.SaveSystemProxy.NAME).tracking.viralityShares);

				object error = null;
				List<AOT.Account.FacebookFriend> friends = null;
				ApplicationFacade.sendNotification(FacebookCommand.REQUEST_FACEBOOK_FRIENDS, new Action<List<AOT.Account.FacebookFriend>, object>((f, e) => { friends = f; error = e; }));
				StartedGame.runUntil(() => error != null);
				Assert.Null(friends);
				Assert.Contains("not logged in", (string)error);

				TextWriter console = Console.Out;
				var opened = new StringWriter();
				Console.SetOut(opened);
				try
				{
					ApplicationFacade.sendNotification(FacebookCommand.OPEN_ANNO_FANPAGE);
				}
				finally
				{
					Console.SetOut(console);
				}
				Assert.Contains("Application.OpenURL: https://www.facebook.com/ExampleGameFanpage", opened.ToString());
			}
		}

		/// <summary>
		/// Accepting Anna's guild invitation from the inbox joins her guild; a second invitation,
		/// once the player has a guild, is refused with an alert.
		/// </summary>
		[Fact]
		public void TheMessagingScreenAcceptsAGuildInvitation()
		{
			using (var game = new StartedGame())
			{
				World world = game.server<GameServer>().world;
				tapInInbox(mailFromAnna(world, MailType.GUILD_REQUEST)).accepted();
				StartedGame.runUntil(() => @global.ui.mPlayerGuild != null);
				Assert.Equal("Traders", @global.ui.mPlayerGuild.name);
				Assert.Contains(world.guilds.Single().guildMemberVOs, member => member.friendName == "Player");

				tapInInbox(mailFromAnna(world, MailType.GUILD_REQUEST)).accepted();
				StartedGame.runUntil(alertShown);
				Assert.Equal(2, world.guilds.Single().guildMemberVOs.Length);
			}
		}
	}
}
