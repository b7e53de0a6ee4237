// Stand-in for the game server: the client's settings, kept in the player's zone.
using com.alvoria.anno;
using com.alvoria.anno.enums;
using com.alvoria.anno.settings;

public partial class GameServer
{
	/// <summary>The client sends its settings component; it replaces the zone's one.</summary>
	[Handles("SAVE_CLIENT_SETTINGS")]
	private VODynamicType saveClientSettings(Request request)
	{
		ClientSettingsVO settings = request.data<ClientSettingsVO>();
		if (settings == null || !mWorld.zone.Exists(component => component is ClientSettingsVO && component.entityNr == settings.entityNr))
		{
			return request.refuse(ErrorCodes.INVALID_COMMAND_FOR_TARGET_ISLAND);
		}
		request.setZoneComponent(settings);
		return request.accept();
	}
}
