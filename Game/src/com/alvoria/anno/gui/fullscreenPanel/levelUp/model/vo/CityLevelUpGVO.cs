/*
 * Extends the player level-up data with the goods needed and the buildings for a city level; both
 * are passed to the constructor and exposed read-only. type returns the city constant, so code
 * switching on type can tell the two apart. The new constant hides the base constant of the same
 * name.
 */
using AOT;
using com.alvoria.anno.clientlogic;
using com.alvoria.anno.good;
using com.alvoria.anno.gui.model.vo;
using flash;

namespace com.alvoria.anno.gui.fullscreenPanel.levelUp.model.vo {
	public class CityLevelUpGVO : PlayerLevelUpGVO {

        public CityLevelUpGVO(string level, uint thresholdValue, bool fullfield, Vector<LevelUpUnlockedLevelGVO> unlockedLevels, double timeUnlocked, Vector<LevelUpUnlockingVO> unlockings, Vector<RewardEntryVO> rewards, Vector<GoodDefinitionVO> needs, Vector<BuildingGVO> buildings) : base(level, thresholdValue, fullfield, unlockedLevels, timeUnlocked, unlockings, rewards) {
			this._needs = needs;
			this._buildings = buildings;
		}

		public override string type {
			get {
				return LEVEL_UP_TYPE;
			}
		}
		
		public Vector<BuildingGVO> buildings {
			get {
				return this._buildings;
			}
		}
		
		public Vector<GoodDefinitionVO> needs {
			get {
				return this._needs;
			}
		}

		public new const string LEVEL_UP_TYPE = "cityLevelUp";

		private Vector<GoodDefinitionVO> _needs;
		
		private Vector<BuildingGVO> _buildings;
	}
}
