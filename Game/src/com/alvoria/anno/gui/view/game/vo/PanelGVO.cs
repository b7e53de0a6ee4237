using System;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class PanelGVO : flash.Object
	{
		// constructor
		public PanelGVO(string name, object vo = null, bool waitIfBusy = false, bool showImmideately = false, bool overlap = false)
		{
			this.notificationName = name;
			this.notificationVo = vo;
			this.waitIfBusy = waitIfBusy;
			this.showImmideately = showImmideately;
			this.overlap = overlap;
		}

		// + define constants
		// + define properties
		public bool showImmideately;
		public bool waitIfBusy;
		public bool overlap;
		public string notificationName;
		public object notificationVo;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
