/*
 * Keeps a list of free landscape objects sorted by ascending mY, re-sorting it after each add with
 * the comparison set up in the static constructor. Removal takes out the first entry equal to the
 * given object.
 */
using System;
using flash;

namespace com.alvoria.anno.go
{
	public class FreeObjectContainer
	{
		private static Func<FreeLandscape, FreeLandscape, int> sSortFunc;

		public int mHidden;

		private Vector<FreeLandscape> mGoList_vector;

		public FreeObjectContainer()
		{
			this.mGoList_vector = new Vector<FreeLandscape>();
		}

		public virtual bool removeFromGOList(FreeLandscape _freeLandscape)
		{
			for (int i = 0; i < this.mGoList_vector.Length; i++)
			{
				if (this.mGoList_vector[i].Equals(_freeLandscape))
				{
					this.mGoList_vector.getInternalList().RemoveAt(i);
					break;
				}
			}
			// Returns whether any objects remain, even when nothing matched.
			return this.mGoList_vector.Length > 0;
		}

		public virtual Vector<FreeLandscape> getGOVector()
		{
			// Returns the held list itself, not a copy.
			return this.mGoList_vector;
		}

		public virtual void addToGOList(FreeLandscape _freeLandscape)
		{
			this.mGoList_vector.push(_freeLandscape);
			this.mGoList_vector = this.mGoList_vector.sort(FreeObjectContainer.sSortFunc);
		}

		private static int SortFreeLandScapeY(FreeLandscape _a, FreeLandscape _b)
		{
			// A negative result sorts _a first; for example, mY 30 against 50 gives -20.
			return _a.mY - _b.mY;
		}

		static FreeObjectContainer()
		{
			FreeObjectContainer.sSortFunc = new Func<FreeLandscape, FreeLandscape, int>(FreeObjectContainer.SortFreeLandScapeY);
		}
	}
}
