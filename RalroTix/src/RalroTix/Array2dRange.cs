/*
 * Describes a rectangular window of a row-major grid by begin and end bounds on x and y, plus a
 * stride that maps a linear index to (x, y) as index % stride and index / stride. contains tests
 * half-open bounds, intersect only moves bounds inward, extend only outward, and
 * applyToRangeInclusiveEnd visits each cell row by row with both ends included. Being a struct,
 * mutating methods change only the copy they are called on.
 */
using System;



namespace RalroTix
{
	public struct Array2dRange
	{
		public int beginX;

		public int endX;

		public int beginY;

		public int endY;

		/// <summary>
		/// 因為對x, y有相同的設定.
		/// 此屬性保留性質, 代表x, y兩個方向的stride.
		/// </summary>
		public int stride;

		/// <summary>
		/// Ends are exclusive here: with beginX 0 and endX 5, x = 5 is outside.
		/// </summary>
		public bool contains (int x, int y)
		{
			return x >= this.beginX && x < this.endX
			&& y >= this.beginY && y < this.endY;
		}

		/// <summary>
		/// 這也是寫2d, 這函數把index轉成x, y再算函數.
		/// </summary>
		/// <returns><c>true</c> if this instance contains the specified index linearIndex; otherwise, <c>false</c>.</returns>
		/// <param name="linearIndex">Index.</param>
		public bool contains (int linearIndex)
		{

			// With stride 10, index 23 gives x 3 and y 2; a zero stride makes this division throw.
			int x = linearIndex % this.stride;
			int y = linearIndex / this.stride;
			return this.contains (x, y);
		}

		/// <summary>
		/// If the given box lies wholly outside, a begin can pass its end, and contains then
		/// rejects every point.
		/// </summary>
		public void intersect (int xMin, int yMin, int xMax, int yMax)
		{
			// 下面四個判斷式不互斥.
			if (xMin > this.beginX) {

				this.beginX = xMin;
			}

			if (xMax < this.endX) {

				this.endX = xMax;
			}

			if (yMin > this.beginY) {

				this.beginY = yMin;
			}

			if (yMax < this.endY) {

				this.endY = yMax;
			}
		}

		/// <summary>
		/// Each bound only moves outward, yielding the smallest box covering both.
		/// </summary>
		public void extend (int xMin, int yMin, int xMax, int yMax)
		{
			// 下面四個判斷式不互斥.
			if (xMin < this.beginX) {

				this.beginX = xMin;
			}

			if (xMax > this.endX) {

				this.endX = xMax;
			}

			if (yMin < this.beginY) {

				this.beginY = yMin;
			}

			if (yMax > this.endY) {

				this.endY = yMax;
			}
		}

		public void intersect (int linearIndexBegin, int linearIndexEnd)
		{
			// With stride 10, begin 12 and end 57 give x 2..7 and y 1..5.
			int xMin = linearIndexBegin % this.stride;
			int yMin = linearIndexBegin / this.stride;

			int xMax = linearIndexEnd % this.stride;
			int yMax = linearIndexEnd / this.stride;
			this.intersect (xMin, yMin, xMax, yMax);
		}

		/// <summary>
		/// endX和endY這次都包括在函數內.
		/// </summary>
		/// <param name="action">Action.</param>
		public void applyToRangeInclusiveEnd (Action<int, int> action)
		{
			// y is the outer loop and x the inner one; a begin above its end makes no calls.
			for (int j = this.beginY; j <= this.endY; j++) {
				for (int i = this.beginX; i <= this.endX; i++) {

					action (i, j);
				}
			}
		}

		/// <summary>
		/// r is passed by reference, so every call shares and may update the same variable.
		/// </summary>
		public void applyToRangeInclusiveEnd<R, T> 
		(RefAction<R, T, int, int> action, ref R r, T t)
		{
			for (int j = this.beginY; j <= this.endY; j++) {
				for (int i = this.beginX; i <= this.endX; i++) {

					action (ref r, t, i, j);
				}
			}
		}

		public void applyToRangeInclusiveEnd<R, T, U> 
		(RefAction<R, T, U, int, int> action, ref R r, T t, U u)
		{
			for (int j = this.beginY; j <= this.endY; j++) {
				for (int i = this.beginX; i <= this.endX; i++) {

					action (ref r, t, u, i, j);
				}
			}
		}

		public void applyToRangeInclusiveEnd<R, T, U> 
		(RefRefAction<R, T, U, int, int> action, ref R r, ref T t, U u)
		{
			for (int j = this.beginY; j <= this.endY; j++) {
				for (int i = this.beginX; i <= this.endX; i++) {

					action (ref r, ref t, u, i, j);
				}
			}
		}

		public void applyToRangeInclusiveEnd<R, T, U, V> 
		(RefRefAction<R, T, U, V, int, int> action, ref R r, ref T t, U u, V v)
		{
			for (int j = this.beginY; j <= this.endY; j++) {
				for (int i = this.beginX; i <= this.endX; i++) {

					action (ref r, ref t, u, v, i, j);
				}
			}
		}

		public override string ToString ()
		{
			return string.Format ("(x0:{0}, x1:{1}, y0:{2}, y1:{3}, s:{4})"
				, E.toString (this.beginX)
				, E.toString (this.endX)
				, E.toString (this.beginY)
				, E.toString (this.endY)
				, E.toString (this.stride));
		}
	}
}
