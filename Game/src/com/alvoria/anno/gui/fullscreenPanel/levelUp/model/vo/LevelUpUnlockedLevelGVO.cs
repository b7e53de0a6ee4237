/*
 * One row of the level list that LevelUpPanelProxy.parseUnlockedLevels builds, holding the level's
 * name, its threshold, a reached flag (fullfield), the level-up type, and marks for the displayed
 * row and the running level's row. Only selected can change after construction.
 */
using flash;

namespace com.alvoria.anno.gui.fullscreenPanel.levelUp.model.vo 
{
	public class LevelUpUnlockedLevelGVO : Object 
	{

		private string _levelName;
        public string levelName {
			get { return _levelName; }
		}

		private uint _threshold;
        public uint threshold {
			get { return _threshold; }
		}

		private bool _selected;
        public bool selected {
			get { return _selected; }
			set { _selected = value; }
		}

		private bool _fullfield;
        public bool fullfield {
			get { return _fullfield; }
		}

		private string _type;
        public string type {
			get { return _type; }
		}

		private bool _displayedLevel;
        public bool displayedLevel {
			get { return _displayedLevel; }
		}

		private bool _currentLevel;
        public bool currentLevel {
			get { return _currentLevel; }
		}
		
		/// <summary>
		/// The achievedLevel argument fills currentLevel, which the proxy sets by matching the row
		/// against the running quest's level.
		/// </summary>
		public LevelUpUnlockedLevelGVO(string levelName, uint threshold, bool selected, bool fullfield, string type, bool displayedLevel, bool achievedLevel)
		{
			_levelName = levelName;
			_threshold = threshold;
			_selected = selected;
			_fullfield = fullfield;
			_type = type;
			_displayedLevel = displayedLevel;
			_currentLevel = achievedLevel;
		}
	}
}
