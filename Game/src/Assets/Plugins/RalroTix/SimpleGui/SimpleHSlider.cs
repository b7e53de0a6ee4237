using System;

using UnityEngine;

namespace Assets.Plugins.RalroTix.SimpleGui
{
	/// <summary>
	/// A horizontal slider between minValue and maxValue; onValueChanged gets each new value, in
	/// integerMode rounded to whole numbers.
	/// </summary>
	public class SimpleHSlider : SimpleElement
	{
		public float value;
		public float minValue;
		public float maxValue = 1f;
		public bool integerMode;
		public float thumbSize = 20f;
		public Action<float> onValueChanged;

		public override float preferredHeight
		{
			get { return height > 0 ? height : thumbSize * 1.5f; }
		}

		protected override void onDraw()
		{
			float newValue = GUI.HorizontalSlider(mRect, value, minValue, maxValue);
			if (integerMode)
			{
				newValue = Mathf.Round(newValue);
			}
			if (newValue != value)
			{
				value = newValue;
				if (onValueChanged != null)
				{
					onValueChanged(value);
				}
			}
		}
	}
}
