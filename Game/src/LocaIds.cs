/// <summary>
/// Ids of texts in the "LAB" section the island screen shows.
/// </summary>
public static class LocaIds
{
	/// <summary>
	/// Every value equals its constant's name. The string is the text id, so renaming a constant is
	/// harmless, but changing a value breaks the lookup.
	/// </summary>
	public const string AdvisorBuyIslandText = "AdvisorBuyIslandText";
	public const string AdvisorBuyIslandTitle = "AdvisorBuyIslandTitle";
	public const string AdvisorBuyPendingIslandText = "AdvisorBuyPendingIslandText";
	public const string AdvisorBuyPendingIslandTitle = "AdvisorBuyPendingIslandTitle";
	public const string AdvisorUnlockIslandText = "AdvisorUnlockIslandText";
	public const string AdvisorUnlockIslandTitle = "AdvisorUnlockIslandTitle";
	public const string ExpeditionCostText = "ExpeditionCostText";
	public const string ExpeditionCostTitle = "ExpeditionCostTitle";
	/// <summary>
	/// This value's spelling must stay as it is so that it equals the id in the text data.
	/// </summary>
	public const string IslandsKolonizationTimeLeft = "IslandsKolonizationTimeLeft";
	public const string SinkShipWarning_Message = "SinkShipWarning_Message";
	public const string SinkShipWarning_Title = "SinkShipWarning_Title";
}
