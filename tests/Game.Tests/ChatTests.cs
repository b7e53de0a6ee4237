using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AOT.Chat;
using AOT.Mediators;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.component;
using com.alvoria.anno.components;
using com.alvoria.anno.friend;
using com.alvoria.anno.gui;
using com.alvoria.anno.map;
using RalroTix.Gui;
using RalroTix.Resources;
using RalroTix.Xmpp;
using UnityEngine;
using Xunit;
using Assert = Xunit.Assert;
using static Game.Tests.AsyncTests;

namespace Game.Tests
{
	/// <summary>
	/// The chat (job 16): the chat mediators and screens against the chat server stand-in at the
	/// address the settings name.
	/// </summary>
	[Collection("Engine")]
	public class ChatTests : EngineTest
	{
		private readonly XmppChatServer mServer;
		private readonly ChatWidgetView mWidget;
		private readonly ChatScreenView mScreen;
		private readonly WhisperNotificationListView mWhisperList;

		public ChatTests()
		{
			UnityEngine.Resources.folder = ShippedResources.folder();
			if (ApplicationFacade.instance == null)
			{
				ApplicationFacade.startup();
			}
			CoroutineHost.install();
			@global.ui = new GeneralInterface();
			@global.ui.mPlayerVO = new com.alvoria.anno.player.PlayerVO();
			new GameObject("skin").AddComponent<GUISkinSetup>();
			ConnectionParameters.createFromDefinitions().setGlobals();
			mServer = new XmppChatServer(Definitions.instance.chatServerUrl);

			mWidget = makeView<ChatWidgetView>(UiView.ChatWidget, view =>
				view.lines = Enumerable.Range(0, 4).Select(i => new GameObject("line" + i).AddComponent<UILabel>()).ToArray());
			mScreen = makeView<ChatScreenView>(UiView.ChatScreen, view =>
			{
				view.shoutChatLines.itemPrefab = itemPrefab("ChatLine");
				view.whisperChatLines.itemPrefab = itemPrefab("ChatLine");
				view.friends.itemPrefab = itemPrefab("ChatFriend");
			});
			mWhisperList = makeView<WhisperNotificationListView>(UiView.ChatWhisperNotificationItem, view => view.friends.itemPrefab = itemPrefab("Friend"));
		}

		public override void Dispose()
		{
			ApplicationFacade.sendNotification("ON_APPLICATION_QUIT");
			mServer.Dispose();
			@global.ui = null;
			base.Dispose();
		}

		/// <summary>
		/// A screen as the interface scene holds it (blank content), announced once its description
		/// and the given parts are set.
		/// </summary>
		private static T makeView<T>(UiView description, Action<T> setUp) where T : UiViewBehaviour
		{
			GameObject go = Placeholder.create(typeof(T).Name);
			go.SetActive(false);
			T view = go.AddComponent<T>();
			view.viewDescription = description;
			setUp(view);
			go.SetActive(true);
			return view;
		}

		private static Prefab itemPrefab(string name)
		{
			return new Prefab(name) { prefabPrototype = Placeholder.create(name) };
		}

		private static ChatMediator chat
		{
			get { return (ChatMediator)ApplicationFacade.instance.retrieveMediator(ChatMediator.NAME); }
		}

		private static void signIn(string username, string password)
		{
			ApplicationFacade.sendNotification("EstablishChatConnection", new flash.Object { username = username, serverSID = "sid", serverPW = password });
		}

		/// <summary>
		/// Another player, on the same chat client.
		/// </summary>
		private static XmppClient otherPlayer(string name, List<XmppMessage> received)
		{
			var client = new XmppClient(Definitions.instance.chatServerUrl, 2);
			Assert.Equal(XmppStatus.NO_ERROR, client.login(name, "secret"));
			Assert.Equal(XmppStatus.NO_ERROR, client.join(ChatChannel.GLOBAL));
			client.messageReceived += received.Add;
			client.startPolling();
			return client;
		}

		private bool widgetShows(string text)
		{
			return mWidget.lines.Any(line => line.text.EndsWith(text));
		}

		/// <summary>
		/// Alice shouts and whispers with her friend Bob; Bob's whisper lists him with a badge until
		/// she whispers back. An empty line is not sent.
		/// </summary>
		[Fact]
		public void PlayersSignInShoutAndWhisperThroughTheChatScreens()
		{
			var friend = new FriendVO { componentId = ComponentTypes.FRIEND, entityNr = 5, friendId = 2, friendName = "Bob" };
			@global.ui.mComponentController_Zone.updateComponentListFromComponentDataList(new flash.Vector<ComponentVO>(new[] { friend }), "zone");
			signIn("Alice", "pw");
			runUntil(() => chat.isChatEnabled());
			var bobGot = new List<XmppMessage>();
			XmppClient bob = otherPlayer("Bob", bobGot);
			var bobTag = new XmppMessage.Bbmsg { playerid = "2", playername = "Bob", playertag = "" };

			mScreen.OnSubmit("");
			mScreen.OnSubmit("hello all");
			runUntil(() => bobGot.Count > 0 && widgetShows("Alice: hello all"));
			Assert.Equal("hello all", bobGot[0].body);
			Assert.Equal("Alice", bobGot[0].playername);

			bob.whisperAsync("Alice", "psst", bobTag);
			runUntil(() => mScreen.hasWhispered("Bob"));
			Assert.Equal("Bob", mWhisperList.itemViews.Single().getDescription().friendName);

			ApplicationFacade.sendNotification("SELECT_FRIEND_FOR_WHISPER", mScreen.friends.items.Single().getFriend());
			Assert.Empty(mWhisperList.itemViews);
			mScreen.OnSubmit("hi Bob");
			runUntil(() => bobGot.Count > 1);
			Assert.Equal("chat", bobGot[1].type);
			Assert.Equal("hi Bob", bobGot[1].body);
			bob.close();
		}

		/// <summary>
		/// After the player blocks Bob, neither his room messages nor his whispers reach her.
		/// </summary>
		[Fact]
		public void ABlockedPlayersMessagesNoLongerArrive()
		{
			signIn("Alice", "pw");
			runUntil(() => chat.isChatEnabled());
			var bobGot = new List<XmppMessage>();
			XmppClient bob = otherPlayer("Bob", bobGot);

			ApplicationFacade.sendNotification("CHAT_BLOCK_PLAYERS_REQUEST", new List<string> { "Bob" });
			// Her line is sent after the block list is in force.
			mScreen.OnSubmit("blocked now");
			runUntil(() => bobGot.Any(m => m.body == "blocked now"));
			bob.whisperAsync("Alice", "spam", new XmppMessage.Bbmsg { playerid = "2", playername = "Bob" });
			bob.shoutAsync(ChatChannel.GLOBAL, "spam", new XmppMessage.Bbmsg { playerid = "2", playername = "Bob" });
			runUntil(() => bobGot.Any(m => m.body == "spam"));
			mScreen.OnSubmit("after");
			runUntil(() => widgetShows("Alice: after"));

			Assert.DoesNotContain(mWidget.lines, line => line.text.Contains("spam"));
			Assert.False(mScreen.hasWhispered("Bob"));
			bob.close();
		}

		/// <summary>
		/// Without a chat server the chat stays offline and the chat views say so.
		/// </summary>
		[Fact]
		public void AnUnreachableChatServerIsReportedInTheChatViews()
		{
			mServer.Dispose();

			signIn("Alice", "pw");
			runUntil(() => mWidget.lines.Any(line => line.text.Contains("SERVER: ")));

			Assert.False(chat.isChatEnabled());
		}
	}
}
