using System;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class ShipDefinitionGVO : flash.Object
	{
		// constructor
		public ShipDefinitionGVO()
		{
		}

		// + define constants
		// + define properties
		public string category;
		/// <summary>
		/// Each list starts empty per instance, so it is not null unless reassigned.
		/// </summary>
		public flash.Vector<string> islands = new flash.Vector<string>();
		public flash.Vector<string> fertilities = new flash.Vector<string>();
		public flash.Vector<string> deposits = new flash.Vector<string>();

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
