namespace AOT
{
    /// <summary>
    /// Quest categories (quest pool names) the UI treats specially. A QuestGVO's category is the
    /// name of the pool that runs it, written like the chapter pools ("pool_chapter2").
    /// </summary>
    public static class QuestZone
    {
        /// <summary>
        /// Pool of the quests that ask a guest to register an account; accepting one opens the
        /// guest account view. Must equal the pool's name in the quest definitions.
        /// </summary>
        public const string REGISTER_QUESTS_ZONE_ID = "pool_register";
    }
}
