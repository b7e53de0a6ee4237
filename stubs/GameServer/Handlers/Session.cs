// Stand-in for the game server: the session as the client starts it (client initialization,
// session auth, entering the world) and refreshes it from the sign-in server.
using System.Net.Http;
using System.Xml.Linq;
using com.alvoria.anno;
using com.alvoria.anno.communication;
using com.alvoria.anno.enums;
using com.alvoria.anno.integration;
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
	/// name): the name of the player's account there (its playerInfo page) becomes the player's.
	/// </summary>
	[Handles("MOBILE_REFRESH")]
	private VODynamicType refreshFromSignIn(Request request)
	{
		string page = RalroTix.Resources.Definitions.instance.annoAuthUrl.TrimEnd('/') + "/playerInfo/?user_id=" + mWorld.player.id;
		string name = (string)XElement.Parse(sSignIn.GetStringAsync(page).Result).Element("name");
		if (!string.IsNullOrEmpty(name) && name != mWorld.player.name)
		{
			mWorld.player.name = name;
			PlayerVO player = playerVO;
			player.name = name;
			request.setZoneComponent(player);
		}
		return request.accept();
	}

	[Handles("ENTERING_WORLD")]
	private VODynamicType enterWorld(Request request)
	{
		return new EnterWorldVO();
	}
}
