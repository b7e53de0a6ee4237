using flash;

namespace com.alvoria.anno.gui.fullscreenPanel.levelUp
{
	/// <summary>
	/// Notification names for the level-up panel. Mediators match on these exact strings.
	/// </summary>
	public class LevelUpPanelNotifications : Object
	{
		/** Initiates opening the panel. */
		public const string SHOW_PLAYER_LEVEL_UP_PANEL = "ShowPlayerLevelUpPanel";

		/** Initiates swapping the layout for the display of historic data */
		public const string SHOW_HISTORY_PLAYER_LEVEL_UP_PANEL = "ShowHistoryPlayerLevelUpPanel";

		/** Initiates the display of citylevelup. */
		public const string SHOW_CITY_LEVEL_UP_PANEL = "ShowCityLevelUpPanel";

        /** Initiates swapping the layout for the display of historic data */
        public const string SHOW_HISTORY_CITY_LEVEL_UP_PANEL = "ShowHisotryCityLevelUpPanel";
	}
}
