// Stand-in for the game server: a loopback HTTP listener that answers the client's AMF calls and
// plain HTTP requests from the world it holds, and serves the static files and assets.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

/// <summary>
/// Listens on the url the settings name (annoServer, 127.0.0.1). GET serves files below files/
/// (static/, assets/, crossdomain.xml), the game settings and the heartbeat. POST "authenticate"
/// answers the chat login and POST "Z..." names the server of the player's zone (the client's
/// BigBrotherMessage), both for the world's player and session only (a player authenticating
/// with the session's token becomes the world's player); POST "amf" takes the AMF calls. Each
/// request runs on its own task, so a waiting long poll holds up nothing else.
/// </summary>
public partial class GameServer : IDisposable
{
	public const string AMF_PATH = "amf";

	private readonly HttpListener mListener = new HttpListener();
	private readonly string mUrl;
	private readonly string mFilesFolder;
	private readonly World mWorld;

	public GameServer(string url)
	{
		mUrl = url.EndsWith("/") ? url : url + "/";
		string folder = Path.GetDirectoryName(typeof(GameServer).Assembly.Location);
		mFilesFolder = Path.Combine(folder, "files");
		mWorld = World.load(Path.Combine(folder, "world.xml"));
		mListener.Prefixes.Add(mUrl);
		mListener.Start();
		Task.Run(listen);
	}

	/// <summary>
	/// The islands' figures (overview, population, economic statistics) as their buildings and
	/// residents give them; a population takes its definition from the game settings the client
	/// has loaded by the time it asks for its zone.
	/// </summary>
	private void keepFigures()
	{
		foreach (IslandEntry island in mWorld.islands)
		{
			new Request(mWorld, new com.alvoria.anno.communication.ServerCallVO { currentIslandId = island.id }).keepFigures();
		}
	}

	public string url { get { return mUrl; } }

	public World world { get { return mWorld; } }

	private async Task listen()
	{
		while (mListener.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await mListener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			_ = Task.Run(() => answer(context));
		}
	}

	private void answer(HttpListenerContext context)
	{
		HttpListenerResponse response = context.Response;
		try
		{
			string path = context.Request.Url.AbsolutePath.TrimStart('/');
			if (context.Request.HttpMethod == "POST")
			{
				answerPost(path, context.Request, response);
			}
			else
			{
				answerFile(path, response);
			}
		}
		catch (Exception ex)
		{
			Console.Error.WriteLine("GameServer: " + context.Request.Url + ": " + ex);
			response.StatusCode = 500;
		}
		finally
		{
			try { response.Close(); } catch (Exception) { }
		}
	}

	private void answerFile(string path, HttpListenerResponse response)
	{
		byte[] data = computedFile(path);
		string file = Path.GetFullPath(Path.Combine(mFilesFolder, Uri.UnescapeDataString(path)));
		if (data == null && file.StartsWith(mFilesFolder + Path.DirectorySeparatorChar) && File.Exists(file))
		{
			data = File.ReadAllBytes(file);
		}
		if (data == null)
		{
			response.StatusCode = 404;
			return;
		}
		write(response, data, path.EndsWith(".xml") ? "text/xml" : "application/octet-stream");
	}

	/// <summary>
	/// Files the server writes instead of reading them from files/: the game settings from the
	/// world's definitions, and the heartbeat (below the server and the AMF endpoint, which
	/// EndOfStartUp makes the heartbeat's host): an empty answer while the server runs.
	/// </summary>
	private byte[] computedFile(string path)
	{
		switch (path)
		{
			case GAME_SETTINGS_PATH:
				return gameSettings();
			case "heartbeat":
			case AMF_PATH + "/heartbeat":
				return new byte[0];
			default:
				return null;
		}
	}

	private void answerPost(string path, HttpListenerRequest request, HttpListenerResponse response)
	{
		byte[] body;
		using (var buffer = new MemoryStream())
		{
			request.InputStream.CopyTo(buffer);
			body = buffer.ToArray();
		}
		if (path == AMF_PATH)
		{
			write(response, answerAmf(body), "application/x-amf");
			return;
		}
		var form = System.Web.HttpUtility.ParseQueryString(System.Text.Encoding.UTF8.GetString(body));
		signIn(form["DSOAUTHUSER"], form["DSOAUTHTOKEN"]);
		if (!mWorld.isSession(form["DSOAUTHUSER"], form["DSOAUTHTOKEN"]))
		{
			response.StatusCode = 403;
		}
		else if (path == "authenticate")
		{
			writeText(response, chatLogin());
		}
		else if (path.StartsWith("Z") && form["zoneID"] == form["DSOAUTHUSER"])
		{
			writeText(response, mUrl + AMF_PATH);
		}
		else
		{
			response.StatusCode = 404;
		}
	}

	private static void writeText(HttpListenerResponse response, string text)
	{
		write(response, System.Text.Encoding.UTF8.GetBytes(text), "text/plain");
	}

	private static void write(HttpListenerResponse response, byte[] data, string contentType)
	{
		response.ContentType = contentType;
		response.ContentLength64 = data.Length;
		response.OutputStream.Write(data, 0, data.Length);
	}

	public void Dispose()
	{
		if (mListener.IsListening)
		{
			mListener.Stop();
		}
		mListener.Close();
	}
}
