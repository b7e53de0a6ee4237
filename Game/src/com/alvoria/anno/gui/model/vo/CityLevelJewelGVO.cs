/*
 * Plain data pair of a filled flag and tooltip text.
 */
using flash;
using System;


namespace com.alvoria.anno.gui.model.vo
{
	public class CityLevelJewelGVO : flash.Object
	{
		public CityLevelJewelGVO()
		{
		}

		public bool filled;
		public string tooltip;
	}
}
