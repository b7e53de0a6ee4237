using System;
using System.Collections.Generic;
using System.Linq;
using AOT.Chat;
using AOT.Gui;
using AOT.Mediators;
using com.alvoria.anno.gui;
using RalroTix.Gui;
using RalroTix.Resources;
using RalroTix.Xmpp;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests
{
	/// <summary>
	/// The chat (job 16) on the started program: its player signed in to the chat server stand-in
	/// with the login the game server's authenticate page gave, and another player on the project's
	/// own chat client.
	/// </summary>
	public class ChatTests
	{
		private static ChatMediator chat
		{
			get { return (ChatMediator)ApplicationFacade.instance.retrieveMediator(ChatMediator.NAME); }
		}

		private static XmppClient otherPlayer(string name, List<XmppMessage> received)
		{
			var client = new XmppClient(Definitions.instance.chatServerUrl, 2);
			Assert.Equal(XmppStatus.NO_ERROR, client.login(name, "secret"));
			Assert.Equal(XmppStatus.NO_ERROR, client.join(ChatChannel.GLOBAL));
			client.messageReceived += message => { lock (received) received.Add(message); };
			client.startPolling();
			return client;
		}

		private static bool shows(ChatWidgetView widget, string text)
		{
			return widget.lines.Any(line => line.text.EndsWith(text));
		}

		/// <summary>
		/// The player opens the chat screen from the widget and sends a line to the room (an empty
		/// one is not sent); the other player gets it, and his whisper puts him on the whisper list.
		/// From Bob's row of the friend list the player whispers with him and visits his island.
		/// </summary>
		[Fact]
		public void ThePlayerSendsARoomMessageAndGetsAWhisper()
		{
			using (var game = new StartedGame())
			{
				StartedGame.runUntil(() => chat.isChatEnabled());
				var bobGot = new List<XmppMessage>();
				XmppClient bob = otherPlayer("Bob", bobGot);
				var widget = Object.FindObjectOfType<ChatWidgetView>();
				var screen = Object.FindObjectOfType<ChatScreenView>();
				var whispers = Object.FindObjectOfType<WhisperNotificationListView>();

				widget.switchToChatScreen();
				StartedGame.runUntil(() => UiView.CHAT.isShown());
				screen.input.submit();
				screen.input.text = "hello all";
				screen.input.submit();
				StartedGame.runUntil(() => bobGot.Count > 0 && shows(widget, "Player: hello all"));
				bob.whisperAsync("Player", "psst", new XmppMessage.Bbmsg { playerid = "2", playername = "Bob", playertag = "" });
				StartedGame.runUntil(() => screen.hasWhispered("Bob"));
				bob.close();

				XmppMessage got = Assert.Single(bobGot);
				Assert.Equal("hello all", got.body);
				Assert.Equal("Player", got.playername);
				Assert.Equal(string.Empty, screen.input.text);
				Assert.Equal("Bob", whispers.itemViews.Single().getDescription().friendName);

				ChatFriendItemView row = screen.friends.items.Single(item => item.friendName == "Bob").view;
				row.whisperFriendClicked();
				Assert.True(screen.whispersWith("Bob"));
				int bobsZone = game.server<GameServer>().world.others.Single(p => p.name == "Bob").id;
				row.visitIslandClicked();
				StartedGame.runUntil(() => com.alvoria.anno.@global.ui.mVisibleZoneId == bobsZone && Globals.isIslandLoaded);
			}
		}

		/// <summary>
		/// After the block dialog blocks Bob, neither his room messages nor his whispers reach the
		/// player.
		/// </summary>
		[Fact]
		public void ABlockedPlayersMessagesNoLongerArrive()
		{
			using (var game = new StartedGame())
			{
				StartedGame.runUntil(() => chat.isChatEnabled());
				var bobGot = new List<XmppMessage>();
				XmppClient bob = otherPlayer("Bob", bobGot);
				var widget = Object.FindObjectOfType<ChatWidgetView>();
				var screen = Object.FindObjectOfType<ChatScreenView>();

				ApplicationFacade.sendNotification("CHAT_BLOCK_PLAYERS_REQUEST", new List<string> { "Bob" });
				// Her line goes out after the block list is in force.
				screen.OnSubmit("blocked now");
				StartedGame.runUntil(() => bobGot.Any(m => m.body == "blocked now"));
				bob.whisperAsync("Player", "spam", new XmppMessage.Bbmsg { playerid = "2", playername = "Bob" });
				bob.shoutAsync(ChatChannel.GLOBAL, "spam", new XmppMessage.Bbmsg { playerid = "2", playername = "Bob" });
				StartedGame.runUntil(() => bobGot.Any(m => m.body == "spam"));
				screen.OnSubmit("after");
				StartedGame.runUntil(() => shows(widget, "Player: after"));
				bob.close();

				Assert.DoesNotContain(widget.lines, line => line.text.Contains("spam"));
				Assert.False(screen.hasWhispered("Bob"));
			}
		}

		/// <summary>
		/// A second chat login (another session's, as after a registration's rename) closes the
		/// connection before it: the chat server holds one session of the player.
		/// </summary>
		[Fact]
		public void ASecondChatLoginClosesTheFirstConnection()
		{
			using (var game = new StartedGame())
			{
				StartedGame.runUntil(() => chat.isChatEnabled());
				Func<string, object> field = name => typeof(XmppChatServer)
					.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(game.server<XmppChatServer>());
				var sessions = (System.Collections.IDictionary)field("mSessions");
				object first;
				lock (field("mLock")) first = sessions.Keys.Cast<object>().Single();
				var login = new flash.Object();
				login.username = "Player";
				login.serverPW = "secret";
				ApplicationFacade.sendNotification("EstablishChatConnection", login);
				StartedGame.runUntil(() => { lock (field("mLock")) return chat.isChatEnabled() && sessions.Count == 1 && !sessions.Contains(first); });
			}
		}

		/// <summary>
		/// When the chat server is gone as the app comes back from the background, the chat stays
		/// offline and the chat widget says so.
		/// </summary>
		[Fact]
		public void ALostChatServerIsReportedInTheChatWidget()
		{
			using (var game = new StartedGame())
			{
				StartedGame.runUntil(() => chat.isChatEnabled());
				var widget = Object.FindObjectOfType<ChatWidgetView>();

				game.server<XmppChatServer>().Dispose();
				UnityEngine.PlayerLoop.pause(true);
				UnityEngine.PlayerLoop.pause(false);
				StartedGame.runUntil(() => widget.lines.Any(line => line.text.Contains("SERVER: ")));

				Assert.False(chat.isChatEnabled());
			}
		}
	}
}
