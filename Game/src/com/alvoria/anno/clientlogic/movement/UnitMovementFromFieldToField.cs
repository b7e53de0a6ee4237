using com.alvoria.anno.go;

namespace com.alvoria.anno.clientlogic.movement
{
	/// <summary>
	/// The unit wanders over open land, each time to a random free neighbour cell; it stands when
	/// none is free.
	/// </summary>
	public class UnitMovementFromFieldToField : UnitMovement
	{
		public UnitMovementFromFieldToField(MapUnit _unit) : base(_unit)
		{
		}

		protected override int nextTarget()
		{
			int first = com.alvoria.anno.nlib.Misc.GetRandomMinMaxInt(0, 7);
			for (int i = 0; i < 8; i++)
			{
				int next = Calculations.moveStreetGridToDir8(mGrid, (first + i) & 7);
				if (isWalkable(next))
				{
					return next;
				}
			}
			return Calculations.INVALID_GRID;
		}
	}
}
