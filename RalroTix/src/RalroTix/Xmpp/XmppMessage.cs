using System.Xml.Linq;

namespace RalroTix.Xmpp
{
	/// <summary>
	/// A chat message: a whisper (type "chat") or a room message (type "groupchat"). Messages of
	/// players carry a Bbmsg with the sender's player data; the server's own messages do not.
	/// </summary>
	public class XmppMessage
	{
		/// <summary>
		/// The sender's player data, sent with every player message as a &lt;bbmsg/&gt; element.
		/// </summary>
		public class Bbmsg
		{
			public string playerid;
			public string playername;
			public string playertag;
		}

		public string from;
		public string to;
		public string body;
		public string type;
		public Bbmsg bbmsg;

		public string playername
		{
			get { return bbmsg != null ? bbmsg.playername : null; }
		}

		public string playerid
		{
			get { return bbmsg != null ? bbmsg.playerid : null; }
		}

		public bool hasType(string aType)
		{
			return type == aType;
		}

		internal XElement toStanza(XNamespace ns)
		{
			var stanza = new XElement(ns + "message",
				new XAttribute("to", to ?? string.Empty),
				new XAttribute("type", type ?? "chat"),
				new XElement(ns + "body", body ?? string.Empty));
			if (bbmsg != null)
			{
				stanza.Add(new XElement(ns + "bbmsg",
					new XAttribute("playerid", bbmsg.playerid ?? string.Empty),
					new XAttribute("playername", bbmsg.playername ?? string.Empty),
					new XAttribute("playertag", bbmsg.playertag ?? string.Empty)));
			}
			return stanza;
		}

		internal static XmppMessage fromStanza(XElement stanza)
		{
			var message = new XmppMessage
			{
				from = (string)stanza.Attribute("from"),
				to = (string)stanza.Attribute("to"),
				type = (string)stanza.Attribute("type") ?? "normal"
			};
			foreach (var child in stanza.Elements())
			{
				if (child.Name.LocalName == "body")
				{
					message.body = child.Value;
				}
				else if (child.Name.LocalName == "bbmsg")
				{
					message.bbmsg = new Bbmsg
					{
						playerid = (string)child.Attribute("playerid"),
						playername = (string)child.Attribute("playername"),
						playertag = (string)child.Attribute("playertag")
					};
				}
			}
			return message;
		}

		public override string ToString()
		{
			return string.Format("<XmppMessage {0} from={1} to={2} player={3}: {4}>", type, from, to, playername, body);
		}
	}
}
