// Stand-in for the mobile sign-in server (revision data, accounts, tokens, the game world, block lists, feedback), held in memory on 127.0.0.1.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using RalroTix.Error;
using RalroTix.Resources;

/// <summary>
/// Answers the pages the game's account classes ask for under the settings' auth address, in the
/// XML they read, and the game server's look-up of a player's account (playerInfo). Empty feedback
/// is refused. Accounts exist only once created through it (a guest, or a registration); the
/// first gets the settings' player id, each further one the next. Its one game world is the
/// settings' game server; the game token it hands out is the settings' auth token. No maintenance,
/// no deprecated revision and no kill switch unless a test sets shutdown, revisionDeprecated or
/// killSwitches. A form in a request's body gives its fields as a query does.
/// </summary>
public class MobileAuthServer : IDisposable
{
	private const string WORLD_ID = "1";

	private class Account
	{
		public int playerId;
		public string gisToken;
		public string email;
		public string password;
		public string name;
		public string worldId;
		public List<string> blocked = new List<string>();
	}

	private readonly object mLock = new object();
	private readonly TcpListener mListener;
	private readonly string mPath;
	private readonly List<Account> mAccounts = new List<Account>();
	private readonly Definitions mDefinitions = Definitions.instance;
	private volatile bool mRunning = true;

	/// <summary>
	/// A planned shutdown that the maintenance check reports; from that time on the world is in
	/// maintenance.
	/// </summary>
	public DateTime? shutdown;

	public bool revisionDeprecated;

	/// <summary>
	/// The kill switch flags the revision data carries (the game's KillSwitch values), when a test
	/// sets them; none otherwise.
	/// </summary>
	public int killSwitches;

	/// <summary>
	/// The game configuration (events) the revision data carries as its third xml data, when a
	/// test sets one; none otherwise.
	/// </summary>
	public string gameConfiguration;

	/// <summary>
	/// Plain HTTP on a socket: the game sends some PUTs without a body or length, which
	/// HttpListener refuses.
	/// </summary>
	public MobileAuthServer(string authUrl)
	{
		var uri = new Uri(authUrl);
		mPath = uri.AbsolutePath.TrimEnd('/') + "/";
		mListener = new TcpListener(IPAddress.Loopback, uri.Port);
		mListener.Start();
		new Thread(accept) { IsBackground = true, Name = "MobileAuthServer" }.Start();
	}

	public void Dispose()
	{
		mRunning = false;
		mListener.Stop();
	}

	private void accept()
	{
		while (mRunning)
		{
			TcpClient client;
			try
			{
				client = mListener.AcceptTcpClient();
			}
			catch (Exception)
			{
				return;
			}
			ThreadPool.QueueUserWorkItem(_ => handle(client));
		}
	}

	/// <summary>
	/// One request per connection: request line, headers, a body of content-length bytes.
	/// </summary>
	private void handle(TcpClient client)
	{
		try
		{
			using (client)
			using (var stream = client.GetStream())
			{
				string head = readHead(stream);
				string[] requestLine = head.Substring(0, head.IndexOf('\r')).Split(' ');
				var length = Regex.Match(head, @"\ncontent-length:\s*(\d+)", RegexOptions.IgnoreCase);
				var body = new byte[length.Success ? int.Parse(length.Groups[1].Value) : 0];
				for (int read = 0, n; read < body.Length; read += n)
				{
					n = stream.Read(body, read, body.Length - read);
					if (n <= 0)
						throw new EndOfStreamException();
				}
				var url = new Uri("http://127.0.0.1" + requestLine[1]);
				string page = url.AbsolutePath.TrimEnd('/');
				page = page.Substring(page.LastIndexOf('/') + 1);
				XElement reply = null;
				if (url.AbsolutePath.StartsWith(mPath))
				{
					var query = HttpUtility.ParseQueryString(url.Query);
					string text = Encoding.UTF8.GetString(body);
					if (Regex.IsMatch(head, @"\ncontent-type:\s*application/x-www-form-urlencoded", RegexOptions.IgnoreCase))
						query.Add(HttpUtility.ParseQueryString(text));
					lock (mLock)
						reply = answer(page, query.Get, text.TrimStart((char)0xFEFF), url.AbsolutePath);
				}
				var bytes = reply == null ? new byte[0] : Encoding.UTF8.GetBytes(reply.ToString(SaveOptions.DisableFormatting));
				string status = reply == null && page != "shutdown" ? "404 Not Found" : "200 OK";
				var header = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(header, 0, header.Length);
				stream.Write(bytes, 0, bytes.Length);
			}
		}
		catch (Exception)
		{
		}
	}

