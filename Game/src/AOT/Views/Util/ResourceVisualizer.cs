/*
 * Shows an amount against a capacity as two labels and a fill bar, with an optional second bar for
 * a pending difference. The difference is the part of the amount about to be removed: the main bar
 * shows amount minus difference, and the difference bar shows the full amount. applyDifference
 * commits the pending part, and clearDifference discards it.
 */
using System;

using AOT.Views;

using UnityEngine;


namespace AOT.Views.Util
{
	[Serializable]
	public class ResourceVisualizer
	{
		public GameObject holder = null;
		public UILabel amountLabel = null;
		public UILabel capacityLabel = null;
		public UISpriteBase fillVisualizer = null;
		public UISpriteBase fillDifferenceVisualizer = null;

		public double capacity = 1d;
		private double mAmount = 0d;
		private double mDifference = 0d;

		public double amount
		{
			get { return mAmount; }
			// Negative values become 0.
			set { mAmount = Math.Max(value, 0); }
		}

		public double difference
		{
			get { return mDifference; }
			// Clamped to between 0 and the amount at the time it is set, so set amount first. With
			// amount 30, setting 50 gives 30 and setting -5 gives 0.
			set { mDifference = Math.Min(Math.Max(value, 0), mAmount); }
		}

		/**
		 * Updates label with amount and capacity.
		 * 
		 * also sets fill amount on fill visualizer
		 */
		public void update(FillVisualizerColorRange[] fillVisualizerColors, FillVisualizerColorRange[] differenceColors = null,
			Action<UILabel, double> labelFormatfunction = null)
		{
			setLabel(amountLabel, labelFormatfunction, amount);
			setLabel(capacityLabel, labelFormatfunction, capacity);
			// Example: amount 80, difference 20 and capacity 100 give 0.6 for the main bar and 0.8
			// for the difference bar.
			var fillAmount = (amount - difference) / capacity;

			// fillVisualizer is required, because unlike the labels and the difference bar it has
			// no null check.
			setFillAmount(fillVisualizer, fillAmount, fillVisualizerColors);
			if (fillDifferenceVisualizer != null)
			{
				setFillAmount(fillDifferenceVisualizer, amount / capacity, differenceColors);
			}
		}

		public void applyDifference(FillVisualizerColorRange[] fillVisualizerColors, Action<UILabel, double> labelFormatfunction = null)
		{
			// Amount 80 with difference 20 becomes amount 60 with difference 0.
			amount -= difference;
			difference = 0;
			update(fillVisualizerColors, null, labelFormatfunction);
		}

		public void clearDifference(FillVisualizerColorRange[] fillVisualizerColors, Action<UILabel, double> labelFormatfunction = null)
		{
			difference = 0;
			update(fillVisualizerColors, null, labelFormatfunction);
		}

		private static void setLabel(UILabel label, Action<UILabel, double> labelFormatfunction, double amount)
		{
			if (label != null)
			{
				if (labelFormatfunction != null)
				{
					labelFormatfunction(label, amount);
				}
				else
				{
					// The default format drops the fraction, so 12.9 shows as 12.
					NGUIUtil.setIntText(label, (long)amount);
				}
			}
		}

		private static void setFillAmount(UISpriteBase fillVisualizer, double fillAmount, FillVisualizerColorRange[] fillVisualizerColors = null)
		{
			fillVisualizer.setFillAmount((float)fillAmount, fillVisualizerColors);
		}
	}
}
