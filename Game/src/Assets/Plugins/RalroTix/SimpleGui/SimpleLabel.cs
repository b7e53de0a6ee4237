/*
 * Draws text with GUI.Label in mRect, styled by style().
 */
using UnityEngine;

namespace Assets.Plugins.RalroTix.SimpleGui
{
	public class SimpleLabel : SimpleElement
	{
		public string text = string.Empty;

		protected override void onDraw()
		{
			GUI.Label(mRect, text, style());
		}
	}
}
