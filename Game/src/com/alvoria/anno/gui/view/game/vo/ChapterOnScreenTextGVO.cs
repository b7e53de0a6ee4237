using System;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class ChapterOnScreenTextGVO : flash.Object
	{
		// constructor
		public ChapterOnScreenTextGVO(string text = "", int duration = 6000)
		{
			// If no duration is given, it defaults to 6000.
			this.mText = text;
			this.mDuration = duration;
		}

		// + define constants
		// + define properties
		public string mText;
		public int mDuration;

		// + define "r/o" accessors
		// + define methods
		// public methods
		// protected methods
		// private methods
	}
}
