using com.alvoria.anno.go;

namespace com.alvoria.anno.clientlogic.movement
{
	/// <summary>
	/// The unit walks along the path's cells once and disappears at its end.
	/// </summary>
	public class UnitMovementOnPathOneWay : UnitMovement
	{
		protected flash.Vector<int> mPath;
		protected int mIndex;

		public UnitMovementOnPathOneWay(MapUnit _unit, flash.Vector<int> _path) : base(_unit)
		{
			mPath = _path;
		}

		protected override int nextTarget()
		{
			if (mPath == null || mIndex >= mPath.Length)
			{
				mVisible = false;
				return Calculations.INVALID_GRID;
			}
			return mPath[mIndex++];
		}
	}
}
