/*
 * Holds the headline, text, button flags, handler and costs for an advisor dialog, and passes the
 * pressed button id on to the stored handler.
 */
using System;
using mx.collections;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class AdvisorGVO : flash.Object
	{
		// constructor
		public AdvisorGVO(string headLine = "", string title = "", string text = "", uint flags = 4, flash.UIntFunction handler = null, uint defaultButton = 4, ArrayCollection costs = null, flash.Array _textParameter = null)
		{
			this.mHeadLine = headLine;
			this.mTitle = title;
			this.mText = text;
			this.mTextParameter = _textParameter;
			this.mFlags = flags;
			this.mHandler = handler;
			this.mDefaultButton = defaultButton;
			this.mCostList = costs;
			// If bit 4 or bit 8 is set, the mask 4294967292 (0xFFFFFFFC) clears bits 1 and 2:
			// flags 5 becomes 4, the default 4 stays 4, and 3 stays 3 because neither checked bit
			// is set.
			if (flash.Object.AreEqual(this.mFlags & 4, 4) || flash.Object.AreEqual(this.mFlags & 8, 8))
			{
				this.mFlags &= 4294967292;
			}
		}

		// + define constants
		// + define properties
		public string mHeadLine;
		public string mTitle;
		public string mText;
		public flash.Array mTextParameter;
		public uint mFlags;
		public flash.UIntFunction mHandler;
		public uint mDefaultButton;
		public ArrayCollection mCostList;

		// + define "r/o" accessors
		// + define methods
		// public methods
		public virtual void callHandler(uint pressedButtonId)
		{
			// With no handler the button press is simply ignored.
			if (flash.Object.AreNotEqual(this.mHandler, null))
			{
				this.mHandler(pressedButtonId);
			}

		}

		// protected methods
		// private methods
	}
}
