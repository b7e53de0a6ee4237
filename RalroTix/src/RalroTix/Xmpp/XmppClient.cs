/*
 * Runs a chat session over BOSH long polling, with blocking calls on caller threads and one
 * background poll thread. login builds the session in steps: create the BOSH session, read the
 * SASL features, authenticate with PLAIN, restart the stream, bind a resource and open a session.
 * Every outgoing body goes through post and send, which stamp the next rid and the sid; every
 * stanza that comes back, on whichever thread, passes through dispatchStanza. iq replies are
 * handed between threads in mIqResults under mLock, while messages and presences become actions in
 * mEvents that raiseEvents runs on the game loop. close cancels what is in flight and wakes
 * waiting callers.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Xml.Linq;

using RalroTix.Logging;

namespace RalroTix.Xmpp
{
	/// <summary>
	/// Chat client over XMPP's HTTP binding (BOSH): the chat server's address is a URL, and every
	/// stanza travels in a &lt;body/&gt; POSTed to it. login, join, online and the block list calls
	/// block until the server answered, so they run on the chatter thread. After startPolling one
	/// request is always held open at the server (for up to the wait given to the constructor),
	/// through which messages and presences arrive; the events are raised on the game loop (through
	/// E.startCoroutine), from startPolling on.
	/// Users are name@domain, rooms room@conference.domain, with domain the URL's host.
	/// </summary>
	public class XmppClient
	{
		internal const string MUC_USER = "http://jabber.org/protocol/muc#user";
		private const string MUC = "http://jabber.org/protocol/muc";
		private static readonly XNamespace HTTPBIND = "http://jabber.org/protocol/httpbind";
		private static readonly XNamespace XBOSH = "urn:xmpp:xbosh";
		private static readonly XNamespace CLIENT = "jabber:client";
		private static readonly XNamespace SASL = "urn:ietf:params:xml:ns:xmpp-sasl";
		private static readonly XNamespace BIND = "urn:ietf:params:xml:ns:xmpp-bind";
		private static readonly XNamespace SESSION = "urn:ietf:params:xml:ns:xmpp-session";
		private static readonly XNamespace PRIVACY = "jabber:iq:privacy";
		private const string BLOCKLIST = "blocklist";
		private const string RESOURCE = "mobile";
		private const string BOSH_PATH = "http-bind/";
		/// <summary>
		/// Rooms whose name starts with this are the global chat, whose presences are reported.
		/// </summary>
		private const string GLOBAL_ROOM_PREFIX = "global";
		/// <summary>
		/// Consecutive failed polls after which polling stops; one successful poll resets the
		/// count.
		/// </summary>
		private const int MAX_POLL_FAILURES = 3;

		public event Action<XmppMessage> messageReceived;
		public event Action<XmppGenericResponse> removedFromRoom;
		public event Action<string> userPresentInGlobalChat;
		public event Action<string> userUnavailableInGlobalChat;

		private readonly string mUrl;
		private readonly string mDomain;
		private readonly int mWaitSeconds;
		private readonly System.Net.Http.HttpClient mHttp;
		private readonly CancellationTokenSource mCancel = new CancellationTokenSource();
		private readonly AsyncTaskProcessor mChatter;
		private readonly object mLock = new object();
		/// <summary>
		/// iq replies by id, filled by onIq on whichever thread dispatched them and taken by the iq
		/// call waiting for that id; guarded by mLock, which is also the monitor iq waits on.
		/// </summary>
		private readonly Dictionary<string, XElement> mIqResults = new Dictionary<string, XElement>();
		/// <summary>
		/// Event raisers queued from the chatter and poll threads and drained on the game loop by
		/// raiseEvents, so handlers never run on a network thread.
		/// </summary>
		private readonly ConcurrentQueue<Action> mEvents = new ConcurrentQueue<Action>();
		/// <summary>
		/// BOSH request id; each request takes the next value through Interlocked.Increment, so
		/// requests from the poll thread and the chatter thread never share one.
		/// </summary>
		private long mRid;
		private int mNextId;
		/// <summary>
		/// Null until session creation answers, and set back to null when the server terminates the
		/// session; volatile because the poll thread reads it.
		/// </summary>
		private volatile string mSid;
		private string mUsername;
		private volatile bool mPolling;
		private volatile bool mClosed;

		/// <summary>
		/// chatUrl is the chat server's HTTP address; without a path its binding is at /http-bind/.
		/// </summary>
		public XmppClient(string chatUrl, int pollWaitSeconds)
		{
			// At least one second, so 0 or -5 become 1; the same value is sent as the wait
			// attribute and sets the local deadlines.
			mWaitSeconds = Math.Max(1, pollWaitSeconds);
			Uri uri;
			// A string that is not an absolute URI leaves mUrl and mDomain null, so login returns
			// SERVER_DOWN and post sends nothing.
			if (Uri.TryCreate(chatUrl ?? string.Empty, UriKind.Absolute, out uri))
			{
				mDomain = uri.Host;
				// When the path is only "/", http-bind/ is appended after scheme, host and port; a
				// URL with a path is used as given.
				mUrl = uri.AbsolutePath == "/" ? uri.GetLeftPart(UriPartial.Authority) + "/" + BOSH_PATH : uri.ToString();
			}
			// Ten seconds beyond the wait, so a held poll request is answered by the server before
			// the client gives up.
			mHttp = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(mWaitSeconds + 10) };
			mChatter = new AsyncTaskProcessor("Chatter");
			// The first request carries this value plus one, since send increments before use.
			mRid = new Random().Next(1000000, int.MaxValue / 2);
		}

		public void scheduleOnChatterThread(Action action)
		{
			mChatter.add(action);
		}

		#region Session

		/// <summary>
		/// Opens a session and signs in with SASL PLAIN; the nickname in rooms is username.
		/// </summary>
		public XmppStatus login(string username, string password)
		{
			if (mUrl == null)
			{
				return XmppStatus.SERVER_DOWN;
			}
			mUsername = username ?? string.Empty;

			// Session creation: hold 1 lets the server keep one request waiting and wait bounds
			// how long; there is no sid yet, so send adds only the rid.
			var create = new XElement(HTTPBIND + "body",
				new XAttribute(XNamespace.Xmlns + "xmpp", XBOSH.NamespaceName),
				new XAttribute("content", "text/xml; charset=utf-8"),
				new XAttribute("hold", 1),
				new XAttribute("to", mDomain),
				new XAttribute("ver", "1.6"),
				new XAttribute("wait", mWaitSeconds),
				new XAttribute(XNamespace.Xml + "lang", "en"),
				new XAttribute(XBOSH + "version", "1.0"));
			var response = post(create);
			var sid = response != null ? (string)response.Attribute("sid") : null;
			if (sid == null)
			{
				return XmppStatus.SERVER_DOWN;
			}
			mSid = sid;

			int requests;
			// With fewer than two simultaneous requests a poll could not stay open while other
			// calls post; a missing or unparsable attribute counts the same.
			if (!int.TryParse((string)response.Attribute("requests"), out requests) || requests < 2)
			{
				return XmppStatus.NO_MULTIPLE_REQUESTS;
			}

			// Features may come in this response or a later one; awaitElement posts empty bodies
			// until they arrive or the wait plus five seconds passes.
			var features = awaitElement(response, e => e.Name.LocalName == "features");
			if (features == null)
			{
				return XmppStatus.SERVER_DOWN;
			}
			bool plain = false;
			foreach (var mechanism in features.Descendants(SASL + "mechanism"))
			{
				plain |= mechanism.Value == "PLAIN";
			}
			if (!plain)
			{
				return XmppStatus.NO_PLAIN_AUTH_MECHANISM;
			}

			// SASL PLAIN message: an empty authorization id, then username and password, each
			// preceded by a NUL character, all in Base64.
			var credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes("\0" + mUsername + "\0" + (password ?? string.Empty)));
			response = post(makeBody(new XElement(SASL + "auth", new XAttribute("mechanism", "PLAIN"), credentials)));
			var outcome = awaitElement(response, e => e.Name == SASL + "success" || e.Name == SASL + "failure");
			if (outcome == null)
			{
				return XmppStatus.SERVER_DOWN;
			}
			if (outcome.Name != SASL + "success")
			{
				return XmppStatus.AUTH_FAILED;
			}

			// After authentication the stream is restarted with xmpp:restart, and the new features
			// must arrive before binding.
			var restart = makeBody();
			restart.Add(new XAttribute(XNamespace.Xmlns + "xmpp", XBOSH.NamespaceName),
			            new XAttribute(XBOSH + "restart", "true"),
			            new XAttribute("to", mDomain));
			if (awaitElement(post(restart), e => e.Name.LocalName == "features") == null)
			{
				return XmppStatus.SERVER_DOWN;
			}

			// login runs before startPolling, so iq fetches its own reply by posting empty bodies
			// rather than waiting for the poll thread.
			var status = iq(new XElement(BIND + "bind", new XElement(BIND + "resource", RESOURCE)));
			if (status != XmppStatus.NO_ERROR)
			{
				return status;
			}
			return iq(new XElement(SESSION + "session"));
		}

		/// <summary>
		/// Enters the room under the user's nickname.
		/// </summary>
		public XmppStatus join(string room)
		{
			var roomJid = makeRoomJid(room);
			var response = post(makeBody(new XElement(CLIENT + "presence",
				new XAttribute("to", roomJid + "/" + mUsername),
				new XElement(XNamespace.Get(MUC) + "x"))));
			if (response == null)
			{
				return XmppStatus.SERVER_DOWN;
			}
			var status = XmppStatus.NO_ERROR;
			// Only error presences from this room count; the other presences in the response still
			// go through dispatch below and may raise global-chat events.
			foreach (var presence in response.Elements(CLIENT + "presence"))
			{
				var from = (string)presence.Attribute("from") ?? string.Empty;
				if ((string)presence.Attribute("type") == "error" && from.StartsWith(roomJid))
				{
					status = XmppStatus.ERROR;
				}
			}
			dispatch(response);
			return status;
		}

		/// <summary>
		/// Tells the server the user is available, with this priority.
		/// </summary>
		public XmppStatus online(int priority)
		{
			var response = post(makeBody(new XElement(CLIENT + "presence", new XElement(CLIENT + "priority", priority))));
			if (response == null)
			{
				return XmppStatus.SERVER_DOWN;
			}
			dispatch(response);
			return XmppStatus.NO_ERROR;
		}

		/// <summary>
		/// Keeps a request open at the server and raises the events from now on; call it on the game
		/// loop. Fails before login.
		/// </summary>
		public XmppStatus startPolling()
		{
			if (mSid == null || mClosed)
			{
				return XmppStatus.ERROR;
			}
			// A second call while polling returns NO_ERROR without starting another poll thread or
			// coroutine.
			if (!mPolling)
			{
				mPolling = true;
				var thread = new Thread(poll) { IsBackground = true, Name = "XmppPoll" };
				thread.Start();
				E.startCoroutine(raiseEvents());
			}
			return XmppStatus.NO_ERROR;
		}

		/// <summary>
		/// Ends the session; requests in flight are abandoned.
		/// </summary>
		public void close()
		{
			if (mClosed)
			{
				return;
			}
			mClosed = true;
			mPolling = false;
			// Aborts blocked requests on the poll and chatter threads; their errors are not logged
			// since mClosed is already set.
			mCancel.Cancel();
			if (mSid != null)
			{
				var terminate = makeBody(new XElement(CLIENT + "presence", new XAttribute("type", "unavailable")));
				terminate.Add(new XAttribute("type", "terminate"));
				// No token because mCancel is already cancelled, and send rather than post because
				// post refuses once closed; the unavailable presence and the terminate type end
				// the session at the server.
				ThreadPool.QueueUserWorkItem(_ => send(terminate, CancellationToken.None));
			}
			lock (mLock)
			{
				// Wakes iq calls waiting on mLock so they see mClosed and return ERROR at once.
				Monitor.PulseAll(mLock);
			}
			mChatter.stop();
		}

		#endregion

		#region Messages

		public void whisperAsync(string username, string body, XmppMessage.Bbmsg bbmsg)
		{
			var message = new XmppMessage { to = makeUserJid(username), type = "chat", body = body, bbmsg = bbmsg };
			// The JID is built on the calling thread; the post happens on the chatter thread, in
			// the order calls were scheduled.
			scheduleOnChatterThread(() => sendMessage(message));
		}

		public void shoutAsync(string room, string body, XmppMessage.Bbmsg bbmsg)
		{
			var message = new XmppMessage { to = makeRoomJid(room), type = "groupchat", body = body, bbmsg = bbmsg };
			scheduleOnChatterThread(() => sendMessage(message));
		}

		private void sendMessage(XmppMessage message)
		{
			var response = post(makeBody(message.toStanza(CLIENT)));
			if (response == null)
			{
				logError("sendMessage", message);
				return;
			}
			dispatch(response);
		}

		#endregion

		#region Block list

		/// <summary>
		/// Writes the block list: whispers from, and room messages of, each player in each channel
		/// are refused. An empty list of players removes the block list.
		/// </summary>
		public XmppStatus blockPlayers(string[] channels, List<string> playerNames)
		{
			var list = new XElement(PRIVACY + "list", new XAttribute("name", BLOCKLIST));
			// Orders run on across players: with two players and two channels the first player
			// takes 1 to 3 (own JID, then each room nickname) and the second 4 to 6.
			int order = 1;
			foreach (var name in playerNames)
			{
				list.Add(makeDenyItem(makeUserJid(name), order++));
				foreach (var channel in channels)
				{
					list.Add(makeDenyItem(makeRoomJid(channel) + "/" + name, order++));
				}
			}
			return iq(new XElement(PRIVACY + "query", list));
		}

		public XmppStatus setDefaultBlocklist()
		{
			return iq(new XElement(PRIVACY + "query", new XElement(PRIVACY + "default", new XAttribute("name", BLOCKLIST))));
		}

		public XmppStatus activateBlocklist()
		{
			return iq(new XElement(PRIVACY + "query", new XElement(PRIVACY + "active", new XAttribute("name", BLOCKLIST))));
		}

		private static XElement makeDenyItem(string jid, int order)
		{
			return new XElement(PRIVACY + "item",
				new XAttribute("type", "jid"),
				new XAttribute("value", jid),
				new XAttribute("action", "deny"),
				new XAttribute("order", order));
		}

		#endregion

		#region Transport

		private XElement makeBody(params XElement[] stanzas)
		{
			return new XElement(HTTPBIND + "body", stanzas);
		}

		private string makeUserJid(string username)
		{
			return (username ?? string.Empty).ToLowerInvariant() + "@" + mDomain;
		}

		private string makeRoomJid(string room)
		{
			return (room ?? string.Empty).ToLowerInvariant() + "@conference." + mDomain;
		}

		/// <summary>
		/// Sends one body and returns the server's body, or null when the server cannot be reached,
		/// answers with an error or ends the session.
		/// </summary>
		private XElement post(XElement body)
		{
			if (mClosed || mUrl == null)
			{
				return null;
			}
			return send(body, mCancel.Token);
		}

		private XElement send(XElement body, CancellationToken token)
		{
			// Set on every body, including the empty ones from poll, awaitElement and iq, since
			// each BOSH request needs a fresh rid.
			body.SetAttributeValue("rid", Interlocked.Increment(ref mRid));
			if (mSid != null)
			{
				body.SetAttributeValue("sid", mSid);
			}
			try
			{
				using (var content = new StringContent(body.ToString(SaveOptions.DisableFormatting), Encoding.UTF8, "text/xml"))
				using (var response = mHttp.PostAsync(mUrl, content, token).GetAwaiter().GetResult())
				{
					if (!response.IsSuccessStatusCode)
					{
						logError("post", response.StatusCode);
						return null;
					}
					// A body of type terminate ends the session: mSid is cleared, which also stops
					// poll, and the caller gets null as for a failure.
					var result = XElement.Parse(response.Content.ReadAsStringAsync().GetAwaiter().GetResult());
					if ((string)result.Attribute("type") == "terminate")
					{
						if (!mClosed)
						{
							logError("post", "SESSION TERMINATED " + (string)result.Attribute("condition"));
						}
						mSid = null;
						return null;
					}
					return result;
				}
			}
			catch (Exception e)
			{
				// Also catches the cancellation raised by close, which is expected and so not
				// logged.
				if (!mClosed)
				{
					logError("post", e.Message);
				}
				return null;
			}
		}

		/// <summary>
		/// The first element matching in response or in the bodies fetched after it until the wait
		/// has passed; every other element is dispatched.
		/// </summary>
		private XElement awaitElement(XElement response, Func<XElement, bool> match)
		{
			// Elements other than the first match are dispatched, including those after it in the
			// same body, so nothing fetched while waiting is dropped.
			var deadline = DateTime.UtcNow.AddSeconds(mWaitSeconds + 5);
			while (response != null)
			{
				XElement found = null;
				foreach (var element in response.Elements())
				{
					if (found == null && match(element))
					{
						found = element;
					}
					else
					{
						dispatchStanza(element);
					}
				}
				if (found != null)
				{
					return found;
				}
				if (DateTime.UtcNow > deadline)
				{
					return null;
				}
				// An empty body asks the server for whatever it holds for this session, waiting up
				// to the wait time.
				response = post(makeBody());
			}
			return null;
		}

		/// <summary>
		/// Sends an iq of type set and waits for the server's result.
		/// </summary>
		private XmppStatus iq(XElement query)
		{
			// Ids run iq1, iq2 and so on, from one counter shared by all threads.
			var id = "iq" + Interlocked.Increment(ref mNextId);
			var response = post(makeBody(new XElement(CLIENT + "iq", new XAttribute("type", "set"), new XAttribute("id", id), query)));
			if (response == null)
			{
				return XmppStatus.SERVER_DOWN;
			}
			// The reply may come in this very response, in which case dispatch files it in
			// mIqResults before the loop looks.
			dispatch(response);

			var deadline = DateTime.UtcNow.AddSeconds(mWaitSeconds + 5);
			while (true)
			{
				lock (mLock)
				{
					XElement result;
					if (mIqResults.TryGetValue(id, out result))
					{
						mIqResults.Remove(id);
						return (string)result.Attribute("type") == "result" ? XmppStatus.NO_ERROR : XmppStatus.ERROR;
					}
					// While polling, the poll thread delivers the reply and pulses mLock; the 200
					// ms timeout rechecks the deadline and mPolling even without a pulse.
					if (mPolling && !mClosed && DateTime.UtcNow < deadline)
					{
						Monitor.Wait(mLock, 200);
						continue;
					}
				}
				// Reached when not polling, closed or past the deadline; without polling this
				// thread must post empty bodies itself to get the reply.
				if (mClosed || DateTime.UtcNow >= deadline)
				{
					return XmppStatus.ERROR;
				}
				response = post(makeBody());
				if (response == null)
				{
					return XmppStatus.SERVER_DOWN;
				}
				dispatch(response);
			}
		}

		private void poll()
		{
			int failures = 0;
			while (mPolling && !mClosed)
			{
				var response = post(makeBody());
				if (response == null)
				{
					// Stops at once when closed or the session is gone; otherwise retries after a
					// second, giving up on the third failure in a row.
					if (mClosed || mSid == null || ++failures >= MAX_POLL_FAILURES)
					{
						break;
					}
					Thread.Sleep(1000);
					continue;
				}
				failures = 0;
				dispatch(response);
			}
			// Clearing mPolling lets iq callers fetch replies themselves, and lets startPolling
			// start a new poll thread while the session lasts.
			mPolling = false;
			if (!mClosed)
			{
				logError("poll", "STOPPED");
			}
		}

		private IEnumerator raiseEvents()
		{
			while (!mClosed)
			{
				Action raise;
				// Raises every queued event each frame; checking mClosed between events stops
				// raising right after close even if events remain.
				while (!mClosed && mEvents.TryDequeue(out raise))
				{
					raise();
				}
				yield return null;
			}
		}

		#endregion

		#region Incoming stanzas

		private void dispatch(XElement body)
		{
			foreach (var stanza in body.Elements())
			{
				dispatchStanza(stanza);
			}
		}

		private void dispatchStanza(XElement stanza)
		{
			// A stanza that fails to handle is logged without stopping the ones after it in the
			// same body.
			try
			{
				switch (stanza.Name.LocalName)
				{
				case "iq":
					onIq(stanza);
					break;
				case "message":
					onMessage(stanza);
					break;
				case "presence":
					onPresence(stanza);
					break;
				}
			}
			catch (Exception e)
			{
				logError("dispatch", e);
			}
		}

		private void onIq(XElement stanza)
		{
			var type = (string)stanza.Attribute("type");
			var id = (string)stanza.Attribute("id");
			// Only replies are stored: iq of type get or set from the server, and replies without
			// an id, are ignored.
			if (id == null || (type != "result" && type != "error"))
			{
				return;
			}
			lock (mLock)
			{
				mIqResults[id] = stanza;
				Monitor.PulseAll(mLock);
			}
		}

		private void onMessage(XElement stanza)
		{
			var message = XmppMessage.fromStanza(stanza);
			if (message.type == "error" || message.body == null)
			{
				return;
			}
			// The handler receives this message when the action runs later on the game loop.
			mEvents.Enqueue(() => messageReceived.call(message));
		}

		private void onPresence(XElement stanza)
		{
			var from = (string)stanza.Attribute("from") ?? string.Empty;
			var type = (string)stanza.Attribute("type");
			int at = from.IndexOf('@');
			int slash = from.IndexOf('/');
			// Expects room@service/nick; a from without a slash, or with the slash before the '@',
			// is ignored.
			if (at < 0 || slash < at)
			{
				return;
			}
			var room = from.Substring(0, at);
			var nick = from.Substring(slash + 1);
			// Compared, case-sensitively, with the username given to login.
			bool own = nick == mUsername;
			bool global = room.StartsWith(GLOBAL_ROOM_PREFIX);

			if (type == "unavailable")
			{
				if (own)
				{
					// An own unavailable presence from any room, global or not, reports removal
					// from that room.
					var response = XmppGenericResponse.fromPresence(stanza);
					mEvents.Enqueue(() => removedFromRoom.call(response));
				}
				else if (global)
				{
					mEvents.Enqueue(() => userUnavailableInGlobalChat.call(nick));
				}
			}
			else if (type == null && global && !own)
			{
				mEvents.Enqueue(() => userPresentInGlobalChat.call(nick));
			}
		}

		#endregion

		private static void logError(string funcname, object arg)
		{
			Log.xerror("CHAT", "XmppClient.{0}(): {1}", funcname, arg);
		}
	}
}
