/// <summary>
/// Names of the quest notifications the quest screens hear. A value must equal what the sender sends.
/// </summary>
public static class QuestNotes
{
	public const string GAIN_RESOURCES_QUEST = "GAIN_RESOURCES_QUEST";
	/// <summary>
	/// Same string as Notifications.NOTHING_SELECTED; a sender of either reaches listeners of both.
	/// </summary>
	public const string NOTHING_SELECTED = "NOTHING_SELECTED";
	public const string POTENTIALLY_VISIBLE_QUEST_UPDATED = "POTENTIALLY_VISIBLE_QUEST_UPDATED";
	public const string QUEST_AUTO_ACCEPT_REWARDS = "QUEST_AUTO_ACCEPT_REWARDS";
	/// <summary>
	/// Camel-case values such as this one differ from their constant names; listeners and senders
	/// must agree on the value.
	/// </summary>
	public const string QUEST_CHANGED = "QuestChanged";
	public const string QUEST_DISCARDED = "QUEST_DISCARDED";
	public const string QUEST_LIST_CHANGED = "QuestListChanged";
	public const string QUEST_LIST_ITEM_SELECTED = "QUEST_LIST_ITEM_SELECTED";
	public const string QUEST_LIST_SERVER_UPDATE_CHANGED = "QuestListServerUpdateChanged";
	public const string QUEST_NEW = "QuestNew";
	public const string QUEST_REMOVED = "QuestRemoved";
	public const string QUEST_SELECTED = "QuestSelected";
	public const string QUEST_SHOW_DETAILED_SCREEN = "QUEST_SHOW_DETAILED_SCREEN";
	public const string TRIGGER_CHANGED = "TriggerChanged";
}
