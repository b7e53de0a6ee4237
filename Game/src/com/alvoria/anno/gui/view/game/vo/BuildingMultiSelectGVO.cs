using System;
using com.alvoria.anno.go;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class BuildingMultiSelectGVO : flash.Object
	{
		// constructor
		public BuildingMultiSelectGVO()
		{
		}

		// + define constants
		public const int BUILDING_STATE_NORMAL_PRODUCTION = 0;
		public const int BUILDING_STATE_PAUSED = 2;
		public const int BUILDING_STATE_ALERT = 3;
		public const int BUILDING_STATE_NOF = 4;

		// + define properties
		public Building mBuilding;
		/// <summary>
		/// Starts at 0, which matches BUILDING_STATE_NORMAL_PRODUCTION.
		/// </summary>
		public int mBuildingState;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
