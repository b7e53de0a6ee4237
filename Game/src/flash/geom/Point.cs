namespace flash.geom {
	/// <summary>
	/// A position in two dimensions.
	/// </summary>
	public class Point : Object {
		public double x;
		public double y;

		public Point(double x = 0, double y = 0) {
			this.x = x;
			this.y = y;
		}
	}
}
