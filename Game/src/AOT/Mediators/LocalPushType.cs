/*
 * Lists five local push kinds: four ship activities and sector exploration, numbered 0 to 4.
 */
namespace AOT.Mediators
{
	public enum LocalPushType
	{
		SHIP_EXPLORATION,
		SHIP_COLONIZATION,
		SHIP_TREASUREHUNT,
		SHIP_BUILDING,
		SECTOR_EXPLORATION
	}
}
