/*
 * String names for ship commands, covering building and canceling, exploring and colonizing
 * islands, treasure hunts, highlighting and the info popup. Each value equals its constant name.
 */
namespace com.alvoria.anno.gui
{
    public class ShipCommand
    {
        public const string SHIP_BUILDING_STARTED = "SHIP_BUILDING_STARTED";
        public const string SHIP_BUILDING_CANCELED = "SHIP_BUILDING_CANCELED";
        public const string SHIP_ISLAND_EXPLORE_STARTED = "SHIP_ISLAND_EXPLORE_STARTED";
        public const string SHIP_ISLAND_COLONIZATION_STARTED = "SHIP_ISLAND_COLONIZATION_STARTED";
        public const string SHIP_TREASUREHUNT_STARTED = "SHIP_TREASUREHUNT_STARTED";
        public const string SHIP_HILIGHT = "SHIP_HILIGHT";
        public const string SHIP_UNHILIGHT = "SHIP_UNHILIGHT";
        public const string SHIP_INFO_POPUP = "SHIP_INFO_POPUP";

        public ShipCommand()
        {
        }
    }
}
