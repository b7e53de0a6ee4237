using System.Xml.Linq;

namespace RalroTix.Xmpp
{
	/// <summary>
	/// A stanza the server sent about this user other than a message; for now a presence of a
	/// room, with the room's (muc#user) data about the user.
	/// </summary>
	public class XmppGenericResponse
	{
		public class Item
		{
			public string reason;
		}

		public class MucUser
		{
			public Item item;
		}

		public class Presence
		{
			public string from;
			public string type;
			public MucUser mucUser;
		}

		public Presence presence;

		internal static XmppGenericResponse fromPresence(XElement stanza)
		{
			var presence = new Presence
			{
				from = (string)stanza.Attribute("from"),
				type = (string)stanza.Attribute("type")
			};
			foreach (var x in stanza.Elements())
			{
				if (x.Name.LocalName != "x" || x.Name.NamespaceName != XmppClient.MUC_USER)
				{
					continue;
				}
				presence.mucUser = new MucUser();
				foreach (var itemElement in x.Elements())
				{
					if (itemElement.Name.LocalName != "item")
					{
						continue;
					}
					var reason = itemElement.Element(itemElement.Name.Namespace + "reason");
					presence.mucUser.item = new Item
					{
						reason = reason != null ? reason.Value : null
					};
				}
			}
			return new XmppGenericResponse { presence = presence };
		}

		public override string ToString()
		{
			return presence == null ? "<XmppGenericResponse>" :
				string.Format("<XmppGenericResponse presence {0} from={1}>", presence.type, presence.from);
		}
	}
}
