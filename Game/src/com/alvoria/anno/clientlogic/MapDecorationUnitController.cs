using com.alvoria.anno.clientlogic.enums;
using com.alvoria.anno.go;
using com.alvoria.anno.map;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// The decoration units (passers-by) of an island: one walks its streets for every
	/// POPULATION_PER_UNIT inhabitants, at most MAX_UNITS, starting at street cells in map order.
	/// They are units of the island that are not drawn.
	/// </summary>
	public class MapDecorationUnitController : flash.Object
	{
		public const int POPULATION_PER_UNIT = 1000;
		public const int MAX_UNITS = 50;

		public int mPopulationAmount;
		public flash.Vector<MapUnit> mUnits = new flash.Vector<MapUnit>();

		public virtual void setPopulationAmount(int _populationAmount)
		{
			mPopulationAmount = _populationAmount;
			MapUnitController units = @global.ui.mMapUnitController;
			int wanted = System.Math.Min(MAX_UNITS, System.Math.Max(0, _populationAmount) / POPULATION_PER_UNIT);
			mUnits.getInternalList().RemoveAll(unit => !units.mMapUnitList.getInternalList().Contains(unit));
			while (mUnits.Length > wanted)
			{
				units.remove(mUnits.pop());
			}
			IsoElement[] map = @global.ui.mIsoDataMap.mIsoMap_list;
			for (int grid = 0; grid < map.Length && mUnits.Length < wanted; grid++)
			{
				if (map[grid] != null && map[grid].mStreet != null)
				{
					mUnits.push(units.addWalker(UNIT_MOVEMENT_TYPE.WALK_ON_STREETS, null, grid));
				}
			}
		}
	}
}
