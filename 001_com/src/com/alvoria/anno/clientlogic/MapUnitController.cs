using com.alvoria.anno.go;
using com.alvoria.anno.map;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// The units walking on the island (settlers, animals): each frame every unit moves on.
	/// </summary>
	public class MapUnitController : flash.Object
	{
		public flash.Vector<MapUnit> mMapUnitList = new flash.Vector<MapUnit>();

		private GeneralInterface mGeneralInterface;

		public MapUnitController(GeneralInterface _generalInterface)
		{
			mGeneralInterface = _generalInterface;
		}

		public virtual void compute()
		{
			foreach (MapUnit unit in mMapUnitList.getInternalList().ToArray())
			{
				unit.logicCompute();
			}
		}

		public virtual void clear()
		{
			mMapUnitList.length = 0;
		}
	}
}
