namespace AOT
{
	/// <summary>
	/// Log tags of the game's interface code, one per area, so a log filter can pick an area.
	/// </summary>
	public static class Tags
	{
		public const string GAME = "GAME";
		public const string MEDIATOR = "MEDIATOR";
		public const string PLATFORM = "PLATFORM";
		public const string RESOURCES = "RESOURCES";
		public const string SCRIPT = "SCRIPT";
		public const string TRADE = "TRADE";
		public const string UI_TREE = "UI_TREE";
	}
}
