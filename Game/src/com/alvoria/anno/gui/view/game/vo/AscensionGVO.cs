using System;
using com.alvoria.anno;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class AscensionGVO : flash.Object
	{
		// constructor
		public AscensionGVO(int rowLevel = 0)
		{
			// -1 marks that the needed residence count is not set yet.
			this.mNeededResidences = -1;
			this.mRowLevel = rowLevel;
		}

		// + define constants
		// + define properties
		public bool mIsVisible;
		public int mRowCount;
		public int mRowLevel;
		public int mAscendableResidences;
		public int mAscensionRights;
		public int mRow;
		public int mNeededResidences;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
