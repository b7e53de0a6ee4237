using System;
using com.alvoria.anno;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class InfoLayerDataGVO : flash.Object
	{
		// constructor
		public InfoLayerDataGVO()
		{
		}

		// + define constants
		// + define properties
		public string type;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
