using com.alvoria.anno.go;

namespace com.alvoria.anno.clientlogic.movement
{
	/// <summary>
	/// The unit walks the streets: at each street cell it goes on to a random connected street
	/// cell, not back where it came from unless it is a dead end.
	/// </summary>
	public class UnitMovementOnStreets : UnitMovement
	{
		private int mPreviousGrid = Calculations.INVALID_GRID;

		public UnitMovementOnStreets(MapUnit _unit) : base(_unit)
		{
		}

		protected override int nextTarget()
		{
			int first = com.alvoria.anno.nlib.Misc.GetRandomMinMaxInt(0, 3);
			int back = Calculations.INVALID_GRID;
			for (int i = 0; i < 4; i++)
			{
				int next = Calculations.moveStreetGridToDir8(mGrid, (first + i) & 3);
				IsoElement element = @global.ui.mIsoDataMap.getIsoElementFromGridPosition(next);
				if (element == null || element.mStreet == null)
				{
					continue;
				}
				if (next == mPreviousGrid)
				{
					back = next;
					continue;
				}
				mPreviousGrid = mGrid;
				return next;
			}
			mPreviousGrid = mGrid;
			return back;
		}
	}
}
