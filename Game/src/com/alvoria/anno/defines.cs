/*
 * Collects game-wide constants: building and resource names, render modes, map and street-grid
 * dimensions, direction and scroll codes, ownership codes and feature switches. The class holds no
 * behavior. Some values are plain static fields rather than const, so code can reassign them at
 * runtime and every reader sees the current value.
 */
using flash;

namespace com.alvoria.anno
{
	public class defines : flash.Object
	{
		public defines()
		{
		}

		public const string MAYORHOUSE_NAME_string = "h_markethouse";
		
		public const string SPECIAL_BEHAVIOR_BUILDINGS_SHIPYARD = "h_shipyard";
		
		
		public const bool ACTIVATE_MIPMAPPING = true;
		public const bool FILTER_ACTIVATED = true;
		public const bool MAP_FILTER_ACTIVATED = true;
		
		
		
		/// <summary>
		/// Render modes run from 0 to 12 with no gaps. RENDER_MODE_MAX is one past the last, so it
		/// can size arrays or bound loops over the modes.
		/// </summary>
		public const int RENDER_MODE_NORMAL = 0;
		public const int RENDER_MODE_LIGHT_GREEN = 1;
		public const int RENDER_MODE_GREEN = 2;
		public const int RENDER_MODE_YELLOW = 3;
		public const int RENDER_MODE_DEBUG_A = 4;
		public const int RENDER_MODE_DEBUG_B = 5;
		public const int RENDER_MODE_HIGHLIGHT = 6;
		public const int RENDER_MODE_MISSING_INFLUENCE = 7;
		public const int RENDER_MODE_INFLUENCED_BY_MORE_BUILDINGS = 8;
		
		public const int RENDER_MODE_HIGHLIGHT_UI_SELECTED = 9;
		public const int RENDER_MODE_GREEN_RED = 10;
		public const int RENDER_MODE_RED_GREEN = 11;
		public const int RENDER_MODE_RED = 12;
		
		public const int RENDER_MODE_MAX = 13;
		public const bool ENABLE_EXTERNAL_RESOURCES = true;
		public static string VERSION_INFO = "INDY";
		
		public const double GAMETICK_SYSTEM_POSTPROCESS_TIME_MIN = 2500.0;
		public const double GAMETICK_PERIODIC_REFRESH_TIME = 1000.0;
		
		public static string ISLAND_SLOT_NAME = "islandslot";
		public static string LOOTTABLE_ITEM_NAME = "loottable";
		
		public const string ACHIEVEMENT_BLOCKING_DEACTIVATED = "BlockingDeactivated";
		
		public const string ACHIEVEMENT_DISABLE_DYNAMIC_ADVISOR_BLOCKING = "DisableDynamicAdvisorBlocking";
		
		public const bool EXTENDED_BUILDING_SELECTION = true;
		
		public const string FILENAME_GAME_SETTINGS = "game_settings.xml";
		
		public const int MAX_LAYERED_OBJECTS = 2000;
		public const int MAX_FREE_LANDSCAPES = 5000;
		public const int MAX_FREE_GRID_LANDSCAPES = 5000;
		public const int MAX_FREE_CLOUDs = 500;
		public const bool ACTIVATE_STREAMING = false;
		
		public const int INT_SCALE_FACTOR = 10000;
		/// <summary>
		/// Equals int.MaxValue (2^31 - 1).
		/// </summary>
		public const int UNUSED_PLAYER_ID = 2147483647;
		
		public const int SAVEGAME_VERSION_NR_MAP_WITH_128 = 1;
		public const int SAVEGAME_VERSION_NR = 2;
		
		public const double MAP_SCROLL_ACTIVATE_DELTA = 1.0;
		
		public const int STREET_ZONE_BORDER_X = 4;
		public const int STREET_ZONE_BORDER_Y = 6;
		
		public const int STREET_ZONE_SIZE_X = 119;
		public const int STREET_ZONE_SIZE_Y = 240;
		
		/// <summary>
		/// The minimum usable coordinates equal STREET_ZONE_BORDER_X and STREET_ZONE_BORDER_Y.
		/// </summary>
		public const int STREET_MAP_MIN_USABLE_AREA_X = 4;
		public const int STREET_MAP_MAX_USABLE_AREA_X = 127;
		public const int STREET_MAP_MIN_USABLE_AREA_Y = 6;
		public const int STREET_MAP_MAX_USABLE_AREA_Y = 251;
		
		public const int STREET_MAP_WIDTH_FINAL = 128;
		public const int STREET_MAP_HEIGHT_FINAL = 256;
		/// <summary>
		/// 128 * 256 cells.
		/// </summary>
		public const int STREET_MAP_SIZE_FINAL = 32768;
		
		/// <summary>
		/// The width 128 is 2^7, so a row-major index y * 128 + x can be built and split with
		/// shifts. Cell (5, 3) gives 3 * 128 + 5 = 389, and 389 &gt;&gt; 7 = 3 while 389 &amp; 127
		/// = 5.
		/// </summary>
		public const int STREET_MAP_WIDTH_FINAL_SHIFT = 7;
		public const int STREET_MAP_WIDTH_FINAL_AND = 127;
		
