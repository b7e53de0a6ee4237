/*
 * Player data that answers questions about level progress, cheat flags and access rights held as
 * bitmasks.
 */
using FluorineFx;
using FluorineFx.AMF3;
using com.alvoria.anno;
using com.alvoria.anno.cheat;
using com.alvoria.anno.island;
using com.alvoria.anno.gameobjects;

namespace com.alvoria.anno.player
{
	public class PlayerVO : BasePlayerVO, IExternalizable
	{
		public PlayerVO()
		{
		}
		
		public float getNextLevelXP()
		{
			return GameSettingsVO.getXpForNextLevel(level);
		}
		
		/// <summary>
		/// Gets percentage that player completed to reach next level.
		/// </summary>
		public float getXpPercentage()
		{
			// Returns a fraction, not a percent, e.g. xp 50 with 200 needed gives 0.25.
			return xp / getNextLevelXP();
		}
		
		/// <summary>
		/// The cheat checks below always return false, whatever the flags.
		/// </summary>
		public virtual bool isCheatAccount()
		{
			return false;
		}
		
		public static bool isCheatActiveWithCheatFlags(GameCheats _cheat, int _cheatFlags)
		{
			return false;
		}

		public virtual bool isCheatActive(GameCheats _cheat)
		{
			return false;
		}
		
		public virtual bool hasAccessRight(IslandAccessRights _right)
		{
			// True when any bit is shared, e.g. mask 0b0110 with right bitmask 0b0100 gives
			// 0b0100, so true.
			return !(0 == (visibleIslandAccessRightsBitmask & _right.bitmask));
		}
		
		public virtual bool hasInfoLayerVisibilityRight(IslandInfoLayersVisibilityRights _right)
		{
			return !(0 == (visibleIslandInfoLayersBitmask & _right.bitmask));
		}
	}
}
