// Stand-in for the chat server: XMPP over HTTP (BOSH) on 127.0.0.1, with sign-in, rooms, whispers and block lists, held in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

/// <summary>
/// Listens at the game's chat setting (e.g. http://127.0.0.1:7070), binding at /http-bind/. Users
/// sign in with SASL PLAIN; anyone with a password may. Rooms are room@conference.host, users
/// name@host, with host the setting's host.
/// </summary>
public class XmppChatServer : IDisposable
{
	private static readonly XNamespace HTTPBIND = "http://jabber.org/protocol/httpbind";
	private static readonly XNamespace STREAM = "http://etherx.jabber.org/streams";
	private static readonly XNamespace CLIENT = "jabber:client";
	private static readonly XNamespace SASL = "urn:ietf:params:xml:ns:xmpp-sasl";
	private static readonly XNamespace BIND = "urn:ietf:params:xml:ns:xmpp-bind";
	private static readonly XNamespace SESSION = "urn:ietf:params:xml:ns:xmpp-session";
	private static readonly XNamespace PRIVACY = "jabber:iq:privacy";
	private static readonly XNamespace MUC_USER = "http://jabber.org/protocol/muc#user";

	private class Session
	{
		public string sid;
		public string user;
		public string jid;
		public readonly List<XElement> outbox = new List<XElement>();
		public readonly Dictionary<string, List<string>> lists = new Dictionary<string, List<string>>();
		public string activeList;
		public string defaultList;
		public bool ended;
	}

	private readonly object mLock = new object();
	private readonly HttpListener mListener = new HttpListener();
	private readonly Dictionary<string, Session> mSessions = new Dictionary<string, Session>();
	/// room → nick → session
	private readonly Dictionary<string, Dictionary<string, Session>> mRooms = new Dictionary<string, Dictionary<string, Session>>();
	private readonly int mWaitSeconds;
	private volatile bool mRunning = true;
	private readonly string mHost;
	private readonly string mConference;

	public XmppChatServer(string url, int waitSeconds = 6)
	{
		mWaitSeconds = waitSeconds;
		var uri = new Uri(url);
		mHost = uri.Host;
		mConference = "conference." + mHost;
		mListener.Prefixes.Add(uri.GetLeftPart(UriPartial.Authority) + "/http-bind/");
		mListener.Start();
		new Thread(accept) { IsBackground = true, Name = "XmppChatServer" }.Start();
	}

	public void Dispose()
	{
		mRunning = false;
		lock (mLock)
			Monitor.PulseAll(mLock);
		try { mListener.Close(); } catch (Exception) { }
	}

	#region HTTP