		public const int RECTANGLE_MAP_ALIGN_X = 0;
		public const int RECTANGLE_MAP_ALIGN_Y = -1;
		
		public const int RECTANGLE_MAP_WIDTH = 45;
		public const int RECTANGLE_MAP_HEIGHT = 45;
		/// <summary>
		/// 45 * 45 cells; the usable area 0 to 44 below spans the full width and height.
		/// </summary>
		public const int RECTANGLE_MAP_SIZE = 2025;
		
		public const int RECTANGLE_MAP_MIN_USABLE_AREA_X = 0;
		public const int RECTANGLE_MAP_MIN_USABLE_AREA_Y = 0;
		public const int RECTANGLE_MAP_MAX_USABLE_AREA_X = 44;
		public const int RECTANGLE_MAP_MAX_USABLE_AREA_Y = 44;
		
		public const string HARD_CURRENCY_RESOURCE_NAME = "HardCurrency";
		public const string COINS_RESOURCE_NAME = "Coins";
		public const string XP_RESOURCE_NAME = "XP";
		public const string EVENT_XP_RESOURCE_NAME = "EventXP";
		public const string PLANKS_RESOURCE_NAME = "Planks";
		public const string BLACK_BEANS_RESOURCE_NAME = "BlackBeans";
		public const string KNOWLEDGE_POINTS_RESOURCE_NAME = "KnowledgePoints";
		
		public static int MAX_INFOLAYERS = 100;
		
		public const int STREET_DIR_NOF = 4;
		
		/// <summary>
		/// Pixel bounds of the map. The minimums are negative, so coordinates below zero still lie
		/// inside these bounds.
		/// </summary>
		public const int MIN_MAP_PIXEL_SIZE_X = -4314;
		public const int MIN_MAP_PIXEL_SIZE_Y = -2090;
		public const int MAX_MAP_PIXEL_SIZE_X = 13019;
		public const int MAX_MAP_PIXEL_SIZE_Y = 7285;
		
		
		public static int UNIT_SCALE_FACTOR = 1;
		public static bool ENABLE_BLOCKING_PREVIEW = true;
		public static bool ENABLE_DARKENED_AREA_IN_BLOCKING_PREVIEW = true;
		
		/// <summary>
		/// Diagonals take 0 to 3 and the cardinal directions take 4 to 7; DIR8_MAX is the count.
		/// </summary>
		public const int DIR8_NORTH_EAST = 0;
		public const int DIR8_SOUTH_EAST = 1;
		public const int DIR8_SOUTH_WEST = 2;
		public const int DIR8_NORTH_WEST = 3;
		public const int DIR8_NORTH = 4;
		public const int DIR8_EAST = 5;
		public const int DIR8_SOUTH = 6;
		public const int DIR8_WEST = 7;
		public const int DIR8_MAX = 8;
		
		/// <summary>
		/// These have the same values as the first four DIR8 codes, so a DIR4 value is also a valid
		/// DIR8 diagonal.
		/// </summary>
		public const int DIR4_NORTH_EAST = 0;
		public const int DIR4_SOUTH_EAST = 1;
		public const int DIR4_SOUTH_WEST = 2;
		public const int DIR4_NORTH_WEST = 3;
		
		/// <summary>
		/// Powers of two, so directions combine as bit flags: SCROLL_UP | SCROLL_LEFT = 5, and
		/// SCROLL_NOT means no flag is set.
		/// </summary>
		public const int SCROLL_NOT = 0;
		public const int SCROLL_UP = 1;
		public const int SCROLL_DOWN = 2;
		public const int SCROLL_LEFT = 4;
		public const int SCROLL_RIGHT = 8;
		
		public const int LOAD_SECTOR_MODE_START_ECONOMY = 0;
		public const int LOAD_SECTOR_MODE_EDITOR_MODE = 1;
		
		/// <summary>
		/// -32767 is the negated largest 16-bit signed value and lies outside every map range
		/// defined here.
		/// </summary>
		public const int ILLEGAL_INT_POS = -32767;
		public const bool ACTIVATE_CHAT = true;
		
		public const int BUILDING_OWNERSHIP_PLAYER = 1;
		public const int BUILDING_OWNERSHIP_BANDITCAMP = -1;
		public const int BUILDING_OWNERSHIP_FREE = 0;
		
		public const int DEBUG_LINE_DISTANCE = 14;
		
		public static string LOCAL_VERSION_NR = "1.00";
		public const int deactivatedWorkyardSetUpkeepToPercentage = 50;
		
		/// <summary>
		/// Holds modes 2, 10, 11 and 12, in that order.
		/// </summary>
		public static readonly Array renderModeTrend = new Array(){RENDER_MODE_GREEN, RENDER_MODE_GREEN_RED, RENDER_MODE_RED_GREEN, RENDER_MODE_RED};
		
		public const int DEPOSIT_TYPE_SINGLE = 0;
	}
}
