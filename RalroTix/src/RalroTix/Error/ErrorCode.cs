namespace RalroTix.Error
{
	/// <summary>
	/// Errors shown to the player. The number gives the category (see ErrorMsg): below 1 unknown,
	/// 1-100 common, 101-200 the account and world servers (WSS), 201-300 social services, 301 and
	/// above the game server. The name is the key of the texts ("NAME_Title", "NAME_Message",
	/// "NAME_Button") and is what a server error code is parsed into, so members are not renamed.
	/// NO_ERROR is 0, the value a handler reads as "nothing stored".
	/// </summary>
	public enum ErrorCode
	{
		UNKNOWN = -1,
		NO_ERROR = 0,

		// common
		NO_INTERNET = 1,
		NETWORK_IS_NOT_REACHABLE = 2,
		GAME_VERSION_DEPRECATED = 3,
		REVISION_IS_DEPRECATED = 4,
		REVISION_READ_FAILED = 5,
		SHOP_IS_DOWN = 6,
		IAP_IS_DOWN = 7,
		TRADING_IS_DOWN = 8,
		PURCHASE_NOT_VALID = 9,
		LOGIN_NO_PASSWORD = 10,
		ACHIEVEMENT_ERROR = 11,
		ACHIEVEMENT_RECEIVE_ERROR = 12,
		CHAT_SERVER_NOT_REACHABLE = 13,
		GROUND_SHUTDOWN = 14,
		AUTH_OUTDATED = 15,

		// account and world servers
		MOBILE_AUTH_INVALID_RESPONSE = 101,
		MOBILE_AUTH_MESSAGE_RESET_PASSWORD = 102,
		MOBILE_AUTH_STATUS_INVALID_EMAIL = 103,
		MOBILE_AUTH_STATUS_NO_RESPONSE = 104,
		MAS_NOT_REACHABLE = 105,
		MAS_SERVER_ERROR = 106,
		INVALID_PASSWORD = 107,
		INVALID_USER = 108,
		INVALID_USER_NAME = 109,
		GIS_SERVER_INFO_FAILED = 110,
		WORLD_CONNECT_FAILED = 111,
		SESSION_ID_INVALID = 112,
		DB_FLOOD = 113,
		UNKNOWN_ERROR_CODE_FROM_SERVER = 114,

		// social services
		GGPS_COULD_NOT_CONNECT = 201,
		SOCIAL_COULD_NOT_AUTHENTICATE = 202,

		// game server
		ERR_201 = 301,
		ERR_205 = 305,
	}
}
