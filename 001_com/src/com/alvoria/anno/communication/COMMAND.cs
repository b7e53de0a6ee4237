namespace com.alvoria.anno.communication
{
	/// <summary>
	/// The commands the client sends to the game server and that come back in its responses.
	/// Java-style enum like ErrorCodes: every value is one shared instance with a fixed name and
	/// ordinal. A command travels as its ordinal (see BaseServerCallVO), so client and server must
	/// list the values in the same order; UNDEFINED is 0.
	/// </summary>
	public sealed class COMMAND : flash.Object, System.IEquatable<COMMAND>
	{
		private readonly string _name;
		private readonly int _ordinal;
		public static readonly COMMAND UNDEFINED = new COMMAND("UNDEFINED", 0);
		public static readonly COMMAND ABANDON_ISLAND = new COMMAND("ABANDON_ISLAND", 1);
		public static readonly COMMAND ACCEPT_COMPENSATION_MAIL = new COMMAND("ACCEPT_COMPENSATION_MAIL", 2);
		public static readonly COMMAND ACCEPT_FRIEND_REQUEST_BY_MAIL_ID = new COMMAND("ACCEPT_FRIEND_REQUEST_BY_MAIL_ID", 3);
		public static readonly COMMAND ACCEPT_GUILD_INVITATION = new COMMAND("ACCEPT_GUILD_INVITATION", 4);
		public static readonly COMMAND ACCEPT_GUILD_INVITATION_WITHOUT_MAIL = new COMMAND("ACCEPT_GUILD_INVITATION_WITHOUT_MAIL", 5);
		public static readonly COMMAND ACCEPT_MAIL_REQUEST = new COMMAND("ACCEPT_MAIL_REQUEST", 6);
		public static readonly COMMAND ACCEPT_MONUMENT_REQUEST_HELP = new COMMAND("ACCEPT_MONUMENT_REQUEST_HELP", 7);
		public static readonly COMMAND ACCEPT_NPC_TRADE = new COMMAND("ACCEPT_NPC_TRADE", 8);
		public static readonly COMMAND ACCEPT_TRADE = new COMMAND("ACCEPT_TRADE", 9);
		public static readonly COMMAND ANNO_APPLY_ITEM = new COMMAND("ANNO_APPLY_ITEM", 10);
		public static readonly COMMAND ANNO_AVATAR_CHANGE = new COMMAND("ANNO_AVATAR_CHANGE", 11);
		public static readonly COMMAND ANNO_BUY_ITEM = new COMMAND("ANNO_BUY_ITEM", 12);
		public static readonly COMMAND ANNO_DECLINE_PENDING_ISLAND = new COMMAND("ANNO_DECLINE_PENDING_ISLAND", 13);
		public static readonly COMMAND ANNO_ERASE_BUILDING = new COMMAND("ANNO_ERASE_BUILDING", 14);
		public static readonly COMMAND ANNO_ERASE_STREET = new COMMAND("ANNO_ERASE_STREET", 15);
		public static readonly COMMAND ANNO_GET_UPDATES = new COMMAND("ANNO_GET_UPDATES", 16);
		public static readonly COMMAND ANNO_REMOVE_ITEM_FROM_ZONE_OBJECT = new COMMAND("ANNO_REMOVE_ITEM_FROM_ZONE_OBJECT", 17);
		public static readonly COMMAND ANNO_RENAME_OBJECT = new COMMAND("ANNO_RENAME_OBJECT", 18);
		public static readonly COMMAND ANNO_SET_PRODUCTION_STATE = new COMMAND("ANNO_SET_PRODUCTION_STATE", 19);
		public static readonly COMMAND ANNO_SET_STREET_END = new COMMAND("ANNO_SET_STREET_END", 20);
		public static readonly COMMAND ANNO_SPOOL_TIME = new COMMAND("ANNO_SPOOL_TIME", 21);
		public static readonly COMMAND ANNO_START_TASK = new COMMAND("ANNO_START_TASK", 22);
		public static readonly COMMAND ANNO_STOP_TASK = new COMMAND("ANNO_STOP_TASK", 23);
		public static readonly COMMAND ANNO_UPGRADE_BUILDING = new COMMAND("ANNO_UPGRADE_BUILDING", 24);
		public static readonly COMMAND BUY_BUILDING_UPGRADE = new COMMAND("BUY_BUILDING_UPGRADE", 25);
		public static readonly COMMAND BUY_GUILD_SLOT = new COMMAND("BUY_GUILD_SLOT", 26);
		public static readonly COMMAND BUY_GUILD_TAG_LETTER = new COMMAND("BUY_GUILD_TAG_LETTER", 27);
		public static readonly COMMAND BUY_ISLAND_SLOT = new COMMAND("BUY_ISLAND_SLOT", 28);
		public static readonly COMMAND BUY_LEAF_CHARGE = new COMMAND("BUY_LEAF_CHARGE", 29);
		public static readonly COMMAND CANCEL_DISBAND_GUILD = new COMMAND("CANCEL_DISBAND_GUILD", 30);
		public static readonly COMMAND CHANGE_GUILD_ADMIN = new COMMAND("CHANGE_GUILD_ADMIN", 31);
		public static readonly COMMAND CHANGE_GUILD_INFO = new COMMAND("CHANGE_GUILD_INFO", 32);
		public static readonly COMMAND CHANGE_ISLAND = new COMMAND("CHANGE_ISLAND", 33);
		public static readonly COMMAND CHEAT_MESSAGE = new COMMAND("CHEAT_MESSAGE", 34);
		public static readonly COMMAND COLLECT_GOODS_FROM_OUTPUTSLOT = new COMMAND("COLLECT_GOODS_FROM_OUTPUTSLOT", 35);
		public static readonly COMMAND COLLECT_MYSTERY_BOX = new COMMAND("COLLECT_MYSTERY_BOX", 36);
		public static readonly COMMAND COLLECT_MYSTERY_BOX_REWARD = new COMMAND("COLLECT_MYSTERY_BOX_REWARD", 37);
		public static readonly COMMAND CONTINUE_VISIT_PLAYER = new COMMAND("CONTINUE_VISIT_PLAYER", 38);
		public static readonly COMMAND CREATE_TRADE = new COMMAND("CREATE_TRADE", 39);
		public static readonly COMMAND DECLINE_FRIEND_REQUEST = new COMMAND("DECLINE_FRIEND_REQUEST", 40);
		public static readonly COMMAND DECLINE_GUILD_INVITATION = new COMMAND("DECLINE_GUILD_INVITATION", 41);
		public static readonly COMMAND DECLINE_GUILD_INVITATION_WITHOUT_MAIL = new COMMAND("DECLINE_GUILD_INVITATION_WITHOUT_MAIL", 42);
		public static readonly COMMAND DECLINE_MAIL_REQUEST = new COMMAND("DECLINE_MAIL_REQUEST", 43);
		public static readonly COMMAND DECLINE_MONUMENT_REQUEST_HELP = new COMMAND("DECLINE_MONUMENT_REQUEST_HELP", 44);
		public static readonly COMMAND DELETE_NOTIFICATION = new COMMAND("DELETE_NOTIFICATION", 45);
		public static readonly COMMAND DELETE_TRADE = new COMMAND("DELETE_TRADE", 46);
		public static readonly COMMAND DISABLE_DYNAMIC_ADVISOR_BLOCKING = new COMMAND("DISABLE_DYNAMIC_ADVISOR_BLOCKING", 47);
		public static readonly COMMAND DISABLE_PENDING_ISLAND_EXPIRATION = new COMMAND("DISABLE_PENDING_ISLAND_EXPIRATION", 48);
		public static readonly COMMAND DISBAND_GUILD = new COMMAND("DISBAND_GUILD", 49);
		public static readonly COMMAND ENTERING_WORLD = new COMMAND("ENTERING_WORLD", 50);
		public static readonly COMMAND EVENT_ENQUEUED = new COMMAND("EVENT_ENQUEUED", 51);
		public static readonly COMMAND FIND_SCORING_POSITION = new COMMAND("FIND_SCORING_POSITION", 52);
		public static readonly COMMAND FLUSH_TRADE_CONTAINER = new COMMAND("FLUSH_TRADE_CONTAINER", 53);
		public static readonly COMMAND FOUND_GUILD = new COMMAND("FOUND_GUILD", 54);
		public static readonly COMMAND GET_GOODS_CONTAINER_FOR_ISLAND = new COMMAND("GET_GOODS_CONTAINER_FOR_ISLAND", 55);
		public static readonly COMMAND GET_GUILD_OVERVIEW = new COMMAND("GET_GUILD_OVERVIEW", 56);
		public static readonly COMMAND GET_ISLAND_DATA = new COMMAND("GET_ISLAND_DATA", 57);
		public static readonly COMMAND GET_PLAYER_INFO = new COMMAND("GET_PLAYER_INFO", 58);
		public static readonly COMMAND GET_SCORING_TABLE = new COMMAND("GET_SCORING_TABLE", 59);
		public static readonly COMMAND GET_ZONE_DATA = new COMMAND("GET_ZONE_DATA", 60);
		public static readonly COMMAND INSPECT_MESSAGE = new COMMAND("INSPECT_MESSAGE", 61);
		public static readonly COMMAND INVITE_PLAYER_TO_GUILD = new COMMAND("INVITE_PLAYER_TO_GUILD", 62);
		public static readonly COMMAND ITEM_APPLY_AMOUNT = new COMMAND("ITEM_APPLY_AMOUNT", 63);
		public static readonly COMMAND ITEM_DELETE = new COMMAND("ITEM_DELETE", 64);
		public static readonly COMMAND ITEM_SPLIT = new COMMAND("ITEM_SPLIT", 65);
		public static readonly COMMAND ITEM_STACK = new COMMAND("ITEM_STACK", 66);
		public static readonly COMMAND ITEM_STACK_ALL = new COMMAND("ITEM_STACK_ALL", 67);
		public static readonly COMMAND KICK_GUILD_MEMBER = new COMMAND("KICK_GUILD_MEMBER", 68);
		public static readonly COMMAND LEAVE_GUILD = new COMMAND("LEAVE_GUILD", 69);
		public static readonly COMMAND LIST_OWN_TRADES = new COMMAND("LIST_OWN_TRADES", 70);
		public static readonly COMMAND LIST_TRADES = new COMMAND("LIST_TRADES", 71);
		public static readonly COMMAND MAIL_DELETE_MAIL = new COMMAND("MAIL_DELETE_MAIL", 72);
		public static readonly COMMAND MAIL_READ_MAIL = new COMMAND("MAIL_READ_MAIL", 73);
		public static readonly COMMAND MAIL_SEND_MAIL = new COMMAND("MAIL_SEND_MAIL", 74);
		public static readonly COMMAND MANUALLY_COLLECT_PRODUCED_ITEM = new COMMAND("MANUALLY_COLLECT_PRODUCED_ITEM", 75);
		public static readonly COMMAND MARK_MYSTERY_BOX_AS_OPENED = new COMMAND("MARK_MYSTERY_BOX_AS_OPENED", 76);
		public static readonly COMMAND MOBILE_REFRESH = new COMMAND("MOBILE_REFRESH", 77);
		public static readonly COMMAND MOVE_BUILDING = new COMMAND("MOVE_BUILDING", 78);
		public static readonly COMMAND PRELOADING_ZONE = new COMMAND("PRELOADING_ZONE", 79);
		public static readonly COMMAND PRODUCE_ITEM = new COMMAND("PRODUCE_ITEM", 80);
		public static readonly COMMAND PRODUCE_ITEM_BUY = new COMMAND("PRODUCE_ITEM_BUY", 81);
		public static readonly COMMAND PRODUCE_ITEM_STOP = new COMMAND("PRODUCE_ITEM_STOP", 82);
		public static readonly COMMAND QUEST_RESPONSE = new COMMAND("QUEST_RESPONSE", 83);
		public static readonly COMMAND REFRESH_COMPONENT_CONTROLLER = new COMMAND("REFRESH_COMPONENT_CONTROLLER", 84);
		public static readonly COMMAND REINITIALIZE_COMPONENT_CONTROLLER = new COMMAND("REINITIALIZE_COMPONENT_CONTROLLER", 85);
		public static readonly COMMAND REMOVE_FRIEND = new COMMAND("REMOVE_FRIEND", 86);
		public static readonly COMMAND RESET_PLAYER_ZONE = new COMMAND("RESET_PLAYER_ZONE", 87);
		public static readonly COMMAND RETURN_HOME = new COMMAND("RETURN_HOME", 88);
		public static readonly COMMAND SAVE_CLIENT_SETTINGS = new COMMAND("SAVE_CLIENT_SETTINGS", 89);
		public static readonly COMMAND SECTOR_EXPLORE = new COMMAND("SECTOR_EXPLORE", 90);
		public static readonly COMMAND SECTOR_INSTANT_BUY = new COMMAND("SECTOR_INSTANT_BUY", 91);
		public static readonly COMMAND SELECT_QUEST_OBJECT = new COMMAND("SELECT_QUEST_OBJECT", 92);
		public static readonly COMMAND SEND_FRIEND_REQUEST = new COMMAND("SEND_FRIEND_REQUEST", 93);
		public static readonly COMMAND SESSION_AUTH = new COMMAND("SESSION_AUTH", 94);
		public static readonly COMMAND SET_BUILDING = new COMMAND("SET_BUILDING", 95);
		public static readonly COMMAND SET_QUEST_FLAGS = new COMMAND("SET_QUEST_FLAGS", 96);
		public static readonly COMMAND SINK_SHIP = new COMMAND("SINK_SHIP", 97);
		public static readonly COMMAND START_TRANSFER_ROUTE = new COMMAND("START_TRANSFER_ROUTE", 98);
		public static readonly COMMAND TRANSFER_ROUTE_STOP = new COMMAND("TRANSFER_ROUTE_STOP", 99);
		public static readonly COMMAND UNLOCK_LEAF_CHARGE = new COMMAND("UNLOCK_LEAF_CHARGE", 100);
		public static readonly COMMAND USER_TRIGGER_RESPONSE = new COMMAND("USER_TRIGGER_RESPONSE", 101);
		public static readonly COMMAND VISIT_NPC = new COMMAND("VISIT_NPC", 102);
		public static readonly COMMAND VISIT_PLAYER = new COMMAND("VISIT_PLAYER", 103);
		public static readonly COMMAND WALLY_CLICKED = new COMMAND("WALLY_CLICKED", 104);

		private static readonly COMMAND[] sValues = {
			UNDEFINED,
			ABANDON_ISLAND,
			ACCEPT_COMPENSATION_MAIL,
			ACCEPT_FRIEND_REQUEST_BY_MAIL_ID,
			ACCEPT_GUILD_INVITATION,
			ACCEPT_GUILD_INVITATION_WITHOUT_MAIL,
			ACCEPT_MAIL_REQUEST,
			ACCEPT_MONUMENT_REQUEST_HELP,
			ACCEPT_NPC_TRADE,
			ACCEPT_TRADE,
			ANNO_APPLY_ITEM,
			ANNO_AVATAR_CHANGE,
			ANNO_BUY_ITEM,
			ANNO_DECLINE_PENDING_ISLAND,
			ANNO_ERASE_BUILDING,
			ANNO_ERASE_STREET,
			ANNO_GET_UPDATES,
			ANNO_REMOVE_ITEM_FROM_ZONE_OBJECT,
			ANNO_RENAME_OBJECT,
			ANNO_SET_PRODUCTION_STATE,
			ANNO_SET_STREET_END,
			ANNO_SPOOL_TIME,
			ANNO_START_TASK,
			ANNO_STOP_TASK,
			ANNO_UPGRADE_BUILDING,
			BUY_BUILDING_UPGRADE,
			BUY_GUILD_SLOT,
			BUY_GUILD_TAG_LETTER,
			BUY_ISLAND_SLOT,
			BUY_LEAF_CHARGE,
			CANCEL_DISBAND_GUILD,
			CHANGE_GUILD_ADMIN,
			CHANGE_GUILD_INFO,
			CHANGE_ISLAND,
			CHEAT_MESSAGE,
			COLLECT_GOODS_FROM_OUTPUTSLOT,
			COLLECT_MYSTERY_BOX,
			COLLECT_MYSTERY_BOX_REWARD,
			CONTINUE_VISIT_PLAYER,
			CREATE_TRADE,
			DECLINE_FRIEND_REQUEST,
			DECLINE_GUILD_INVITATION,
			DECLINE_GUILD_INVITATION_WITHOUT_MAIL,
			DECLINE_MAIL_REQUEST,
			DECLINE_MONUMENT_REQUEST_HELP,
			DELETE_NOTIFICATION,
			DELETE_TRADE,
			DISABLE_DYNAMIC_ADVISOR_BLOCKING,
			DISABLE_PENDING_ISLAND_EXPIRATION,
			DISBAND_GUILD,
			ENTERING_WORLD,
			EVENT_ENQUEUED,
			FIND_SCORING_POSITION,
			FLUSH_TRADE_CONTAINER,
			FOUND_GUILD,
			GET_GOODS_CONTAINER_FOR_ISLAND,
			GET_GUILD_OVERVIEW,
			GET_ISLAND_DATA,
			GET_PLAYER_INFO,
			GET_SCORING_TABLE,
			GET_ZONE_DATA,
			INSPECT_MESSAGE,
			INVITE_PLAYER_TO_GUILD,
			ITEM_APPLY_AMOUNT,
			ITEM_DELETE,
			ITEM_SPLIT,
			ITEM_STACK,
			ITEM_STACK_ALL,
			KICK_GUILD_MEMBER,
			LEAVE_GUILD,
			LIST_OWN_TRADES,
			LIST_TRADES,
			MAIL_DELETE_MAIL,
			MAIL_READ_MAIL,
			MAIL_SEND_MAIL,
			MANUALLY_COLLECT_PRODUCED_ITEM,
			MARK_MYSTERY_BOX_AS_OPENED,
			MOBILE_REFRESH,
			MOVE_BUILDING,
			PRELOADING_ZONE,
			PRODUCE_ITEM,
			PRODUCE_ITEM_BUY,
			PRODUCE_ITEM_STOP,
			QUEST_RESPONSE,
			REFRESH_COMPONENT_CONTROLLER,
			REINITIALIZE_COMPONENT_CONTROLLER,
			REMOVE_FRIEND,
			RESET_PLAYER_ZONE,
			RETURN_HOME,
			SAVE_CLIENT_SETTINGS,
			SECTOR_EXPLORE,
			SECTOR_INSTANT_BUY,
			SELECT_QUEST_OBJECT,
			SEND_FRIEND_REQUEST,
			SESSION_AUTH,
			SET_BUILDING,
			SET_QUEST_FLAGS,
			SINK_SHIP,
			START_TRANSFER_ROUTE,
			TRANSFER_ROUTE_STOP,
			UNLOCK_LEAF_CHARGE,
			USER_TRIGGER_RESPONSE,
			VISIT_NPC,
			VISIT_PLAYER,
			WALLY_CLICKED
		};

		private COMMAND(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
		}

		public string name
		{
			get { return _name; }
		}

		public int ordinal
		{
			get { return _ordinal; }
		}

		/// <summary>
		/// Maps a wire number back to its shared instance; a number outside the table throws
		/// ArgumentException.
		/// </summary>
		public static COMMAND byOrdinal(int ordinal)
		{
			if (ordinal < 0 || ordinal >= sValues.Length)
			{
				throw new System.ArgumentException("No COMMAND with ordinal " + ordinal);
			}
			return sValues[ordinal];
		}

		/// <summary>
		/// Exact, case-sensitive match of the name; an unknown name throws ArgumentException.
		/// </summary>
		public static COMMAND byName(string name)
		{
			foreach (COMMAND command in sValues)
			{
				if (command._name == name)
				{
					return command;
				}
			}
			throw new System.ArgumentException("No COMMAND named " + name);
		}

		public static COMMAND[] values()
		{
			return (COMMAND[])sValues.Clone();
		}

		public bool Equals(COMMAND other)
		{
			return other != null && other._ordinal == _ordinal;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as COMMAND);
		}

		public override int GetHashCode()
		{
			return _ordinal;
		}

		public override string toString()
		{
			return _name;
		}
	}
}
