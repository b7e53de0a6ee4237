/*
 * Formats chat lines and sorts XMPP messages into kinds. Text is built in two static
 * StringBuilders that every call reuses: each call clears its builder first and returns a new
 * string from ToString, so earlier results are not changed by later calls. The kind tests build on
 * one another: isBbMessage checks that all fields are present, isGroupMessage and isWhisperMessage
 * add a type check, and the global and help tests add a channel check on the sender. Colours are
 * picked from a chat type string, either from three loose colours or from a Colors set.
 */
using System.Text;
using UnityEngine;

using RalroTix;
using RalroTix.Xmpp;

namespace AOT.Chat {

	public static class ChatMessage {

		[System.Serializable]
		public class Colors{
			public Color self;
			public Color friend;
			public Color noFriend;
		}

		/// <summary>
		/// Shared by every call to buildChatMessageBodyString; 300 is only the starting capacity
		/// and the builder grows for longer text.
		/// </summary>
		static readonly StringBuilder BUILDER = new StringBuilder (300);

		public static string toChatMessageBodyString(this XmppMessage m) {
			if (m != null) {
				// A message with no player name is labelled "SERVER"; for example, body "hi"
				// becomes "SERVER: hi".
				return buildChatMessageBodyString(m.playername ?? "SERVER", m.body);
			}

			// A null message yields an empty string, not null.
			return string.Empty;
		}

		public static string buildChatMessageBodyString(string senderName, string body) {
			// Clearing the length first drops the previous call's text; without it, lines would
			// pile up.
			BUILDER.Length = 0;
			BUILDER.Append(senderName);
			BUILDER.Append(": ").Append(body);
			return BUILDER.ToString();
		}
		
		static readonly StringBuilder TIMESTAMPBUILDER = new StringBuilder (10);
		
		public static string buildTimeStampString() {
			System.DateTime dt = System.DateTime.Now;
			TIMESTAMPBUILDER.Length = 0;
			TIMESTAMPBUILDER.Append('[');
			// Hour, then ':', then minute, with the builder handed back by E.appendTwoDigits for
			// chaining, giving "[" hour ":" minute "] ".
			E.appendTwoDigits(E.appendTwoDigits(TIMESTAMPBUILDER, dt.Hour).Append(':'), dt.Minute);
			TIMESTAMPBUILDER.Append("] ");

			return TIMESTAMPBUILDER.ToString();
		}
		
		public static UnityEngine.Color selectColor(string chatType, Color selfColor, Color friendColor, 
		                                    		Color noFriendColor) {
			// "SELF" and "FRIEND" pick their own colours; any other value, null included, falls to
			// the no-friend colour.
			switch (chatType) {
			case "SELF":
				return selfColor;
			case "FRIEND":
				return friendColor;
			default:
				return noFriendColor;
			}
		}

		public static Color forType(this Colors colors, string chatType) {
			// Same mapping as selectColor, read from a Colors set instead of loose arguments.
			return chatType == "SELF" ? colors.self :
				chatType == "FRIEND" ? colors.friend : colors.noFriend;
		}

		public static bool isServerMessage(this XmppMessage msg) {
			// A server message has a sender but no bbmsg payload and no recipient.
			return msg != null && msg.bbmsg == null && msg.from != null && msg.to == null;
		}

		public static bool isGlobalMessage(this XmppMessage msg) {
			// isGroupMessage has already required a non-null from, so Contains cannot be called on
			// null here.
			return msg.isGroupMessage() && msg.from.Contains(ChatChannel.GLOBAL);
		}
		
		public static bool isHelpMessage(this XmppMessage msg) {
			return msg.isGroupMessage() && msg.from.Contains(ChatChannel.HELP);
		}

		public static bool isGroupMessage(this XmppMessage msg) {
			return msg.isBbMessage() && msg.hasType("groupchat");
		}

		public static bool isWhisperMessage(this XmppMessage msg) {
			return msg.isBbMessage() && msg.hasType("chat");
		}
		
		public static bool isBbMessage(this XmppMessage msg) {
			// Base test for every player message: payload, recipient, sender and player name must
			// all be non-null.
			return msg != null && msg.bbmsg != null && msg.to != null && msg.from != null && msg.playername != null;
		}
	}
}
