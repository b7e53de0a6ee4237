using System;
using mx.collections;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class ContextMenuGVO : flash.Object
	{
		// constructor
		public ContextMenuGVO(string _title)
		{
			this.title = _title;
		}

		// + define constants
		// + define properties
		public string title;
		public ArrayList items = new ArrayList();

		// + define "r/o" accessors
		// + define methods
		// public methods
		public virtual void addItem(ContextMenuItemGVO item)
		{
			// Items keep the order in which they were added, and that order is the menu order.
			this.items.addItem(item);
		}

		// protected methods
		// private methods
	}
}
