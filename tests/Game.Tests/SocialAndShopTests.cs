using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.friend;
using com.alvoria.anno.gameobjects;
using com.alvoria.anno.gui;
using com.alvoria.anno.gui.model;
using com.alvoria.anno.gui.model.vo;
using com.alvoria.anno.guild;
using com.alvoria.anno.item;
using com.alvoria.anno.mail;
using com.alvoria.anno.map;
using com.alvoria.anno.player;
using com.alvoria.anno.settings;
using RalroTix.Gui;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	/// <summary>
	/// The shop and in-app purchases, the inventory, mail, friends, Facebook and guilds (jobs 14 to
	/// 19) through the facade, the screens' mediators and proxies, the client's messages and the
	/// server stand-ins.
	/// </summary>
	[Collection("Engine")]
	public class SocialAndShopTests : EngineTest
	{
		private readonly GameServer mServer;
		private readonly List<UiNotification> mShown = new List<UiNotification>();
		private readonly List<COMMAND> mSent = new List<COMMAND>();

		/// <summary>The client's messages to the game server, noted as they are sent.</summary>
		private class NotedMessages : com.alvoria.anno.serverstate.ClientMessagesII
		{
			private readonly List<COMMAND> mSent;

			public NotedMessages(GeneralInterface ui, List<COMMAND> sent) : base(ui) { mSent = sent; }

			public override void sendMessage(COMMAND _com, VODynamicType _object) { mSent.Add(_com); base.sendMessage(_com, _object); }
		}

		private class NoFsm : RalroTix.FSM.IFSM
		{
			public void signal(Enum sig) { }
			public void signal(Enum sig, object obj) { }
		}

		/// <summary>Records the screens asked to show, and the notifications of the given names.</summary>
		private class Probe : BaseMediator
		{
			private readonly Action<PureMVC.Interfaces.INotification> mSeen;

			public Probe(Action<PureMVC.Interfaces.INotification> seen, params string[] names) : base(names) { mSeen = seen; name = "probe" + string.Join(",", names); }

			public override void handleNotification(PureMVC.Interfaces.INotification n) { mSeen(n); }
		}

		public SocialAndShopTests()
		{
			lock (typeof(UiLayerTests))
			{
				if (ApplicationFacade.instance == null)
				{
					UnityEngine.Resources.folder = ShippedResources.folder();
					ApplicationFacade.startup();
				}
			}
			new AOT.Commands.RegisterProxies().enter(new NoFsm(), null);
			UiLayoutTreeInstance.layoutTree = new AOT.Gui.Tree.UiLayoutTree();
			CoroutineHost.install();
			ApplicationFacade.instance.registerMediator(new Probe(n => mShown.Add((UiNotification)n.body), "UiViewStateMediator"));
			mServer = new GameServer(RalroTix.Resources.Definitions.instance.annoServer);
		}

		public override void Dispose()
		{
			ApplicationFacade.instance.removeMediator("probeUiViewStateMediator");
			mServer.Dispose();
			GameSettingsVO.reset();
			base.Dispose();
		}

		/// <summary>
		/// The game on the server's zone (with the given components), which the client holds as
		/// copies and talks to the server as the settings' player.
		/// </summary>
		private GeneralInterface startGame(params ComponentVO[] zoneComponents)
		{
			(AotGlobals.tintColors ?? new GameObject("tint colors").AddComponent<TintColors>()).tintColors = new Color[5];
			GameSettingsVO.GOODS_MULTIPLIER = 1;
			GameSettingsVO.mSettings = new SettingsVO { guildSettings = new GuildSettingsVO { minNameLetters = 3, maxNameLetters = 20 } };
			GeneralInterface ui = new GeneralInterface();
			@global.ui = ui;
			ui.mClientMessages = new NotedMessages(ui, mSent);
			mServer.world.zone.AddRange(zoneComponents);
			var zone = new flash.Vector<ComponentVO>(mServer.world.zone.Select(c => (ComponentVO)c.duplicate()));
			ui.mComponentController_Zone.createNewComponentListFromComponentList(zone);
			ui.mPlayerVO = (PlayerVO)ui.mComponentController_Zone.getFirstComponentData(ComponentTypes.PLAYER);
			ui.mVisibleZoneId = ui.mPlayerVO.playerID;
			ui.mVisibleIslandId = mServer.world.home.id;
			ui.mCurrentGoodsContainer = new com.alvoria.anno.good.GoodsContainerVO();
			ConnectionParameters.createFromDefinitions().setGlobals();
			com.alvoria.anno.serverstate.ConnectionManager.GetInstance().dsoAuthUser = mServer.world.player.id;
			com.alvoria.anno.serverstate.ConnectionManager.GetInstance().dsoAuthToken = mServer.world.player.token;
			ui.mClientMessages.mLastResultServerName = mServer.url + GameServer.AMF_PATH;
			return ui;
		}

		/// <summary>Runs the game until the server's answers have come back and are applied.</summary>
		private static void runUntil(Func<bool> done)
		{
			for (int i = 0; i < 1000 && !done(); i++)
			{
				PlayerLoop.step();
				@global.ui.compute();
				System.Threading.Thread.Sleep(5);
			}
			Assert.True(done());
		}

		private bool alertShown()
		{
			return mShown.Any(n => n.view == UiView.AlertScreenOk && n.type == UiNotification.Type.REQUEST_SHOW);
		}

		/// <summary>An item the client knows the definition of, usable on the player.</summary>
		private static void itemDefinition(int id, string name)
		{
			var definition = new ItemDefinitionVO { id = id, name = name, limit = -1, targetType = TargetType.Player };
			((flash.utils.Dictionary)typeof(GameSettingsVO).GetField("map_ItemDefinitionID_ItemDefinition", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null))[id] = definition;
		}

		/// <summary>
		/// A shop item in the server's game settings (category Goods, sold for the rubies given),
		/// and the shop content as the client loads it from them.
		/// </summary>
		private void shopItem(int id, double rubies)
		{
			itemDefinition(2100, "anchor");
			XElement content = mServer.world.settings.Element("SettingsVO").Element("shopContent");
			if (!content.Element("categories").HasElements)
			{
				content.Element("categories").Add(XElement.Parse("<ShopCategoryDefinitionVO name='Goods' sortIndex='1'/>"));
			}
			content.Element("shopItems").Add(XElement.Parse(
				"<ShopItemVO id='" + id + "' name='anchor" + id + "' displayIcon='anchor' itemQuality='A' purchaseable='true' intermediateLevel=''>" +
				"<categoryRefs><CategoryRefVO name='Goods' sortIndex='" + id + "'/></categoryRefs>" +
				"<costs><list><CostEntryVO type='HARDCURRENCY' amount='" + rubies + "'/></list></costs>" +
				"<itemDescriptions><data itemDefinitionId='2100' amount='1' itemQuality='A'/></itemDescriptions></ShopItemVO>"));
			ShopProxy.getInstance().updateShopContent(((SettingsVO)VoXml.read(mServer.world.settings.Element("SettingsVO"))).shopContent);
		}

		/// <summary>A row of the shop's list showing the item, as its prefab makes it.</summary>
		private static ShopItemView shopRow(ShopItemGVO item)
		{
			ShopItemView row = BlankScreen.make<ShopItemView>(UiView.NONE, r => r.changeAnimator.gameObject.AddComponent<ClippedMeshBase>());
			row.setup();
			row.update(item);
			return row;
		}

		/// <summary>
		/// The shop's rows for its items, as the shop screen's list makes them (with the island's
		/// goods, which its mediator hands the shop).
		/// </summary>
		private static List<ShopItemView> shopRows()
		{
			ShopProxy.getInstance().shopContent.goodsContainerVO = @global.ui.mCurrentGoodsContainer;
			return ShopProxy.getInstance().shopContent.shopItemList.toArray().Cast<ShopItemGVO>().Select(shopRow).ToList();
		}

		[Fact]
		public void ShopRowBuysAnItemIntoTheInventoryWithRubies()
		{
			mServer.world.zone.OfType<PlayerVO>().First().hardCurrency = 50;
			GeneralInterface ui = startGame();
			RubyView rubies = BlankScreen.make<RubyView>(UiView.RubiesWidget);
			InventoryView inventory = BlankScreen.make<InventoryView>(UiView.Inventory);
			PurchasePopupView popup = BlankScreen.make<PurchasePopupView>(UiView.PurchasePopup);
			ApplicationFacade.sendNotification(ApplicationFacade.REFRESH_INVENTORY);
			shopItem(1, 30);
			shopItem(2, 90);
			List<ShopItemView> rows = shopRows();

			rows[1].onBuyItem();
			Assert.True(alertShown());
			rows[0].onBuyItem();

			Assert.True(popup.expander.isExpanded());
			runUntil(() => ui.mPlayerVO.hardCurrency == 20);
			Assert.Single(mSent, c => c == COMMAND.ANNO_BUY_ITEM);
			Assert.Equal("20", rubies.uiRubies.text);
			Assert.Single(ZoneProxy.getInstance().getInventory().source);
			Assert.Single(inventory.getStackedInventory());
		}

		/// <summary>
		/// A store product offered in the shop: the store takes no payment unless the test pays, and a
		/// paid purchase still fails while the purchase server has not been paid.
		/// </summary>
		[Fact]
		public void InAppPurchaseFailsUnlessThePurchaseServerConfirmsThePayment()
		{
			GeneralInterface ui = startGame();
			RalroTix.Resources.Definitions definitions = RalroTix.Resources.Definitions.instance;
			string licenseKey = definitions.iapLicenseKey;
			var outcomes = new List<string>();
			var probe = new Probe(n => outcomes.Add(n.name), ShopCommand.IN_APP_PURCHASE_SUCCESS, ShopCommand.IN_APP_PURCHASE_FAIL);
			ApplicationFacade.instance.registerMediator(probe);
			using (var purchaseServer = new PurchaseServer(definitions.purchaseServerUrl))
			using (var storeKey = System.Security.Cryptography.RSA.Create(2048))
			{
				try
				{
					GoogleIAB.testReset();
					AOT.KillSwitches.flags = AOT.KillSwitch.NONE;
					definitions.iapLicenseKey = Convert.ToBase64String(storeKey.ExportSubjectPublicKeyInfo());
					ApplicationFacade.sendNotification("STARTUP_FINISHED");
					runUntil(() => ShopProxy.getInstance().getIAPShopItems() != null);
					ShopItemView row = shopRow(new ShopItemGVO
					{
						isIAPItem = true, itemId = 7, name = "100 Rubies", quality = ItemQuality.A, limit = -1, iconName = "ruby",
						inAppProduct = new RalroTix.InAppPurchase.InAppProduct { id = "rubies_100", title = "100 Rubies" },
					});

					row.onBuyItem();
					Assert.Equal(new[] { ShopCommand.IN_APP_PURCHASE_FAIL }, outcomes);
					Assert.True(alertShown());

					GoogleIAB.testPayNext("rubies_100", data => Convert.ToBase64String(storeKey.SignData(System.Text.Encoding.UTF8.GetBytes(data),
						System.Security.Cryptography.HashAlgorithmName.SHA1, System.Security.Cryptography.RSASignaturePadding.Pkcs1)));
					row.onBuyItem();
					runUntil(() => outcomes.Count == 2);
					Assert.Equal(ShopCommand.IN_APP_PURCHASE_FAIL, outcomes[1]);
					Assert.Equal(0, ui.mPlayerVO.hardCurrency);
				}
				finally
				{
					ApplicationFacade.sendNotification(AppLifecycle.ON_APPLICATION_QUIT);
					ApplicationFacade.instance.removeMediator(probe.name);
					definitions.iapLicenseKey = licenseKey;
					GoogleIAB.testReset();
				}
			}
		}

		private ItemVO inventoryItem(int entityNr)
		{
			itemDefinition(2100, "anchor");
			var data = new ItemDataVO { itemDefinitionId = 2100, amount = 1, itemQuality = ItemQuality.A };
			return new ItemVO { entityNr = entityNr, componentId = ComponentTypes.ITEM, data = data };
		}

		/// <summary>
		/// Tapping an item of the inventory uses it up; a second tap before the server has answered
		/// is not sent again.
		/// </summary>
		[Fact]
		public void InventoryItemTappedIsUsedOnceAndLeavesTheInventory()
		{
			startGame(inventoryItem(40));
			InventoryView inventory = BlankScreen.make<InventoryView>(UiView.Inventory);
			ApplicationFacade.sendUiNotification(UiView.Inventory, UiNotification.Type.SHOW);
			PlayerLoop.run(2);
			InventoryItemView row = inventory.itemHolder.items[0].view;

			row.executeTapAction();
			row.executeTapAction();

			runUntil(() => inventory.getStackedInventory().Count == 0);
			Assert.Empty(mServer.world.zone.OfType<ItemVO>());
			Assert.Single(mSent, c => c == COMMAND.ANNO_APPLY_ITEM);
		}

		/// <summary>
		/// A component the player's zone holds on the server and, as the client loaded it, on the
		/// client.
		/// </summary>
		private void hold(GeneralInterface ui, ComponentVO component)
		{
			mServer.world.zone.Add(component);
			var copy = new flash.Vector<ComponentVO>(new[] { (ComponentVO)component.duplicate() });
			ui.mComponentController_Zone.updateComponentListFromComponentDataList(copy, "zone");
			ui.mComponentEventExecutor.executeEvents(true, copy, COMMAND.GET_ZONE_DATA);
		}

		private OtherPlayer anna()
		{
			var anna = new OtherPlayer { id = 202, name = "Anna" };
			mServer.world.others.Add(anna);
			return anna;
		}

		private ReceivedMailVO mailFrom(PlayerEntry sender, MailType type)
		{
			return new ReceivedMailVO
			{
				entityNr = mServer.world.newEntityNr(), componentId = ComponentTypes.RECEIVED_MAIL, type = type, subject = string.Empty, body = string.Empty,
				senderID = sender.id, senderName = sender.name, receiverIDs = new flash.Vector<int>(new[] { mServer.world.player.id }),
				receiverNames = new flash.Vector<string>(new[] { mServer.world.player.name }),
			};
		}

		private static MessageMediator messages
		{
			get { return (MessageMediator)ApplicationFacade.instance.retrieveMediator(MessageMediator.NAME); }
		}

		/// <summary>
		/// Mail written to the player and another player lands in both inboxes and the outbox; mail
		/// to a name nobody has is not sent.
		/// </summary>
		[Fact]
		public void MessagingScreenSendsMailIntoTheRecipientsInboxes()
		{
			OtherPlayer other = anna();
			startGame();
			MessagingView screen = BlankScreen.make<MessagingView>(UiView.Messaging);
			PlayerLoop.step();
			ApplicationFacade.sendNotification(Notifications.SHOW_MESSAGE_COMPOSE);

			screen.onAddRecipient("Nobody");
			screen.onSubjectChanged("Hello");
			screen.composeView.bodyInput.text = "Wood for sale";
			screen.onSendTapped();
			runUntil(alertShown);
			Assert.Empty(messages.outbox);

			ApplicationFacade.sendNotification(Notifications.SHOW_MESSAGE_COMPOSE);
			screen.removeRecipient("Nobody");
			screen.onAddRecipient("Player");
			screen.onAddRecipient("Anna");
			screen.onSubjectChanged("Hello");
			screen.composeView.bodyInput.text = "Wood for sale";
			screen.onSendTapped();

			runUntil(() => messages.inbox.Count == 1 && messages.outbox.Count == 1);
			Assert.Equal("Hello", messages.inbox[0].subject);
			Assert.Equal("Player; Anna", messages.outbox[0].recipient);
			Assert.Equal("Wood for sale", other.zone.OfType<ReceivedMailVO>().Single().body);
			Assert.Single(screen.inboxView.inboxItemHolder.items);
		}

		/// <summary>
		/// A friend request by name is mail from the player to the other player; asking oneself is
		/// refused.
		/// </summary>
		[Fact]
		public void AddFriendScreenSendsAFriendRequest()
		{
			OtherPlayer other = anna();
			startGame();
			AddFriendView screen = BlankScreen.make<AddFriendView>(UiView.PanelAddFriend);
			ApplicationFacade.sendUiNotification(UiView.PanelAddFriend, UiNotification.Type.SHOW);
			screen.inputField.text = "Player";
			screen.onSubmitPressed();
			runUntil(alertShown);

			ApplicationFacade.sendUiNotification(UiView.PanelAddFriend, UiNotification.Type.SHOW);
			screen.inputField.text = "Anna";
			screen.onSubmitPressed();

			runUntil(() => messages.outbox.Count == 1);
			Assert.Equal(MailType.FRIEND_REQUEST, messages.outbox[0].type);
			Assert.Equal("Player", other.zone.OfType<ReceivedMailVO>().Single().senderName);
		}

		/// <summary>Accepting a friend request from the inbox makes both friends and deletes the mail.</summary>
		[Fact]
		public void AcceptedFriendRequestAddsTheFriend()
		{
			OtherPlayer other = anna();
			GeneralInterface ui = startGame();
			MessagingView screen = BlankScreen.make<MessagingView>(UiView.Messaging);
			PlayerLoop.step();
			var request = mailFrom(other, MailType.FRIEND_REQUEST);
			hold(ui, request);
			ApplicationFacade.sendUiNotification(UiView.Messaging, UiNotification.Type.SHOW, request.entityNr);

			screen.accepted();

			var friends = (FriendListMediator)ApplicationFacade.instance.retrieveMediator(FriendListMediator.NAME);
			runUntil(() => friends.getNonNpcFriends().Count == 1 && messages.inbox.Count == 0);
			Assert.Equal("Anna", friends.getNonNpcFriends()[0].friendName);
			Assert.Equal("Player", other.zone.OfType<FriendVO>().Single().friendName);
		}

		/// <summary>
		/// Sharing on Facebook is done only when Facebook took the post: never while nobody is
		/// logged in.
		/// </summary>
		[Fact]
		public void SharingIsDoneOnlyWhenFacebookTookThePost()
		{
			var done = new List<string>();
			var probe = new Probe(n => done.Add(n.name), "FACEBOOK_SHARING_DONE");
			ApplicationFacade.instance.registerMediator(probe);
			try
			{
				AOT.KillSwitches.initialize(AOT.KillSwitch.NONE);
				PlayerLoop.step();
				ApplicationFacade.sendNotification("SHARE_QUEST");
				Assert.Empty(done);

				FB.FacebookImpl = new LoggedInFacebook();
				ApplicationFacade.sendNotification("SHARE_QUEST");
				Assert.Single(done);
			}
			finally
			{
				FB.FacebookImpl = null;
				ApplicationFacade.instance.removeMediator(probe.name);
			}
		}

		private class LoggedInFacebook : IFacebook
		{
			public void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData)
			{
				callback(new FBResult("{\"id\":\"1\"}"));
			}
		}

		/// <summary>
		/// Accepting a guild invitation joins the inviter's guild; an invitation from a player
		/// without a guild is refused.
		/// </summary>
		[Fact]
		public void AcceptedGuildInvitationJoinsTheInvitersGuild()
		{
			OtherPlayer other = anna();
			var bob = new OtherPlayer { id = 203, name = "Bob" };
			mServer.world.others.Add(bob);
			GeneralInterface ui = startGame();
			var guild = new ClientGuildVO { id = 1, name = "Traders", tag = "TR", uuid = "traders", description = string.Empty, maxMembers = 5, newMemberGuildRankIdx = 0 };
			guild.guildRankVOs.push(new ClientGuildRankVO { name = "Member", permissions = new flash.Vector<AnnoGuildPermission>() });
			guild.guildMemberVOs.push(new ClientGuildMemberVO
			{
				componentId = ComponentTypes.FRIEND, friendId = other.id, friendName = other.name, friendType = FriendType.GUILD, note = string.Empty,
				friendAvatarImageName = string.Empty, onlineState = OnlineState.OFFLINE, guildMemberState = AnnoGuildMemberState.FULL, guildRankVO = guild.guildRankVOs[0],
			});
			mServer.world.guilds.Add(guild);
			MessagingView screen = BlankScreen.make<MessagingView>(UiView.Messaging);
			PlayerLoop.step();
			var fromBob = mailFrom(bob, MailType.GUILD_REQUEST);
			hold(ui, fromBob);
			ApplicationFacade.sendUiNotification(UiView.Messaging, UiNotification.Type.SHOW, fromBob.entityNr);
			screen.accepted();
			runUntil(alertShown);
			Assert.Null(ui.mPlayerGuild);

			var fromAnna = mailFrom(other, MailType.GUILD_REQUEST);
			hold(ui, fromAnna);
			ApplicationFacade.sendUiNotification(UiView.Messaging, UiNotification.Type.SHOW, fromAnna.entityNr);
			screen.accepted();

			runUntil(() => ui.mPlayerGuild != null);
			Assert.Equal("Traders", ui.mPlayerGuild.name);
			Assert.Contains(GuildProxy.getInstance().memberSlots.toArray(), slot => ((GuildMemberSlotGVO)slot).name == "Player");
		}

		/// <summary>
		/// A guild needs a name: the proxy's check and the server refuse an empty one; a founded guild
		/// is the player's and is listed.
		/// </summary>
		[Fact]
		public void FoundedGuildNeedsANameAndIsListed()
		{
			GeneralInterface ui = startGame();
			Assert.Equal(0, GuildProxy.getInstance().checkGuildName(string.Empty));
			GuildProxy.getInstance().foundGuild(string.Empty, "B", string.Empty);
			runUntil(alertShown);

			GuildProxy.getInstance().foundGuild("Builders", "B", "We build");

			runUntil(() => GuildProxy.getInstance().guilds.length == 1 && ui.mPlayerGuild != null);
			Assert.Equal("Builders [B]", ((GuildGVO)GuildProxy.getInstance().guilds.getItemAt(0)).nameTag);
			Assert.True(GuildProxy.getInstance().playerIsGuildLeader());
		}
	}
}
