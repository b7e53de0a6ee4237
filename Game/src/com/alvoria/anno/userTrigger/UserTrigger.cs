/*
 * Holds string constants whose values name UI buttons and panel tabs, such as "buttonTrade",
 * together with public fields describing one trigger. Those fields are its entity and parent ids,
 * a TriggerType, a compared value string, send timing and change counters, a buffered flag, a
 * TriggerRegion, and zone and island ids. The class has no methods, so users read and write the
 * fields directly.
 */
using System;
using com.alvoria.anno.trigger;

namespace com.alvoria.anno.userTrigger
{
	public class UserTrigger : flash.Object
	{
		/// <summary>
		/// Because these are const, their values are copied into calling code at compile time, so
		/// changing one needs those callers rebuilt.
		/// </summary>
		public const string BUTTON_HIGHLIGHT_SETTINGS = "buttonSettings";
		
		public const string BUTTON_HIGHLIGHT_POPULATION = "buttonPopulation";
		
		public const string BUTTON_HIGHLIGHT_FINANCE = "buttonFinance";
		
		public const string BUTTON_HIGHLIGHT_GEMS = "buttonGems";
		
		public const string BUTTON_HIGHLIGHT_ISLAND_OVERVIEW = "buttonIslandOverview";
		
		public const string BUTTON_HIGHLIGHT_DEPOSITS = "buttonDeposits";
		
		public const string BUTTON_HIGHLIGHT_RESOURCES_PANEL = "buttonResources";
		
		public const string BUTTON_HIGHLIGHT_LOGOUT = "buttonLogout";
		
		public const string BUTTON_HIGHLIGHT_FRIENDLIST = "buttonFriendList";
		
		public const string BUTTON_HIGHLIGHT_CHAT_WINDOW = "buttonChatWindow";
		
		public const string BUTTON_HIGHLIGHT_MAIL = "buttonMail";
		
		public const string BUTTON_HIGHLIGHT_GUILD = "buttonGuild";
		
		public const string BUTTON_HIGHLIGHT_BUILDINGS = "buttonBuildings";
		
		public const string BUTTON_HIGHLIGHT_INVENTORY = "buttonInventory";
		
		public const string BUTTON_HIGHLIGHT_QUESTS = "buttonQuests";
		
		public const string BUTTON_HIGHLIGHT_TRADE = "buttonTrade";
		
		public const string BUTTON_HIGHLIGHT_SHOP = "buttonShop";
		
		public const string BUTTON_HIGHLIGHT_QUESTBOOK = "buttonQuestbook";
		
		public const string BUTTON_HIGHLIGHT_DELETE_BUILDING = "buttonDeleteBuilding";
		
		public const string BUTTON_ADVISOR_CLOSE_OR_OK = "buttonAdvisorCloseOrOk";
		
		public const string BUTTON_QUEST_LIST_ENTRY = "buttonQuestListEntry";
		
		public const string BUTTON_HIGHLIGHT_PLANKS = "buttonPlanks";
		
		public const string BUTTON_MOVE = "buttonMove";
		
		public const string BUTTON_ISLAND_POPULATION = "buttonIslandPopulation";
		
		public const string ACHIEVEMENT_TAB_IN_QUEST_PANEL = "buttonAchievementTabInQuestPanel";
		
		public const string LEADERBOARD_TAB_IN_QUEST_PANEL = "buttonLeaderboardTabInQuestPanel";
		
		/// <summary>
		/// No field is initialised here, so the ints start at 0, the string at null and the bool at
		/// false.
		/// </summary>
		public int mTriggerEntityId;
		
		public int mParentEntityId;
		
		public TriggerType mType;
		
		public string mTriggerValue;
		
		public CompareType mTriggerCompare;
		
		public int mLastSendTime;
		
		public int mValueChange;
		
		public bool mSendsBuffered;
		
		public TriggerRegion mValidity;
		
		public int mZoneId;
		
		public int mIslandId;
	}
}
