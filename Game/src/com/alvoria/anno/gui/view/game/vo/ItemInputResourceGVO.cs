using System;
using com.alvoria.anno.item;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class ItemInputResourceGVO : flash.Object
	{
		// constructor
		public ItemInputResourceGVO()
		{
		}

		// + define constants
		// + define properties
		public double value;
		public double maximum;
		public string resource;
		public string icon;
		public ItemQuality itemQuality;
		/// <summary>
		/// Both flags default to true, and callers clear them to mark a shortfall.
		/// </summary>
		public bool good = true;
		public bool affordable = true;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