	private void accept()
	{
		while (mRunning)
		{
			HttpListenerContext context;
			try
			{
				context = mListener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			ThreadPool.QueueUserWorkItem(_ => handle(context));
		}
	}

	private void handle(HttpListenerContext context)
	{
		XElement reply;
		try
		{
			string text;
			using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
				text = reader.ReadToEnd();
			reply = process(XElement.Parse(text));
		}
		catch (Exception e)
		{
			reply = new XElement(HTTPBIND + "body", new XAttribute("type", "terminate"), new XAttribute("condition", "bad-request"),
			                     new XComment(e.Message));
		}
		try
		{
			var bytes = Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
		catch (Exception)
		{
		}
	}

	#endregion

	#region BOSH

	/// <summary>
	/// The request's rid attribute is never read, so unlike a BOSH connection manager this stub
	/// does not order requests by rid or notice a repeated or skipped one; requests are handled in
	/// the order they arrive.
	/// </summary>
	private XElement process(XElement body)
	{
		var sid = (string)body.Attribute("sid");
		if (sid == null)
			return createSession();

		lock (mLock)
		{
			Session session;
			if (!mSessions.TryGetValue(sid, out session) || session.ended)
				return terminate("item-not-found");

			if ((string)body.Attribute("type") == "terminate")
			{
				end(session);
				return new XElement(HTTPBIND + "body", new XAttribute("type", "terminate"));
			}
			if (body.Attributes().Any(a => a.Name.LocalName == "restart"))
				return new XElement(HTTPBIND + "body", new XElement(STREAM + "features",
					new XElement(BIND + "bind"), new XElement(SESSION + "session")));

			bool hadPayload = false;
			foreach (var stanza in body.Elements().ToList())
			{
				hadPayload = true;
				var answer = handleStanza(session, stanza);
				if (answer != null)
					session.outbox.Add(answer);
			}

			// An empty request is held until something arrives or the wait has passed.
			var deadline = DateTime.UtcNow.AddSeconds(mWaitSeconds);
			// With hold set to 1, a BOSH connection manager answers the older held request once a
			// newer one arrives. Here every empty request waits on its own until something is
			// queued, the session ends or the wait runs out, and whichever wakes first takes the
			// whole outbox.
			while (!hadPayload && session.outbox.Count == 0 && mRunning && !session.ended && DateTime.UtcNow < deadline)
				Monitor.Wait(mLock, deadline - DateTime.UtcNow);
			var items = session.outbox.ToArray();
			session.outbox.Clear();
			return new XElement(HTTPBIND + "body", items);
		}
	}

	private XElement createSession()
	{
		var session = new Session { sid = Guid.NewGuid().ToString("N") };
		lock (mLock)
			mSessions[session.sid] = session;
		return new XElement(HTTPBIND + "body",
			new XAttribute(XNamespace.Xmlns + "stream", STREAM.NamespaceName),
			new XAttribute("sid", session.sid),
			new XAttribute("wait", mWaitSeconds),
			new XAttribute("requests", 2),
			new XAttribute("hold", 1),
			new XAttribute("from", mHost),
			new XElement(STREAM + "features",
				new XElement(SASL + "mechanisms", new XElement(SASL + "mechanism", "PLAIN"))));
	}

	private static XElement terminate(string condition)
	{
		return new XElement(HTTPBIND + "body", new XAttribute("type", "terminate"), new XAttribute("condition", condition));
	}

	#endregion

	#region Stanzas

	private XElement handleStanza(Session session, XElement stanza)
	{
		if (stanza.Name == SASL + "auth")
			return auth(session, stanza);
		if (session.user == null)
			return null;
		switch (stanza.Name.LocalName)
		{
		case "iq":
			return iq(session, stanza);
		case "presence":
			presence(session, stanza);
			return null;
		case "message":
			message(session, stanza);
			return null;
		}
		return null;
	}

	private XElement auth(Session session, XElement stanza)
	{
		string[] parts;
		try
		{
			parts = Encoding.UTF8.GetString(Convert.FromBase64String(stanza.Value)).Split('\0');
		}
		catch (FormatException)
		{
			parts = new string[0];
		}
		if ((string)stanza.Attribute("mechanism") != "PLAIN" || parts.Length != 3 || parts[1].Length == 0 || parts[2].Length == 0)
			return new XElement(SASL + "failure", new XElement(SASL + "not-authorized"));
		session.user = parts[1].ToLowerInvariant();
		session.jid = session.user + "@" + mHost;
		return new XElement(SASL + "success");
	}

	private XElement iq(Session session, XElement stanza)
	{
		var id = (string)stanza.Attribute("id");
		var result = new XElement(CLIENT + "iq", new XAttribute("type", "result"), new XAttribute("id", id ?? string.Empty));
		var child = stanza.Elements().FirstOrDefault();
		if (child == null)
			return result;
		if (child.Name == BIND + "bind")
		{
			// A client that names no resource gets the fixed resource r instead of one the server
			// makes unique as XMPP requires, so two such sessions of one user share the same full
			// JID. A named resource is not checked for clashes either.
			var resource = (string)child.Element(BIND + "resource") ?? "r";
			session.jid = session.user + "@" + mHost + "/" + resource;
			result.Add(new XElement(BIND + "bind", new XElement(BIND + "jid", session.jid)));
		}
		else if (child.Name == PRIVACY + "query")
		{
			// Privacy lists here keep only deny items, and each value is taken as a whole address
			// whatever its type, order or stanza kinds; allow items are dropped. The lists block
			// only chat and room messages, not presence or iq, unlike XMPP privacy lists, which
			// can filter those as well.
			foreach (var element in child.Elements())
			{
				var name = (string)element.Attribute("name");
				if (element.Name == PRIVACY + "list")
				{
					var denied = element.Elements(PRIVACY + "item")
						.Where(i => (string)i.Attribute("action") == "deny")
						.Select(i => ((string)i.Attribute("value") ?? string.Empty).ToLowerInvariant()).ToList();
					if (denied.Count == 0)
						session.lists.Remove(name);
					else
						session.lists[name] = denied;
				}
				else if (element.Name == PRIVACY + "default")
				{
					session.defaultList = name;
				}
				else if (element.Name == PRIVACY + "active")
				{
					session.activeList = name;
				}
			}
		}
		return result;
	}

	private void presence(Session session, XElement stanza)
	{
		var to = (string)stanza.Attribute("to");
		var type = (string)stanza.Attribute("type");
		if (to == null)
		{
			// Unavailable presence with no address ends the whole session and leaves every room,
			// whereas in XMPP it only marks the user offline and the stream stays open. Any other
			// presence with no address, which an XMPP server would pass on to contacts, is
			// ignored.
			if (type == "unavailable")
				end(session);
			return;
		}
		int at = to.IndexOf('@');
		int slash = to.IndexOf('/');
		if (at < 0 || slash < at || to.Substring(at + 1, slash - at - 1) != mConference)
			return;
		var room = to.Substring(0, at);
		var nick = to.Substring(slash + 1);

		if (type == "unavailable")
		{
			leave(room, nick);
			return;
		}
		Dictionary<string, Session> members;
		if (!mRooms.TryGetValue(room, out members))
			mRooms[room] = members = new Dictionary<string, Session>();
		Session holder;
		if (members.TryGetValue(nick, out holder) && holder != session)
		{
			deliver(session, new XElement(CLIENT + "presence", new XAttribute("from", to), new XAttribute("type", "error"),
				new XElement(CLIENT + "error", new XAttribute("type", "cancel"),
					new XElement(XName.Get("conflict", "urn:ietf:params:xml:ns:xmpp-stanzas")))));
			return;
		}
		foreach (var other in members)
			deliver(session, makePresence(room, other.Key, session, null));
		members[nick] = session;
		foreach (var other in members)
			deliver(other.Value, makePresence(room, nick, other.Value, null));
	}

	private void message(Session session, XElement stanza)
	{
		var to = (string)stanza.Attribute("to") ?? string.Empty;
		var type = (string)stanza.Attribute("type");
		int at = to.IndexOf('@');
		if (at < 0)
			return;
		var local = to.Substring(0, at);
		var domain = to.Substring(at + 1);

		if (type == "groupchat" && domain == mConference)
		{
			Dictionary<string, Session> members;
			if (!mRooms.TryGetValue(local, out members))
				return;
			// A room message from a session that has not joined the room is dropped with no error,
			// where an XMPP multi-user chat service returns an error to the sender.
			var nick = members.FirstOrDefault(m => m.Value == session).Key;
			if (nick == null)
				return;
			var from = local + "@" + mConference + "/" + nick;
			broadcast(local, from, stanza);
		}
		else if (type == "chat" && domain == mHost)
		{
			foreach (var recipient in mSessions.Values.Where(s => s.user == local && !s.ended).ToList())
			{
				if (!blocks(recipient, session.user + "@" + mHost))
					deliver(recipient, copyMessage(stanza, session.jid, recipient.jid));
			}
		}
	}

	private static XElement copyMessage(XElement stanza, string from, string to)
	{
		var copy = new XElement(stanza);
		copy.SetAttributeValue("from", from);
		copy.SetAttributeValue("to", to);
		return copy;
	}

	private XElement makePresence(string room, string nick, Session recipient, string type)
	{
		var presence = new XElement(CLIENT + "presence",
			new XAttribute("from", room + "@" + mConference + "/" + nick),
			new XAttribute("to", recipient.jid ?? string.Empty),
			new XElement(MUC_USER + "x", new XElement(MUC_USER + "item", new XAttribute("affiliation", "none"),
			                                          new XAttribute("role", type == "unavailable" ? "none" : "participant"))));
		if (type != null)
			presence.SetAttributeValue("type", type);
		return presence;
	}

	private void broadcast(string room, string from, XElement stanza)
	{
		Dictionary<string, Session> members;
		if (!mRooms.TryGetValue(room, out members))
			return;
		foreach (var member in members.Values.Distinct().ToList())
		{
			if (!blocks(member, from))
				deliver(member, copyMessage(stanza, from, member.jid));
		}
	}

	private static bool blocks(Session recipient, string from)
	{
		List<string> denied;
		var name = recipient.activeList ?? recipient.defaultList;
		return name != null && recipient.lists.TryGetValue(name, out denied) && denied.Contains(from.ToLowerInvariant());
	}

	private void leave(string room, string nick)
	{
		Dictionary<string, Session> members;
		Session session;
		if (!mRooms.TryGetValue(room, out members) || !members.TryGetValue(nick, out session))
			return;
		members.Remove(nick);
		foreach (var other in members.Values.Distinct().ToList())
			deliver(other, makePresence(room, nick, other, "unavailable"));
	}

	private void end(Session session)
	{
		foreach (var room in mRooms.ToList())
		{
			foreach (var member in room.Value.Where(m => m.Value == session).ToList())
				leave(room.Key, member.Key);
		}
		session.ended = true;
		mSessions.Remove(session.sid);
		Monitor.PulseAll(mLock);
	}

	private void deliver(Session session, XElement stanza)
	{
		session.outbox.Add(stanza);
		Monitor.PulseAll(mLock);
	}

	#endregion
}
