using com.alvoria.anno.go;
using com.alvoria.anno.map;
using com.alvoria.anno.nlib;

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

		/// <summary>
		/// A unit that walks from the cell as the movement type says but is not drawn: the units of
		/// the controllers that keep traffic without graphics (transporters, passers-by).
		/// </summary>
		public virtual MapUnit addWalker(int _movementType, flash.Vector<int> _path, int _startGrid)
		{
			MapUnit unit = new MapUnit();
			PosInt start = Calculations.getPixelPosFromStreetGridPos(_startGrid);
			unit.setPosition(start.x, start.y);
			unit.setMovementType(_movementType, _path);
			unit.getMovement().mVisible = false;
			mMapUnitList.push(unit);
			return unit;
		}

		public virtual void remove(MapUnit _unit)
		{
			mMapUnitList.getInternalList().Remove(_unit);
		}
	}
}
