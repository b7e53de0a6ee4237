using com.alvoria.anno.go;

namespace com.alvoria.anno.clientlogic.movement
{
	/// <summary>
	/// The unit stays where it is.
	/// </summary>
	public class UnitMovementIdle : UnitMovement
	{
		public UnitMovementIdle(MapUnit _unit) : base(_unit)
		{
		}

		protected override int nextTarget()
		{
			return Calculations.INVALID_GRID;
		}
	}
}
