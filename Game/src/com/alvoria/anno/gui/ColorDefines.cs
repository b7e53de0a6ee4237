/*
 * Holds the shared color and alpha constants for the game GUI, plus one helper that picks a text
 * color from the sign of a number. Colors are stored as packed integer values and grouped by
 * prefix: FONT_COLOR for text, FILL_COLOR for backgrounds, bars and gradients, and the alpha
 * values as fractions. Callers read the constants directly, and nothing here keeps state, so there
 * is no order of calls to respect.
 */
using flash;

namespace com.alvoria.anno.gui
{
	/// <summary>
	/// Only static members and constants are declared, so an instance carries no data of its own.
	/// </summary>
	public class ColorDefines : Object
	{
		/// <summary>
		/// Returns the positive color for a value above zero and the negative color below it, e.g.
		/// 5 gives FONT_COLOR_POSITIVE and -3 gives FONT_COLOR_NEGATIVE. Zero is treated as neutral
		/// and yields defaultColor, which is the bright default when the argument is omitted. The
		/// result is a double while the constants are int; the int values widen to double
		/// implicitly.
		/// </summary>
		public static double getPositiveOrNegativeColor(int value, double defaultColor = ColorDefines.FONT_COLOR_DEFAULT_BRIGHT)
		{
			if(value == 0)
			{
				// Object.@bool decides whether defaultColor counts as set; if it does not,
				// FONT_COLOR_DEFAULT_DARK is the fallback for the zero case.
				return Object.@bool(defaultColor) ? defaultColor : FONT_COLOR_DEFAULT_DARK;
			}
			// Only the sign of value matters here; its magnitude has no effect on the chosen
			// color.
			return value > 0 ? FONT_COLOR_POSITIVE : FONT_COLOR_NEGATIVE;
		}

