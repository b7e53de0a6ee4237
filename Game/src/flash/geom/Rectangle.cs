namespace flash.geom {
	/// <summary>
	/// An axis-aligned area: top-left corner (x, y) and size. left/top move the corner and keep
	/// the opposite edge; right/bottom change the size.
	/// </summary>
	public class Rectangle : Object {
		public double x;
		public double y;
		public double width;
		public double height;

		public Rectangle(double x = 0, double y = 0, double width = 0, double height = 0) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public double left {
			get { return x; }
			set { width += x - value; x = value; }
		}
		public double top {
			get { return y; }
			set { height += y - value; y = value; }
		}
		public double right {
			get { return x + width; }
			set { width = value - x; }
		}
		public double bottom {
			get { return y + height; }
			set { height = value - y; }
		}
	}
}
