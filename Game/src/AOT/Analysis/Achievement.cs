namespace AOT.Analysis
{
	/// <summary>
	/// Names of achievements the interface reacts to. The resource bar ones follow the
	/// "ResourceBar" + resource + "Enabled" pattern the expanding interface reads.
	/// </summary>
	public static class Achievement
	{
		public const string RESOURCE_BAR_WOOD_ENABLED = "ResourceBarWoodEnabled";
		public const string RESOURCE_BAR_STONE_ENABLED = "ResourceBarStoneEnabled";
		public const string RESOURCE_BAR_TOOLS_ENABLED = "ResourceBarToolsEnabled";
		public const string RESOURCE_BAR_GLASS_ENABLED = "ResourceBarGlassEnabled";
	}
}
