using com.alvoria.anno.go;

namespace com.alvoria.anno.clientlogic.movement
{
	/// <summary>
	/// The unit walks along the path to its end and back again, for ever.
	/// </summary>
	public class UnitMovementOnPathReturn : UnitMovement
	{
		private flash.Vector<int> mPath;
		private int mIndex;
		private int mDirection = 1;

		public UnitMovementOnPathReturn(MapUnit _unit, flash.Vector<int> _path) : base(_unit)
		{
			mPath = _path;
		}

		protected override int nextTarget()
		{
			if (mPath == null || mPath.Length == 0)
			{
				return Calculations.INVALID_GRID;
			}
			if (mPath.Length == 1)
			{
				return mGrid == mPath[0] ? Calculations.INVALID_GRID : mPath[0];
			}
			if (mIndex + mDirection < 0 || mIndex + mDirection >= mPath.Length)
			{
				mDirection = -mDirection;
			}
			mIndex += mDirection;
			return mPath[mIndex];
		}
	}
}
