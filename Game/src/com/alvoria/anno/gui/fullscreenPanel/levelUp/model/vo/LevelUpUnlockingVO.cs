/*
 * Describes one thing a level unlocks, tagged with one of three type constants; the proxy creates
 * building-upgrade, island-slot and sector unlocks.
 */
using flash;
using com.alvoria.anno.building;
using com.alvoria.anno.clientlogic;

namespace com.alvoria.anno.gui.fullscreenPanel.levelUp.model.vo 
{
	public class LevelUpUnlockingVO : Object
	{
		public const int UNLOCKING_TYPE_BUILDING_UPGRADE = 0;

		public const int UNLOCKING_TYPE_SECTOR = 1;

		public const int UNLOCKING_TYPE_ISLAND_SLOT = 2;
		
		private int _unlockingType;

        public int unlockingType {
            get { return _unlockingType; }
        }

		/// <summary>
		/// Means the upgrade level for a building upgrade, the slot position for an island slot and
		/// the sector index for a sector; buildingGVO is set only for building upgrades.
		/// </summary>
		private int _level;

        public int level {
			get { return _level; }
		}

		private BuildingGVO _buildingGVO;

        public BuildingGVO buildingGVO {
            get { return _buildingGVO; }
        }
		
		public LevelUpUnlockingVO(int unlockingType, int level, BuildingGVO buildingGVO = null)
		{
			_unlockingType = unlockingType;
			_level = level;
			_buildingGVO = buildingGVO;
		}
	}
}
