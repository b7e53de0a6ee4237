using System;

using UnityEngine;

namespace Assets.Plugins.RalroTix.SimpleGui
{
	/// <summary>
	/// Calls onPressed when clicked while enabled.
	/// </summary>
	public class SimpleButton : SimpleElement
	{
		public string text = string.Empty;
		public Action onPressed;

		protected override void onDraw()
		{
			if (GUI.Button(mRect, text, style()) && onPressed != null)
			{
				onPressed();
			}
		}
	}
}
