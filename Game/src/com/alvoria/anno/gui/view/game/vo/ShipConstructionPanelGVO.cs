using System;
using com.alvoria.anno.go;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class ShipConstructionPanelGVO : flash.Object
	{
		// constructor
		public ShipConstructionPanelGVO()
		{
		}

		// + define constants
		// + define properties
		public Building building;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
