// Stand-in for the game server: the session as the client starts it (client initialization,
// session auth, entering the world) and refreshes it from the sign-in server.
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.enums;
using com.alvoria.anno.integration;
using com.alvoria.anno.mobile;
using com.alvoria.anno.player;

public partial class GameServer
{
	private static readonly HttpClient sSignIn = new HttpClient();

	/// <summary>
	/// The first AMF call of a client (PRELOADING_ZONE): it succeeds for the world's player and
	/// session; the client then enters the world.
	/// </summary>
	private ClientInitializationResponse connectClient(ClientInitializationMessage message)
	{
		signIn(message.playerId.ToString(), message.sessionId);
		bool known = mWorld.isSession(message.playerId, message.sessionId);
		if (known)
		{
			takeAccount(new Request(mWorld, new ServerCallVO()));
		}
		return new ClientInitializationResponse
		{
			success = known,
			version = message.version,
			errorMessage = known ? null : " unknown player " + message.playerId + " or session",
			currentLanguage = mWorld.language,
			longPollingWatchDogTimeOut = 2 * sLongPollMilliseconds,
		};
	}

	/// <summary>
	/// The sign-in stand-in hands every account the settings' token and each further account the
	/// next player id: the world's one player becomes the player of the id that starts a session
	/// (authenticates, asks for its zone's server, connects) with that token.
	/// </summary>
	private void signIn(string user, string token)
	{
		int id;
		lock (mWorld.sync)
		{
			if (token != mWorld.player.token || !int.TryParse(user, out id) || id == mWorld.player.id)
			{
				return;
			}
			mWorld.player.id = id;
			playerVO.playerID = id;
		}
	}

	/// <summary>The chat login (session id, user name, password), as the authenticate page gives it.</summary>
	[Handles("SESSION_AUTH")]
	private VODynamicType authenticateSession(Request request)
	{
		return request.accept(new StringVO { value = chatLogin() });
	}

	private string chatLogin()
	{
		PlayerEntry player = mWorld.player;
		return player.token + "|" + player.name + "|" + player.token;
	}

	/// <summary>
	/// The client asks for its player anew after a change at the sign-in server (a registered
	/// name, a guest who registered).
	/// </summary>
	[Handles("MOBILE_REFRESH")]
	private VODynamicType refreshFromSignIn(Request request)
	{
		takeAccount(request);
		return request.accept();
	}

	/// <summary>
	/// The player's account as the sign-in server knows it (its playerInfo page), when a session
	/// starts and on MOBILE_REFRESH: its name becomes the player's (an account with none, a new
	/// guest's, plays under the name world.xml gives the player), and the zone's mobile data says
	/// whether it is a guest's.
	/// </summary>
	private void takeAccount(Request request)
	{
		string page = RalroTix.Resources.Definitions.instance.annoAuthUrl.TrimEnd('/') + "/playerInfo/?user_id=" + mWorld.player.id;
		XElement info = XElement.Parse(sSignIn.GetStringAsync(page).Result);
		string name = (string)info.Element("name");
		if (string.IsNullOrEmpty(name))
		{
			name = (string)mWorld.settings.Parent.Element("player").Attribute("name");
		}
		if (name != mWorld.player.name)
		{
			mWorld.player.name = name;
			PlayerVO player = playerVO;
			player.name = name;
			request.setZoneComponent(player);
		}
		MobileDataVO mobile = mWorld.zone.OfType<MobileDataVO>().First();
		bool guest = (string)info.Element("guest") == "1";
		if (mobile.guestAccountActive != guest)
		{
			mobile.guestAccountActive = guest;
			request.setZoneComponent(mobile);
		}
	}

	[Handles("ENTERING_WORLD")]
	private VODynamicType enterWorld(Request request)
	{
		return new EnterWorldVO();
	}
}
