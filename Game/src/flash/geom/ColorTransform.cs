/*
 * Holds a per-channel colour change as four multipliers and four offsets, one pair for each of
 * red, green, blue and alpha; nothing here applies or clamps them.
 */
namespace flash.geom {
	/// <summary>
	/// Per-channel colour change: each channel becomes value * multiplier + offset.
	/// </summary>
	public class ColorTransform : Object {
		public double redMultiplier;
		public double greenMultiplier;
		public double blueMultiplier;
		public double alphaMultiplier;
		public double redOffset;
		public double greenOffset;
		public double blueOffset;
		public double alphaOffset;

		/// <summary>
		/// The defaults, multipliers 1 and offsets 0, leave every channel unchanged; for example,
		/// red 200 gives 200 * 1 + 0 = 200.
		/// </summary>
		public ColorTransform(double redMultiplier = 1, double greenMultiplier = 1, double blueMultiplier = 1, double alphaMultiplier = 1,
			double redOffset = 0, double greenOffset = 0, double blueOffset = 0, double alphaOffset = 0) {
			this.redMultiplier = redMultiplier;
			this.greenMultiplier = greenMultiplier;
			this.blueMultiplier = blueMultiplier;
			this.alphaMultiplier = alphaMultiplier;
			this.redOffset = redOffset;
			this.greenOffset = greenOffset;
			this.blueOffset = blueOffset;
			this.alphaOffset = alphaOffset;
		}
	}
}
