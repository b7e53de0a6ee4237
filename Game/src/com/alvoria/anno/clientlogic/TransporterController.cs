using com.alvoria.anno.clientlogic.enums;
using com.alvoria.anno.clientlogic.movement;
using com.alvoria.anno.go;
using com.alvoria.anno.logistic;

namespace com.alvoria.anno.clientlogic
{
	/// <summary>
	/// Transporters the server sends between buildings of the visible island: each walks its path
	/// once as a unit of the island (not drawn) and is dropped once it has arrived or the island
	/// has been left.
	/// </summary>
	public class TransporterController : flash.Object
	{
		public flash.Vector<MapUnit> mTransporters = new flash.Vector<MapUnit>();

		public virtual void createTransporter(TransporterVO _transporter)
		{
			removeArrived();
			if (_transporter.path == null || _transporter.path.Length == 0)
			{
				return;
			}
			MapUnit unit = @global.ui.mMapUnitController.addWalker(UNIT_MOVEMENT_TYPE.WALK_ON_PATH_ONE_WAY, _transporter.path, _transporter.path[0]);
			unit.setIdentifier(_transporter.entityNr);
			mTransporters.push(unit);
		}

		private void removeArrived()
		{
			MapUnitController units = @global.ui.mMapUnitController;
			foreach (MapUnit unit in mTransporters.getInternalList().ToArray())
			{
				if (unit.getMovementState() == UnitMovement.STATE_FINISHED || !units.mMapUnitList.getInternalList().Contains(unit))
				{
					mTransporters.getInternalList().Remove(unit);
					units.remove(unit);
				}
			}
		}
	}
}
