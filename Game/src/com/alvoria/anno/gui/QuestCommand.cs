/*
 * String names for quest commands, covering selection, creation, changes, wins, removal,
 * discarding, widget expansion, opening the shop, reward acceptance and the detailed screen.
 */
namespace com.alvoria.anno.gui
{
    public class QuestCommand
    {
        /// <summary>
        /// Values mix camel case, such as "QuestNew", with upper case, such as "QUEST_DISCARDED".
        /// Code must compare against these constants rather than retyped strings.
        /// </summary>
        public const string QUEST_SELECTED_QUESTLIST = "QuestSelectedQuestlist";
        public const string QUEST_NEW = "QuestNew";
        public const string QUEST_CHANGED = "QuestChanged";

        public const string QUEST_LIST_ITEM_SELECTED = "QUEST_LIST_ITEM_SELECTED";
        public const string QUEST_LIST_CHANGED = "QuestListChanged";

        public const string QUEST_LIST_SERVER_UPDATE_CHANGED = "QuestListServerUpdateChanged";

        public const string QUEST_WON = "QuestWon";
        public const string QUEST_REMOVED = "QuestRemoved";
        public const string QUEST_DISCARDED = "QUEST_DISCARDED";
        public const string QUEST_SELECTED = "QuestSelected";
        public const string POTENTIALLY_VISIBLE_QUEST_UPDATED = "POTENTIALLY_VISIBLE_QUEST_UPDATED";

        public const string RESOURCES_WIDGET_EXPANDED = "RESOURCES_WIDGET_EXPANDED";
        public const string FINANCES_WIDGET_EXPANDED = "FINANCES_WIDGET_EXPANDED";

        /// <summary>
        /// This value is lower camel case, "openedShop".
        /// </summary>
        public const string OPENED_SHOP = "openedShop";
        public const string QUEST_AUTO_ACCEPT_REWARDS = "QUEST_AUTO_ACCEPT_REWARDS";
        public const string QUEST_SHOW_DETAILED_SCREEN = "QUEST_SHOW_DETAILED_SCREEN";

        public QuestCommand()
        {
        }
    }
}
