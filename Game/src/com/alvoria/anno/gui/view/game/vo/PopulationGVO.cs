using System;
using com.alvoria.anno;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class PopulationGVO : flash.Object
	{
		// constructor
		public PopulationGVO()
		{
		}

		// + define constants
		// + define properties
		public int count;
		public int buildingsCount;
		/// <summary>
		/// Counts start at 0 until filled in.
		/// </summary>
		public int readyForUpgradeAmount;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
