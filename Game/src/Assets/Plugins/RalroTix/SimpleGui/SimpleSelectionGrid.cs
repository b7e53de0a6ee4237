using System;
using System.Collections.Generic;

using UnityEngine;

namespace Assets.Plugins.RalroTix.SimpleGui
{
	/// <summary>
	/// A grid of buttons, xCount to a row, of which one is selected; onSelectionChanged gets the
	/// index of a newly selected one.
	/// </summary>
	public class SimpleSelectionGrid : SimpleElement
	{
		public List<string> content = new List<string>();
		public int xCount = 1;
		public int selectedId;
		public Action<int> onSelectionChanged;

		public override float preferredHeight
		{
			get
			{
				int rows = (content.Count + Math.Max(1, xCount) - 1) / Math.Max(1, xCount);
				return height > 0 ? height : rows * fontSize * 2f;
			}
		}

		protected override void onDraw()
		{
			int selection = GUI.SelectionGrid(mRect, selectedId, content.ToArray(), Math.Max(1, xCount), style());
			if (selection != selectedId)
			{
				selectedId = selection;
				if (onSelectionChanged != null)
				{
					onSelectionChanged(selection);
				}
			}
		}
	}
}