	private static string readHead(Stream stream)
	{
		var head = new StringBuilder();
		while (head.Length < 4 || head.ToString(head.Length - 4, 4) != "\r\n\r\n")
		{
			int b = stream.ReadByte();
			if (b < 0)
				throw new EndOfStreamException();
			head.Append((char)b);
		}
		return head.ToString();
	}

	private XElement answer(string page, Func<string, string> q, string body, string path)
	{
		if (path.Contains("/revisiondata/"))
			return revisionData();
		Account byToken = find(a => a.gisToken == (q("token") ?? q("gisToken")));
		switch (page)
		{
			case "login":
				Account account = find(a => a.email != null && a.email == q("login"));
				if (account == null)
					return error(ErrorCode.INVALID_USER);
				if (account.password != q("password"))
					return error(ErrorCode.INVALID_PASSWORD);
				return response(new XElement("gis_token", account.gisToken), new XElement("has_world", account.worldId != null ? "1" : "0"));
			case "validateToken":
				return byToken == null ? error(ErrorCode.SESSION_ID_INVALID) : response(new XElement("valid_till", "9999-12-31"));
			case "requestAOToken":
				return aoToken(byToken);
			case "createAOToken":
				if (byToken != null && !nameIsFree(q("name")))
					return error(ErrorCode.INVALID_USER_NAME);
				if (byToken != null)
					byToken.name = q("name");
				return aoToken(byToken);
			case "createGuestPlayer":
				Account guest = create();
				guest.name = nameIsFree(q("username")) ? q("username") : null;
				return aoToken(guest);
			case "requestAOServerInfo":
				if (byToken == null)
					return error(ErrorCode.SESSION_ID_INVALID);
				return response(new XElement("proposed_player_name", byToken.name ?? "Player" + byToken.playerId),
					new XElement("game_worlds", new XElement("game_world",
						new XElement("game_server_load", mAccounts.Count(a => a.worldId == WORLD_ID)),
						new XElement("id", WORLD_ID),
						new XElement("name", new Uri(mDefinitions.annoServer).Authority))));
			case "validateUserName":
				return result(nameIsFree(q("name")));
			case "validateEMail":
				return result(emailIsFree(q("email")));
			case "rename":
				bool renamed = byToken != null && nameIsFree(q("newName"));
				if (renamed)
					byToken.name = q("newName");
				return result(renamed);
			case "setLanguage":
				return result(byToken != null);
			case "registerGuestPlayer":
				if (!emailIsFree(q("email")))
					return error(ErrorCode.MOBILE_AUTH_STATUS_INVALID_EMAIL);
				if (string.IsNullOrEmpty(q("password")))
					return error(ErrorCode.LOGIN_NO_PASSWORD);
				if (q("eula") != "1")
					return error(ErrorCode.MAS_SERVER_ERROR);
				if (byToken == null && !string.IsNullOrEmpty(q("token")))
					return error(ErrorCode.SESSION_ID_INVALID);
				Account registered = byToken ?? create();
				registered.email = q("email");
				registered.password = q("password");
				return response(new XElement("gis_token", registered.gisToken));
			case "resetPassword":
				return find(a => a.email != null && a.email == q("email")) == null ? error(ErrorCode.INVALID_USER) : result(true);
			case "change_pw":
				if (byToken == null)
					return error(ErrorCode.SESSION_ID_INVALID);
				if (byToken.password != q("old_pw") || string.IsNullOrEmpty(q("new_pw")))
					return error(ErrorCode.INVALID_PASSWORD);
				byToken.password = q("new_pw");
				return result(true);
			case "giveFeedback":
				return string.IsNullOrEmpty(q("text")) ? error(ErrorCode.MAS_SERVER_ERROR) : result(true);
			case "moveplayer":
				if (byToken == null)
					return error(ErrorCode.SESSION_ID_INVALID);
				if (q("target") != WORLD_ID)
					return error(ErrorCode.WORLD_CONNECT_FAILED);
				byToken.worldId = WORLD_ID;
				return result(true);
			case "request_blocklist":
			case "change_blocklist":
				if (byToken == null)
					return error(ErrorCode.SESSION_ID_INVALID);
				if (page == "change_blocklist")
					byToken.blocked = XElement.Parse(body).Elements("userList").Select(e => e.Value).ToList();
				return new XElement("userList", byToken.blocked.Select(n => new XElement("userList", n)));
			case "playerInfo":
				// The game server's look-up of its player's account (session start, MOBILE_REFRESH):
				// the name, and whether it is a guest (not registered with an e-mail).
				Account player = find(a => a.playerId.ToString() == q("user_id"));
				return player == null ? error(ErrorCode.INVALID_USER) : response(new XElement("name", player.name), new XElement("guest", player.email == null ? "1" : "0"));
			case "shutdown":
				return shutdown.HasValue ? response(new XElement("shutdown", shutdown.Value.ToUniversalTime().ToString("o"))) : null;
		}
		return null;
	}