		/// <summary>
		/// Text colors. Several names share one value, for example FONT_COLOR_NEGATIVE and
		/// FONT_COLOR_FLASH_HIGH_NEGATIVE, or FONT_COLOR_CHAT_INPUT and FONT_COLOR_CHAT_NORMAL;
		/// they are separate constants, so editing one leaves the other unchanged.
		/// </summary>
		public const int FONT_COLOR_UPEEP_BUILDING_MULTI_SELECT = 16539392;
		public const int FONT_COLOR_BLACK = 0;
		public const int FONT_COLOR_DEFAULT_BRIGHT = 16576194;
		public const int FONT_COLOR_DEFAULT_BRIGHT2 = 16117190;
		public const int FONT_COLOR_DEFAULT_DARK = 2892568;
		/// <summary>
		/// POSITIVE and NEGATIVE are the two colors getPositiveOrNegativeColor chooses between for
		/// non-zero input.
		/// </summary>
		public const int FONT_COLOR_POSITIVE = 6597120;
		public const int FONT_COLOR_NEGATIVE = 14362901;
		public const int FONT_COLOR_INFO = 3429002;
		public const int FONT_COLOR_FLASH_HIGH_NEGATIVE = 14362901;
		public const int FONT_COLOR_FLASH_LOW_NEGATIVE = 7148554;
		public const int FONT_COLOR_QUEST_POSITIVE = 29696;
		public const int FONT_COLOR_QUEST_NEGATIVE = 13775378;
		public const int FONT_COLOR_WHISPER = 10985089;
		public const int FONT_COLOR_WHISPER_NEW = 16116932;
		public const int FONT_COLOR_PEASANTS = 12702310;
		public const int FONT_COLOR_CITIZENS = 8895340;
		public const int FONT_COLOR_PATRICIANS = 7118269;
		public const int FONT_COLOR_NOBLEMEN = 12944815;
		public const int FONT_COLOR_UPKEEP = 16736257;
		public const int FONT_COLOR_TAXES = 11193889;
		/// <summary>
		/// Five item producer quality levels, 0 to 4, each matched by a
		/// FILL_COLOR_ITEM_PRODUCER_QUALITY constant with the same index; a new level needs both a
		/// font and a fill entry.
		/// </summary>
		public const int FONT_COLOR_ITEM_PRODUCER_QUALITY_0 = 8667148;
		public const int FONT_COLOR_ITEM_PRODUCER_QUALITY_1 = 6361913;
		public const int FONT_COLOR_ITEM_PRODUCER_QUALITY_2 = 3490162;
		public const int FONT_COLOR_ITEM_PRODUCER_QUALITY_3 = 5200926;
		public const int FONT_COLOR_ITEM_PRODUCER_QUALITY_4 = 2762028;
		public const int FONT_COLOR_CHAT_INPUT = 16051651;
		public const int FONT_COLOR_TOOLTIP_HEAD = 5269169;
		public const int FONT_COLOR_CHAT_NORMAL = 16051651;
		public const int FONT_COLOR_CHAT_BB = 5083391;
		public const int FONT_COLOR_CHAT_MOD = 7334128;
		public const int FONT_COLOR_CHAT_FRIEND = 7317804;
		public const int FONT_COLOR_CHAT_GUILD = 11184810;
		public const int FONT_COLOR_CHAT_SELF = 14138642;
		public const int FONT_COLOR_NEW_ADVISE = 16739328;
		public const int FONT_COLOR_DAILY_REWARD_DESCRIPTION = 16775640;
		/// <summary>
		/// Fill colors for panels, bars and gradients. Many backgrounds reuse one value, e.g. the
		/// residence, inventory, chat window and standard frame backgrounds are all equal, yet each
		/// can be changed on its own.
		/// </summary>
		public const int FILL_COLOR_MAIL_GRID_HEADER = 8083255;
		public const int FILL_COLOR_MONUMENT_PANEL = 3419170;
		public const int FILL_COLOR_MONUMENT_PANEL_BRIGHT = 15321762;
		public const int FILL_COLOR_QUEST_ITEM_SEPARATOR = 6703409;
		public const int FILL_COLOR_QUEST_ITEM_BG = 3222304;
		public const int FILL_COLOR_QUEST_COMPLETED_LOW = 5466913;
		public const int FILL_COLOR_QUEST_COMPLETED_MED = 12530176;
		public const int FILL_COLOR_QUEST_COMPLETED_HI = 12689152;
		public const int FILL_COLOR_QUEST_BG = 3418140;
		public const int FILL_COLOR_QUEST_DETAIL_BG = 3418140;
		public const int FILL_COLOR_QUEST_CONDITION_BG = 15389360;
		public const int FILL_COLOR_RESIDENCE_NEED_LOW = 6698540;
		public const int FILL_COLOR_RESIDENCE_NEED_MED = 10582581;
		public const int FILL_COLOR_RESIDENCE_NEED_HI = 6184550;
		public const int FILL_COLOR_RESIDENCE_NEED_FULL = 5198373;
		public const int FILL_COLOR_RESIDENCE_NEED_WARN = 16711680;
		public const int FILL_COLOR_RESIDENCE_BG = 2958106;
		public const int FILL_COLOR_RESIDENCE_BEAUTIFICATION = 1847379;
		public const int FILL_COLOR_SHOP_BG = 3287067;
		public const int FILL_COLOR_SHOP_BASKET_BG = 5787975;
		public const int FILL_COLOR_SHOP_CATEGORY = 9802347;
		public const int FILL_COLOR_SHOP_CATEGORY_HOVER = 13946010;
		public const int FILL_COLOR_SHOP_CATEGORY_SELECT = 16768097;
		public const int FILL_COLOR_SHOP_ITEM_BG = 6703409;
		/// <summary>
		/// Gradient colors come in START and END pairs that give the two ends of one gradient.
		/// </summary>
		public const int FILL_COLOR_SHOP_ITEM_GRADIENT_START = 13743750;
		public const int FILL_COLOR_SHOP_ITEM_GRADIENT_END = 13608303;
		public const int FILL_COLOR_SHOP_ITEM_GRADIENT2_START = 14861458;
		public const int FILL_COLOR_SHOP_ITEM_GRADIENT2_END = 14791545;
		public const int FILL_COLOR_SHOP_ITEM_TITLE_BG = 15323821;
		public const int FILL_COLOR_ACHIEVEMENT_DETAIL_BG = 3418140;
		public const int FILL_COLOR_ACHIEVEMENT_CONDITION_BG = 15389360;
		public const int FILL_COLOR_ACHIEVEMENT_DISPLAY_BG = 13610626;
		public const int FILL_COLOR_BONUS_PROGRESS_BAR_1 = 10073654;
		public const int FILL_COLOR_BONUS_PROGRESS_BAR_2 = 14547578;
		public const int FILL_COLOR_BUILDINGS_PANEL = 8478009;
		public const int FILL_COLOR_FRIEND_SELECTION_BG = 3418140;
		public const int FILL_COLOR_INVENTORY_BG = 2958106;
		public const int FILL_COLOR_ITEM_PRODUCER_BG = 2958106;
		public const int FILL_COLOR_ITEM_PRODUCER_QUALITY_0 = 16302718;
		public const int FILL_COLOR_ITEM_PRODUCER_QUALITY_1 = 12819607;
		public const int FILL_COLOR_ITEM_PRODUCER_QUALITY_2 = 11320783;
		public const int FILL_COLOR_ITEM_PRODUCER_QUALITY_3 = 13555102;
		public const int FILL_COLOR_ITEM_PRODUCER_QUALITY_4 = 14799277;
		public const int FILL_COLOR_ISLAND_OVERVIEW_BG = 6639930;
		public const int FILL_COLOR_MAIL_FRIENDS_BG = 7100223;
		public const int FILL_COLOR_MAIL_CATEGORY_BG = 3287067;
		public const int FILL_COLOR_MAIL_BG = 3287067;
		public const int FILL_COLOR_MAIL_GRADIENT_START = 14861715;
		public const int FILL_COLOR_MAIL_GRADIENT_END = 14791545;
		public const int FILL_COLOR_MAIL_BOTTOM_BG = 6901302;
		public const int FILL_COLOR_MARKETHOUSE_BG = 2958106;
		public const int FILL_COLOR_MARKETHOUSE_EXTENDED_BG = 6835766;
		public const int FILL_COLOR_SHIP_CONSTRUCTION_BG = 2958106;
		public const int FILL_COLOR_SHIP_SIDE_BG = 7032631;
		public const int FILL_COLOR_STORAGE_PANEL = 6835766;
		public const int FILL_COLOR_PROGRESS_BAR_BG = 9209897;
		public const int FILL_COLOR_ORANGE_PROGRESS_BAR_BG = 16739328;
		public const int FILL_COLOR_CHAT_WINDOW_BG = 2958106;
		public const int FILL_COLOR_FRIENDS_PANEL_BG = 7100223;
		public const int FILL_COLOR_INFO_BOX_BG = 5934592;
		public const int FILL_COLOR_INFO_BOX_PRODUCTION = 9078581;
		public const int FILL_COLOR_STANDARD_FRAME_BG = 2958106;
		public const int FILL_COLOR_TOOLTIP_LABEL = 13745521;
		public const int FILL_COLOR_DAILY_LOGIN_REWARD_TOP = 3680287;
		public const int FILL_COLOR_DAILY_LOGIN_REWARD_MID = 6179895;
		public const int FILL_COLOR_DAILY_LOGIN_REWARD_BOTTOM = 8480588;
		/// <summary>
		/// Alpha values are fractions from 0 for fully transparent to 1 for fully opaque, and every
		/// constant below stays within that range.
		/// </summary>
		public const double FONT_ALPHA_INACTIVE = 0.5;
		public const double FILL_ALPHA_STANDARD_FRAME_BG = 0.746;
		public const double FILL_ALPHA_DARK_FRAME_BG = 0.85;
		public const double FILL_ALPHA_MODAL_DIALOG_BG = 0.4;
		/// <summary>
		/// ALPHA_ENABLED and ALPHA_DISABLED form a pair for switching an element between full and
		/// reduced opacity.
		/// </summary>
		public const double ALPHA_ENABLED = 1;
		public const double ALPHA_DISABLED = 0.3;
	}
}
