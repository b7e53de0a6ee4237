using System;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class ContextMenuItemGVO : flash.Object
	{
		// constructor
		public ContextMenuItemGVO(string text, flash.ObjectFunction handler = null, flash.Object param = null, bool disabled = false, bool selected = false)
		{
			this.mText = text;
			this.mHandler = handler;
			this.mParam = param;
			this.mDisabled = disabled;
			this.mSelected = selected;
		}

		// + define constants
		// + define properties
		public string mText;
		public flash.ObjectFunction mHandler;
		public flash.Object mParam;
		public bool mDisabled;
		public bool mSelected;

		// + define "r/o" accessors
		// + define methods
		// public methods
		public virtual void callHandler()
		{
			// callHandler itself does not check mDisabled or mSelected. The handler receives
			// mParam, which may be null.
			if (flash.Object.AreNotEqual(this.mHandler, null))
			{
				this.mHandler(this.mParam);
			}

		}

		// protected methods
		// private methods
	}
}
