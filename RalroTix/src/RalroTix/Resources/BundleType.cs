namespace RalroTix.Resources
{
	/// <summary>
	/// When a bundle is loaded: at startup, before the game runs, or when one of its assets is
	/// first asked for.
	/// </summary>
	public enum BundleType
	{
		UNSPECIFIED = 0,
		STARTUP     = 1,
		ON_DEMAND   = 2
	}
}
