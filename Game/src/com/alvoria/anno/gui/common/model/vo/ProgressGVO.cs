/*
 * Holds a progress bar's range, current value and colour, and turns them into a fill fraction for
 * display.
 */
namespace com.alvoria.anno.gui.common.model.vo
{
	using flash;
	
	using UnityEngine;
	
	public class ProgressGVO
	{
		public double minValue
		{
			get
			{
				return this._minValue;
			}
			set
			{
				this._minValue = value;
			}
			
		}
		
		public double currentValue
		{
			get
			{
				return this._currentValue;
			}
			set
			{
				this._currentValue = value;
			}
			
		}
		
		public double maxValue
		{
			get
			{
				return this._maxValue;
			}
			set
			{
				this._maxValue = value;
			}
			
		}
		
		public double color
		{
			get
			{
				return this._color;
			}
			set
			{
				this._color = value;
			}
			
		}
		
		private double _minValue;
		
		private double _currentValue;
		
		private double _maxValue;
		
		private double _color;
		
		public ProgressGVO(double minValue, double currentValue, double maxValue, double color = 16711680)
		{
			this._minValue = minValue;
			this._currentValue = currentValue;
			this._maxValue = maxValue;
			this._color = color;
		}

		/// <summary>
		/// Returns (current - min) / (max - min), unclamped, so values outside the range fall below
		/// 0 or above 1. Example: min 10, current 15, max 20 gives 5 / 10 = 0.5. When max and min
		/// are about equal the divisor becomes 100 instead.
		/// </summary>
		public float getFillAmount()
		{
			float progress = (float)(this.currentValue - this.minValue);
			float range = (float)(this.maxValue - this.minValue);
			if (UnityEngine.Mathf.Approximately(range, 0f))
			{
				range = (float)100.0;
			}
			return progress / range;
		}
	}
}
