/*
 * Pairs a production chain description with a building description in one struct.
 */
using com.alvoria.anno.clientlogic;

public struct ProductionChainAndBuildingDescription
{
	public ProductionChainDescription chain;

	public BuildingGVO description;
}
