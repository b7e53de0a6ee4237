/*
 * Describes where a help text sits relative to a UI component, through alignment constants and x/y
 * offsets, and carries a needRedraw flag that update and invalidate both set to true; nothing here
 * clears it.
 */
using System;
using mx.core;

namespace com.alvoria.anno.gui.view.game.vo
{
	public class HelpTextGVO : flash.Object
	{
		// constructor
		public HelpTextGVO(string _textId, UIComponent _reference = null, uint _horizontalAlign = 0, uint _verticalAlign = 0, double _xOffset = 0, double _yOffset = 0)
		{
			this.textId = _textId;
			// Routed through update so a new instance starts with needRedraw already true.
			this.update(_reference, _horizontalAlign, _verticalAlign, _xOffset, _yOffset);
		}

		// + define constants
		public const uint HORIZONTAL_ALIGN_LEFT = 0;
		public const uint HORIZONTAL_ALIGN_RIGHT = 1;
		/// <summary>
		/// Center is 2, after right, so the values do not run left to right; the vertical set
		/// follows the same pattern with middle as 2.
		/// </summary>
		public const uint HORIZONTAL_ALIGN_CENTER = 2;
		public const uint VERTICAL_ALIGN_TOP = 0;
		public const uint VERTICAL_ALIGN_BOTTOM = 1;
		public const uint VERTICAL_ALIGN_MIDDLE = 2;

		// + define properties
		public bool needRedraw;
		public double xOffset;
		public double yOffset;
		public UIComponent reference;
		public uint horizontalAlign;
		public uint verticalAlign;
		public string textId;

		// + define "r/o" accessors
		// + define methods
		// public methods
		public virtual void update(UIComponent _reference = null, uint _horizontalAlign = 0, uint _verticalAlign = 0, double _xOffset = 0, double _yOffset = 0)
		{
			this.reference = _reference;
			this.horizontalAlign = _horizontalAlign;
			this.verticalAlign = _verticalAlign;
			this.xOffset = _xOffset;
			this.yOffset = _yOffset;
			this.needRedraw = true;
		}

		public virtual void invalidate()
		{
			this.needRedraw = true;
		}

		// protected methods
		// private methods
	}
}