	private Account find(Func<Account, bool> match)
	{
		return mAccounts.FirstOrDefault(match);
	}

	/// <summary>
	/// A new player on the world: the settings' player id for the first, the next id for each further one.
	/// </summary>
	private Account create()
	{
		var account = new Account
		{
			playerId = int.Parse(mDefinitions.annoAuthUser) + mAccounts.Count,
			gisToken = Guid.NewGuid().ToString("N"),
			worldId = WORLD_ID,
		};
		mAccounts.Add(account);
		return account;
	}

	private bool nameIsFree(string name)
	{
		return !string.IsNullOrEmpty(name) && find(a => string.Equals(a.name, name, StringComparison.OrdinalIgnoreCase)) == null;
	}

	private bool emailIsFree(string email)
	{
		return !string.IsNullOrEmpty(email) && email.Contains("@") && find(a => string.Equals(a.email, email, StringComparison.OrdinalIgnoreCase)) == null;
	}

	private bool inMaintenance
	{
		get { return shutdown.HasValue && shutdown.Value <= DateTime.Now; }
	}

	/// <summary>
	/// The game token and the settings' world for the account of a token.
	/// </summary>
	private XElement aoToken(Account account)
	{
		if (account == null)
			return error(ErrorCode.SESSION_ID_INVALID);
		if (inMaintenance)
			return maintenanceError();
		var d = mDefinitions;
		return response(
			new XElement("game_token", d.annoAuthToken),
			new XElement("gis_token", account.gisToken),
			new XElement("user_id", account.playerId),
			new XElement("world_data",
				new XElement("asset_url", d.assetServerUrl),
				new XElement("avatar_url", d.avatarImageUrl),
				new XElement("bigbrother", "1"),
				new XElement("id", account.worldId),
				new XElement("name", new Uri(d.annoServer).Authority),
				new XElement("settings_url", d.annoStaticUrl),
				new XElement("chatserver_url", d.chatServerUrl),
				new XElement("game_url", d.annoServer)));
	}

	/// <summary>
	/// Two catalogues without bundles: this server holds none; assets come from the settings'
	/// asset server.
	/// </summary>
	private XElement revisionData()
	{
		if (revisionDeprecated)
			return error(ErrorCode.REVISION_IS_DEPRECATED);
		return response(
			new XElement("killswitch", killSwitches),
			new XElement("xmldata", "<startupbundles />"),
			new XElement("xmldata", "<catalog />"),
			gameConfiguration == null ? null : new XElement("xmldata", gameConfiguration),
			new XElement("assetserver", mDefinitions.assetServerUrl));
	}

	private static XElement response(params object[] content)
	{
		return new XElement("response", content);
	}

	private static XElement result(bool ok)
	{
		return response(new XElement("result", ok ? "1" : "0"));
	}

	private static XElement error(ErrorCode code)
	{
		return response(new XElement("error", new XAttribute("code", code.ToString()), new XElement("name", code.ToString())));
	}

	/// <summary>
	/// The game's account results know maintenance by its number, 122.
	/// </summary>
	private static XElement maintenanceError()
	{
		return response(new XElement("error", new XAttribute("code", "122"), new XElement("name", "GAMEWORLD_IN_MAINTENANCE")));
	}
}
