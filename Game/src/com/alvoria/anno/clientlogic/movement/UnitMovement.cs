using com.alvoria.anno.go;
using com.alvoria.anno.nlib;

namespace com.alvoria.anno.clientlogic.movement
{
	/// <summary>
	/// How a map unit walks: from cell to cell, SPEED pixels per game tick, towards the next cell
	/// the kind of movement chooses (nextTarget). A movement with no next cell has ended.
	/// </summary>
	public abstract class UnitMovement
	{
		public const int STATE_STANDING = 0;
		public const int STATE_WALKING = 1;
		public const int STATE_FINISHED = 2;

		/// <summary>
		/// Pixels per game tick.
		/// </summary>
		protected const double SPEED = 2;

		public bool mVisible = true;
		public bool mAnimate = true;

		protected MapUnit mUnit;
		protected int mState = STATE_STANDING;
		protected int mGrid = Calculations.INVALID_GRID;
		private int mTargetGrid = Calculations.INVALID_GRID;
		private double mX;
		private double mY;

		protected UnitMovement(MapUnit _unit)
		{
			mUnit = _unit;
		}

		public virtual int getState()
		{
			return mState;
		}

		/// <summary>
		/// Starts at the cell the unit stands on.
		/// </summary>
		public virtual void init()
		{
			mGrid = Calculations.convertPixelPosToStreetGridPos(mUnit.mX, mUnit.mY);
			mX = mUnit.mX;
			mY = mUnit.mY;
		}

		/// <summary>
		/// The cell to walk to from the current one, or INVALID_GRID to stop.
		/// </summary>
		protected abstract int nextTarget();

		public virtual void compute()
		{
			if (mState == STATE_FINISHED)
			{
				return;
			}
			if (mTargetGrid == Calculations.INVALID_GRID)
			{
				mTargetGrid = nextTarget();
				if (mTargetGrid == Calculations.INVALID_GRID)
				{
					mState = mState == STATE_WALKING ? STATE_FINISHED : STATE_STANDING;
					return;
				}
				mState = STATE_WALKING;
			}
			PosInt target = Calculations.getPixelPosFromStreetGridPos(mTargetGrid);
			double step = SPEED * @global.ui.mCalculateTicks.mDeltaTicksOne;
			double dx = target.x - mX;
			double dy = target.y - mY;
			double distance = System.Math.Sqrt(dx * dx + dy * dy);
			if (distance <= step)
			{
				mX = target.x;
				mY = target.y;
				mGrid = mTargetGrid;
				mTargetGrid = Calculations.INVALID_GRID;
			}
			else
			{
				mX += dx / distance * step;
				mY += dy / distance * step;
			}
			mUnit.setPosition(mX, mY);
		}

		protected static bool isWalkable(int _grid)
		{
			IsoElement element = @global.ui.mIsoDataMap.getIsoElementFromGridPosition(_grid);
			return element != null && !element.isBlocked() && element.mBuildingRenderPosition == null && element.mFogBorder == 0;
		}
	}
}
