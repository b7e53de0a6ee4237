/*
 * Constants shared by the level-up panel. LevelUpPanelProxy reads POPULATION_THRESHOLDS, falling
 * back to definition amounts when it finds no entry, reads CITY_LEVELS_2_NAMES for reverse
 * lookups, and uses NOBLEMEN in civ level name mapping.
 */
using flash;
using flash.utils;

namespace com.alvoria.anno.gui.fullscreenPanel.levelUp 
{	
	public class LevelUpPanelConstants : Object 
	{
		public const int MAX_CITY_LEVEL = 4;
		public const string PEASANT = "Peasant";
		public const string CITIZEN = "Citizen";

		public const string PATRICIAN = "Patrician";
		public const string NOBLEMEN = "Noblemen";
		public static readonly Dictionary CITY_LEVELS_COLORS_MAP = new Dictionary();
		public static readonly Dictionary CITY_LEVELS_2_NAMES = new Dictionary();
		
		public static readonly Dictionary POPULATION_THRESHOLDS = new Dictionary();
	}
}
